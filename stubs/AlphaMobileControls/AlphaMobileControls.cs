// Stand-in for the handheld imaging library (AlphaMobileControls and its PlatformAPI imaging
// interfaces), written for this project from the calls in ImageButton, AlternateImageButton and
// AboutForm. Images are PNGs embedded in the calling assembly, drawn with System.Drawing.
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace PlatformAPI
{
    /// <summary>Pixel size of an image.</summary>
    public struct ImageInfo
    {
        public uint Width;
        public uint Height;
    }

    /// <summary>What the program reads of a decoded image.</summary>
    public interface IImage
    {
        void GetImageInfo(out ImageInfo info);

        void GetPhysicalDimension(out Size size);
    }
}

namespace AlphaMobileControls
{
    /// <summary>An image with an alpha channel, loaded from an embedded PNG.</summary>
    public sealed class AlphaImage : PlatformAPI.IImage, IDisposable
    {
        private readonly Bitmap bitmap;

        private AlphaImage(Bitmap bitmap)
        {
            this.bitmap = bitmap;
        }

        /// <summary>Loads the embedded resource of that name from the calling assembly.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AlphaImage CreateFromResource(string name)
        {
            using (var stream = Assembly.GetCallingAssembly().GetManifestResourceStream(name))
            {
                if (stream == null)
                {
                    throw new ArgumentException("No embedded image named " + name, "name");
                }
                return new AlphaImage(new Bitmap(stream));
            }
        }

        public PlatformAPI.IImage Image
        {
            get { return this; }
        }

        public void GetImageInfo(out PlatformAPI.ImageInfo info)
        {
            info = new PlatformAPI.ImageInfo { Width = (uint)bitmap.Width, Height = (uint)bitmap.Height };
        }

        public void GetPhysicalDimension(out Size size)
        {
            size = bitmap.Size;
        }

        public void Draw(Graphics graphics, Rectangle rectangle)
        {
            graphics.DrawImage(bitmap, rectangle);
        }

        public void Dispose()
        {
            bitmap.Dispose();
        }
    }

    /// <summary>A panel that hosts alpha-blended controls.</summary>
    public class AlphaPanel : Panel
    {
    }

    /// <summary>Shows an <see cref="AlphaImage"/> at its natural size.</summary>
    public class AlphaPictureBox : Control
    {
        private AlphaImage image;

        public AlphaImage Image
        {
            get { return image; }
            set
            {
                image = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (image != null)
            {
                Size size;
                image.GetPhysicalDimension(out size);
                image.Draw(e.Graphics, new Rectangle(Point.Empty, size));
            }
        }
    }
}
