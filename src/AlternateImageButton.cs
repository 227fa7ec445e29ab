using System;
using StedySoft.SenseSDK;
using StedySoft.SenseSDK.DrawingCE;
using AlphaMobileControls;

/// <summary>
/// A Control used in lieu of a button, showing an alternate image sized for the screen.
/// </summary>
public sealed class AlternateImageButton : SenseButtonControl
{
    #region Attributes
    /// <summary>
    /// The button image
    /// </summary>
    private AlphaImage _image;
    /// <summary>
    /// The width of the button image
    /// </summary>
    private int _width;
    /// <summary>
    /// The height of the button image
    /// </summary>
    private int _height;
    #endregion

    #region Constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="AlternateImageButton"/> class.
    /// </summary>
    public AlternateImageButton()
    {
        // The VGA check picks a higher-resolution resource so the image keeps its apparent size on
        // denser screens.
        string resourceName = Resolution.ScreenIsVGA ? VgaResources.GetImportImageName() : ResourceStrings.GetImportImageName();
        _image = AlphaImage.CreateFromResource(resourceName);

        PlatformAPI.ImageInfo imageInfo = new PlatformAPI.ImageInfo();
        // Width and height come from the image itself, so the button adapts when the resource
        // changes.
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

        // The image is centered in the control with integer division, for example a 60 by 40
        // control with a 24 by 24 image gives a left of 18 and a top of 8.
        int left = (ClientRectangle.Width - _width) / 2;
        int top = (ClientRectangle.Height - _height) / 2;

        // The image is drawn at its natural size and never scaled to the control.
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
        // The image is released after the base control, and it is disposed whether or not
        // disposing is true.
        _image.Dispose();
    }
    #endregion
}
