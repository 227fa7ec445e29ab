using System.Runtime.InteropServices;

/// <summary>
/// Expanded is 0 and Collapsed is 1 by declaration order, so reordering the members changes their
/// stored values.
/// </summary>
public enum ExpansionState
{
	Expanded,		// Minimized window to normal size
	Collapsed		// Collapse window to a small menu bar
};

/// <summary>Flags of the SHRGINFO structure passed to SHRecognizeGesture</summary>
public enum GestureFlags
{
	Down = 0,
	ReturnCommand = 1,
	NotifyParent = 2
}

/// <summary>Manage Functions from aygshell</summary>
internal static class ShellNativeMethods
{
	#region External Methods...

	/// <summary>Recognise a Gesture</summary>
	[DllImport("aygshell.dll", EntryPoint="SHRecognizeGesture")]
	internal static extern uint SHRecognizeGesture(NativeLayout gestureInfo);

	#endregion
}
