using System;
using StedySoft.SenseSDK;
using StedySoft.SenseSDK.DrawingCE;
using AlphaMobileControls;

/// <summary>
/// A Control used in lieu of a button, showing an image sized for the screen.
/// </summary>
public sealed class ImageButton : SenseButtonControl
{
    #region Attributes
    /// <summary>
    /// The button image
    /// </summary>
    private AlphaImage _image;
    /// <summary>
    /// The width of the button
    /// </summary>
    private int _width;
    /// <summary>
    /// The height of the button
    /// </summary>
    private int _height;
    #endregion

    #region Constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="ImageButton"/> class.
    /// </summary>
    public ImageButton()
    {
        // VGA screens load their own resource set, so the image keeps its size relative to the
        // screen.
        string resourceName = Resolution.ScreenIsVGA ? VgaResources.GetAddImageName() : ResourceStrings.GetAddImageName();
        _image = AlphaImage.CreateFromResource(resourceName);

        PlatformAPI.ImageInfo imageInfo = new PlatformAPI.ImageInfo();
        // The natural pixel size is read once here and reused for every paint instead of being
        // queried again.
        _image.Image.GetImageInfo(out imageInfo);

        _width = Convert.ToInt32(imageInfo.Width);
        _height = Convert.ToInt32(imageInfo.Height);
    }
    #endregion

    #region Override
    /// <summary>
    /// Raises the <see cref="E:System.Windows.Forms.Control.Paint"></see> event.
    /// </summary>
    /// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"></see> that contains the event data.</param>
    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
        base.OnPaint(e);

        // Centering inside the control uses integer division, so an odd leftover pixel goes
        // to the right or bottom, for example (45 - 32) / 2 = 6.
        int left = (ClientRectangle.Width - _width) / 2;
        // A control smaller than the image gives a negative offset, so the image is clipped evenly on
        // both sides.
        int top = (ClientRectangle.Height - _height) / 2;

        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(left, top, _width, _height);
        _image.Draw(e.Graphics, rectangle);
    }

    /// <summary>
    /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"></see> and its child controls and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        // The image is disposed on every call, including finalizer calls where disposing is false.
        _image.Dispose();
    }
    #endregion
}
