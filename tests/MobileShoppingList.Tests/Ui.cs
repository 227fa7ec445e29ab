using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Thread = System.Threading.Thread;
using System.Windows.Forms;
using StedySoft.SenseSDK;

/// <summary>
/// Drives the program's forms as a user would: their handlers, their lists and the dialogs they open.
/// </summary>
internal static class Ui
{
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

    internal static T Field<T>(object owner, string name)
    {
        return (T)Find(owner, type => type.GetField(name, Members)).GetValue(owner);
    }

    /// <summary>A member of the owner's type or of a base type (private members are not inherited).</summary>
    private static T Find<T>(object owner, Func<Type, T> lookup) where T : MemberInfo
    {
        var type = owner.GetType();
        while (lookup(type) == null)
            type = type.BaseType;
        return lookup(type);
    }

    /// <summary>Runs an event handler of the form, with the sender and arguments a click gives.</summary>
    internal static void Click(object owner, string handler)
    {
        Call(owner, handler, owner, EventArgs.Empty);
    }

    internal static void Call(object owner, string method, params object[] arguments)
    {
        try
        {
            Find(owner, type => type.GetMethods(Members).FirstOrDefault(m => m.Name == method && m.GetParameters().Length == arguments.Length))
                .Invoke(owner, arguments);
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }

    /// <summary>Once a form of type T is shown (by a modal dialog's loop), runs the action on it.</summary>
    internal static void WhenShown<T>(Action<T> action, Func<T, bool> which = null) where T : Form
    {
        var timer = new Timer { Interval = 50 };
        var ticks = 0;
        timer.Tick += (sender, e) =>
        {
            var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
            if (form == null && ++ticks < 100)
                return;
            timer.Dispose();
            // Thrown out of the modal loop that waits, so a dialog that never shows fails the test.
            if (form == null)
                throw new TimeoutException(typeof(T).Name + " was not shown");
            action(form);
        };
        timer.Start();
    }

    /// <summary>Answers the message box the next handler asks its question in.</summary>
    internal static void Answer(DialogResult answer)
    {
        WhenShown<Form>(box => box.DialogResult = answer, box => box.GetType().Assembly == typeof(Form).Assembly);
    }

    /// <summary>The row of the list on show whose text is given.</summary>
    internal static SensePanelItem Row(SenseListControl list, string text)
    {
        return Enumerable.Range(0, list.Count).Select(i => list[i]).OfType<SensePanelItem>().First(r => r.PrimaryText == text);
    }

    /// <summary>The texts of the rows on show: entries, and headers in brackets.</summary>
    internal static string[] Rows(SenseListControl list)
    {
        return Enumerable.Range(0, list.Count).Select(i => list[i]).Where(r => r.Visible)
            .Select(r => r is ExpandablePanel ? "[" + ((ExpandablePanel)r).GetTitle() + "]" : ((SensePanelItem)r).PrimaryText).ToArray();
    }

    /// <summary>A tap with the left button at the right end of the row, where its check box or arrow is.</summary>
    internal static void Tap(SenseListControl list, SenseListControl.ISenseListItem row)
    {
        var rectangle = row.ClientRectangle;
        var tap = new MouseEventArgs(MouseButtons.Left, 1, rectangle.Right - 8, rectangle.Y + rectangle.Height / 2, 0);
        Call(list, "OnMouseDown", tap);
        Call(list, "OnMouseUp", tap);
    }

    [DllImport("libX11.so.6")]
    private static extern IntPtr XOpenDisplay(IntPtr name);

    [DllImport("libX11.so.6")]
    private static extern int XCloseDisplay(IntPtr display);

    [DllImport("libXtst.so.6")]
    private static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, ulong delay);

    [DllImport("libXtst.so.6")]
    private static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, ulong delay);

    /// <summary>
    /// Presses the row with the right button held down on the X server, where the gesture stand-in reads
    /// it; tells whether the list's context menu opened (clicks in the screen's far corner close it again).
    /// </summary>
    internal static bool PressAndHold(SenseListControl list, SenseListControl.ISenseListItem row, ContextMenu menu)
    {
        var opened = false;
        var returned = false;
        EventHandler close = (sender, e) =>
        {
            opened = true;
            new Thread(() =>
            {
                Fake(display => XTestFakeButtonEvent(display, 3, false, 0), display => XTestFakeMotionEvent(display, -1, 10000, 10000, 0));
                while (!returned)
                {
                    Thread.Sleep(300);
                    Fake(display => XTestFakeButtonEvent(display, 1, true, 0), display => XTestFakeButtonEvent(display, 1, false, 0));
                }
            }).Start();
        };
        menu.Popup += close;
        Fake(display => XTestFakeButtonEvent(display, 3, true, 0));
        try
        {
            var rectangle = row.ClientRectangle;
            Call(list, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, rectangle.X + 8, rectangle.Y + rectangle.Height / 2, 0));
        }
        finally
        {
            returned = true;
            menu.Popup -= close;
            Fake(display => XTestFakeButtonEvent(display, 3, false, 0));
        }
        return opened;
    }

    /// <summary>Sends fake input events on a connection of its own, and waits until the server has them.</summary>
    private static void Fake(params Func<IntPtr, int>[] events)
    {
        var display = XOpenDisplay(IntPtr.Zero);
        foreach (var fake in events)
            fake(display);
        XCloseDisplay(display);
    }

    /// <summary>The row a press and hold would leave focused before the context menu.</summary>
    internal static void Focus(SenseListControl list, SenseListControl.ISenseListItem row)
    {
        list.GetType().GetProperty("FocusedItem").SetValue(list, row);
    }
}
