/*
 * A collapsible header panel built on SensePanelBase draws a dark gray background, a state icon, a
 * bold white title and a white rule along its bottom edge. The constructor creates the drawing
 * objects once, picks pixel offsets and embedded icon bitmaps by whether the screen is VGA, and
 * starts the panel in the Expanded state. A mouse press flips the state, and OnRender reads the
 * state and title on every pass, so SetTitle and SetState show up on the next render. Dispose
 * releases the base panel and every drawing object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Drawing;
using StedySoft.SenseSDK;
using StedySoft.SenseSDK.DrawingCE;
using Mobile.ShoppingList.Aspects.Validation;

[ParameterValidation]
public sealed class ExpandablePanel : SensePanelBase
{
    /// <summary>
    /// The font, brush, format and pen are created once in the constructor and reused by every
    /// render until DisposeResources frees them.
    /// </summary>
    Font titleFont;
    Brush textBrush;
    StringFormat stringFormat;
    Pen linePen;

    /// <summary>
    /// Both offsets are measured from the client rectangle's top-left corner, and each VGA value is
    /// twice the other value, for example 416 against 208 for the icon's X.
    /// </summary>
    Point iconOffset;
    Point titleOffset;
    /// <summary>
    /// Both bitmaps come from embedded manifest resources. The collapsed bitmap also sets the size
    /// at which either icon is drawn.
    /// </summary>
    Image collapsedImage;
    Image expandedImage;
    System.Drawing.Imaging.ImageAttributes imageAttributes;
    string title;
    /// <summary>
    /// The constructor sets this to Expanded, and only SetState changes it.
    /// </summary>
    ExpansionState state;

    public ExpandablePanel()
    {
        // The font takes the name and size of the SDK's primary panel font but uses the bold
        // style.
        titleFont = new Font(StedySoft.SenseSDK.DrawingCE.SenseAPIs.SenseFont.Panel.PrimaryFont.Name, StedySoft.SenseSDK.DrawingCE.SenseAPIs.SenseFont.Panel.PrimaryFont.Size, FontStyle.Bold);
        textBrush = new SolidBrush(Color.White);
        linePen = new Pen(Color.White, 2f);
        stringFormat = new StringFormat(StringFormatFlags.NoWrap);
        stringFormat.Alignment = StringAlignment.Near;

        iconOffset = new Point(Resolution.ScreenIsVGA ? 416 : 208, Resolution.ScreenIsVGA ? 24 : 12);
        titleOffset = new Point(Resolution.ScreenIsVGA ? 12 : 6, Resolution.ScreenIsVGA ? 24 : 12);
        Assembly assembly = Assembly.GetExecutingAssembly();
        string strCollapsedImagePath = Resolution.ScreenIsVGA ?
            VgaResources.GetCollapsedImageName() :
            ResourceStrings.GetCollapsedImageName();
        // If no resource has this name, the stream is null and the Bitmap constructor throws, so
        // the panel cannot be created.
        Stream stmCollapsedImage = assembly.GetManifestResourceStream(strCollapsedImagePath);
        collapsedImage = new Bitmap(stmCollapsedImage);
        string strExpandedImagePath = Resolution.ScreenIsVGA ?
            VgaResources.GetExpandedImageName() :
            ResourceStrings.GetExpandedImageName();
        Stream strmExpandedImage = assembly.GetManifestResourceStream(strExpandedImagePath);
        expandedImage = new Bitmap(strmExpandedImage);
        imageAttributes = new System.Drawing.Imaging.ImageAttributes();
        // With the same low and high key colour, only pixels of exactly that RGB value are treated
        // as transparent when an icon is drawn.
        imageAttributes.SetColorKey(Color.FromArgb(1, 1, 1), Color.FromArgb(1, 1, 1));
        SetState(ExpansionState.Expanded);
    }
    /// <summary>
    /// Chaining to the default constructor creates all drawing resources before the name is
    /// assigned.
    /// </summary>
    public ExpandablePanel(string name) : this()
    {
        base.Name = name;
    }
    public override bool ButtonAnimation
    {
        set
        {
            base.ButtonAnimation = value;
        }
    }
    /// <summary>
    /// The panel returns null rather than an empty list, so callers that walk the children must
    /// check for null.
    /// </summary>
    public override List<StedySoft.SenseSDK.SenseListControl.ISenseListItem> Children
    {
        get
        {
            return null;
        }
    }
    public override Rectangle ClientRectangle
    {
        get
        {
            return base.ClientRectangle;
        }
    }
    public override int Height
    {
        set
        {
            base.Height = value;
        }
    }
    public override int Width
    {
        set
        {
            base.Width = value;
        }
    }

    public string GetTitle()
    {
        return title;
    }
    public void SetTitle(string value)
    {
        title = value;
    }
    public ExpansionState GetState()
    {
        return state;
    }
    public void SetState(ExpansionState value)
    {
        state = value;
    }

    /// <summary>
    /// Disposal goes through DisposeResources(true), and finalization is then suppressed.
    /// </summary>
    public sealed override void Dispose()
    {
        DisposeResources(true);
        GC.SuppressFinalize(this);
    }
    /// <summary>
    /// With disposing set to false, nothing is released. The base panel is disposed first, and each
    /// owned object is null-checked before it is released.
    /// </summary>
    protected void DisposeResources(bool disposing)
    {
        if (disposing)
        {
            base.Dispose();
            if (titleFont != null)
            {
                titleFont.Dispose();
            }
            if (textBrush != null)
            {
                textBrush.Dispose();
            }
            if (linePen != null)
            {
                linePen.Dispose();
            }
            if (stringFormat != null)
            {
                stringFormat.Dispose();
            }
            if (collapsedImage != null)
            {
                collapsedImage.Dispose();
            }
            if (expandedImage != null)
            {
                expandedImage.Dispose();
            }
            if (imageAttributes != null)
            {
                imageAttributes.Dispose();
            }
        }
    }
    public override void OnMouseDown(int x, int y, ref bool handled)
    {
        base.OnMouseDown(x, y, ref handled);
        // Each press flips the state between Expanded and Collapsed. Only the state changes here;
        // the new icon appears on the next render.
        SetState(GetState() == ExpansionState.Expanded ? ExpansionState.Collapsed : ExpansionState.Expanded);
    }
    public override void OnRender(Graphics graphics)
    {
        // Drawing order matters here, because later draws cover earlier ones: the background, then
        // the icon, the title and the bottom line.
        base.OnRender(graphics);

        using (Brush fillBrush = new SolidBrush(Color.DarkGray))
            graphics.FillRectangle(fillBrush, ClientRectangle);
        // On a non-VGA screen with the client area at (0,0), the icon's top-left corner lands at
        // (208,12).
        Rectangle rcfMinimizeExpand =
            new Rectangle(ClientRectangle.Left + iconOffset.X,
            ClientRectangle.Top + iconOffset.Y,
            collapsedImage.Width,
            collapsedImage.Height);
        // Both icons are drawn with the collapsed image's size as source and target, so the expanded
        // image is shown at that size and should match it.
        graphics.DrawImage(
            GetState() == ExpansionState.Expanded ? expandedImage : collapsedImage,
            rcfMinimizeExpand,
            0,
            0,
            collapsedImage.Width,
            collapsedImage.Height,
            GraphicsUnit.Pixel,
            imageAttributes);
        // The title starts at the title offset, for example (6,12) on a non-VGA screen, so it sits
        // left of the icon on the same top offset.
        graphics.DrawString(
            GetTitle(),
            titleFont,
            textBrush,
            ClientRectangle.Left + titleOffset.X,
            ClientRectangle.Top + titleOffset.Y);
        // The rule is drawn with the 2-pixel white pen from the left to the right edge at the
        // client rectangle's Bottom value.
        graphics.DrawLine(linePen, ClientRectangle.Left, ClientRectangle.Bottom, ClientRectangle.Right, ClientRectangle.Bottom);
    }
}
