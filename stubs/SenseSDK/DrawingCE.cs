// Stand-in for the handheld touch-UI library (StedySoft.SenseSDK), written from the program's
// callers only: colours, screen resolution, the panel font and the message box.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace StedySoft.SenseSDK.DrawingCE
{
    public static class SenseColors
    {
        public static Color List_Background => Color.FromArgb(250, 250, 250);
    }

    public static class Resolution
    {
        internal static readonly float Dpi = ReadScreenDpi();

        /// <summary>True on a screen of 192 dpi or more (the handheld's VGA screens).</summary>
        public static bool ScreenIsVGA => Dpi >= 192f;

        static float ReadScreenDpi()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix && string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
                return 96f;
            try
            {
                using (var g = Graphics.FromHwnd(IntPtr.Zero))
                    return g.DpiY;
            }
            catch (Exception)
            {
                return 96f;
            }
        }
    }
}

namespace StedySoft.SenseSDK.DrawingCE.SenseAPIs
{
    public static class SenseFont
    {
        public static class Panel
        {
            public static Font PrimaryFont { get; } = new Font(FontFamily.GenericSansSerif, 10f);
        }
    }

    public enum SenseMessageBoxButtons { YesNo }

    public static class SenseMessageBox
    {
        public static DialogResult Show(string text, string caption, SenseMessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, MessageBoxButtons.YesNo);
        }
    }
}
