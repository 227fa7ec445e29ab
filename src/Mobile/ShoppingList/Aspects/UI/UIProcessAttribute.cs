using System;
using System.Windows.Forms;
using PostSharp.Aspects;

namespace Mobile.ShoppingList.Aspects.UI
{
    /// <summary>
    /// Attribute to turn the cursor into wait mode during the execution
    /// </summary>
    [Serializable]
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class UIProcessAttribute : OnMethodBoundaryAspect 
    {  
        /// <summary>
        /// Iniatialize the Cursor
        /// </summary>
        /// <param name="args">Method Context</param>
        public override void OnEntry(MethodExecutionArgs args)
        {
             // Setting Cursor.Current shows the wait cursor at once, before any work starts, so it
             // does not depend on a repaint of the form.
             Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// Reset the cursor
        /// </summary>
        /// <param name="args">Method Context</param>
        public override void OnExit(MethodExecutionArgs args)
        {
            // OnExit also runs when the method throws, so the cursor is reset on both success and
            // failure.
            Cursor.Current = Cursors.Default;
        }

    }
}
