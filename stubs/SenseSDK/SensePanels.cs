// Stand-in for the handheld touch-UI library (StedySoft.SenseSDK), written from the program's
// callers only: the rows of SenseListControl (plain, "more" with children, check box).
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using StedySoft.SenseSDK.DrawingCE;
using StedySoft.SenseSDK.DrawingCE.SenseAPIs;

namespace StedySoft.SenseSDK
{
    /// <summary>A row: the list places it (ClientRectangle, in list coordinates) and calls its OnRender.</summary>
    public class SensePanelBase : SenseListControl.ISenseListItem
    {
        public delegate void ClickEventHandler(object sender);

        /// <summary>Raised when the left button is pressed and released on the row.</summary>
        public event ClickEventHandler OnClick;

        internal static readonly Color TextColor = Color.FromArgb(30, 30, 30);
        internal SenseListControl owner;
        internal int index = -1;
        internal Rectangle bounds;
        internal bool isPressed;
        bool visible = true, animation;
        int height = Scale(40), width;

        public string Name { get; set; }
        public object Tag { get; set; }
        /// <summary>The row's place in the level of the list it is shown in.</summary>
        public int Index => index;

        /// <summary>A hidden row takes no space in the list.</summary>
        public bool Visible
        {
            get { return visible; }
            set { if (visible != value) { visible = value; Changed(); } }
        }

        /// <summary>When set, the row is highlighted while pressed.</summary>
        public virtual bool ButtonAnimation
        {
            get { return animation; }
            set { animation = value; Changed(); }
        }

        public virtual List<SenseListControl.ISenseListItem> Children => null;
        public virtual Rectangle ClientRectangle => bounds;

        public virtual int Height
        {
            get { return height; }
            set { height = value; Changed(); }
        }

        /// <summary>Set by the list to its own width.</summary>
        public virtual int Width
        {
            get { return width; }
            set { width = value; }
        }

        public virtual void Dispose() { }

        public virtual void OnMouseDown(int x, int y, ref bool handled)
        {
            isPressed = true;
            Changed();
        }

        /// <summary>Ends the press (the list does the row's action itself).</summary>
        public virtual void OnMouseUp(int x, int y)
        {
            isPressed = false;
            Changed();
        }

        public virtual void OnRender(Graphics graphics)
        {
            var r = ClientRectangle;
            using (var brush = new SolidBrush(isPressed && animation ? Color.FromArgb(200, 220, 245) : SenseColors.List_Background))
                graphics.FillRectangle(brush, r);
            graphics.DrawLine(Pens.Gainsboro, r.Left, r.Bottom - 1, r.Right, r.Bottom - 1);
        }

        internal virtual void Act(SenseListControl list, Point p) { }
        internal void RaiseClick() => OnClick?.Invoke(this);
        internal void Changed() => owner?.Changed();
        internal static int Scale(int pixels) => (int)System.Math.Round(pixels * Resolution.Dpi / 96f);
    }

    /// <summary>A row showing PrimaryText.</summary>
    public class SensePanelItem : SensePanelBase
    {
        string text;

        public SensePanelItem(string name) { Name = name; }

        public string PrimaryText
        {
            get { return text; }
            set { text = value; Changed(); }
        }

        internal virtual bool HasButton => false;

        /// <summary>The button part: the square at the right end of the row.</summary>
        internal Rectangle ButtonRectangle
        {
            get { var r = ClientRectangle; return new Rectangle(r.Right - r.Height, r.Top, r.Height, r.Height); }
        }

        public override void OnRender(Graphics graphics)
        {
            base.OnRender(graphics);
            var r = ClientRectangle;
            int pad = Scale(8);
            var area = new RectangleF(r.Left + pad, r.Top, r.Width - 2 * pad - (HasButton ? r.Height - pad : 0), r.Height);
            using (var brush = new SolidBrush(TextColor))
            using (var format = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
                graphics.DrawString(text, SenseFont.Panel.PrimaryFont, brush, area, format);
        }

        /// <summary>Draws the button part's mark, antialiased, with the pen Scale(2) wide.</summary>
        internal static void DrawMark(Graphics graphics, Color color, System.Action<Pen> draw)
        {
            var mode = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (var pen = new Pen(color, Scale(2)))
                draw(pen);
            graphics.SmoothingMode = mode;
        }
    }

    /// <summary>A row with an arrow at the right; its action shows its Children in the list.</summary>
    public class SensePanelMoreItem : SensePanelItem
    {
        readonly List<SenseListControl.ISenseListItem> children = new List<SenseListControl.ISenseListItem>();

        public SensePanelMoreItem(string name) : base(name) { }

        public override List<SenseListControl.ISenseListItem> Children => children;

        /// <summary>True: a tap anywhere on the row acts; false: only a tap on the arrow.</summary>
        public bool ProcessEntireButton { get; set; } = true;

        internal override bool HasButton => true;

        internal override void Act(SenseListControl list, Point p)
        {
            if (ProcessEntireButton || ButtonRectangle.Contains(p)) list.ShowChildren(this);
        }

        public override void OnRender(Graphics graphics)
        {
            base.OnRender(graphics);
            var b = ButtonRectangle;
            int cx = b.Left + b.Width / 2, cy = b.Top + b.Height / 2, s = b.Height / 8;
            DrawMark(graphics, Color.DimGray, pen => graphics.DrawLines(pen, new[] { new Point(cx - s, cy - 2 * s), new Point(cx + s, cy), new Point(cx - s, cy + 2 * s) }));
        }
    }

    /// <summary>A row with a check box at the right; its action flips Status.</summary>
    public class SensePanelCheckboxItem : SensePanelItem
    {
        public delegate void StatusEventHandler(object sender, ItemStatus status);

        /// <summary>Raised when Status changes value.</summary>
        public event StatusEventHandler OnStatusChanged;

        ItemStatus status = ItemStatus.Off;

        public SensePanelCheckboxItem(string name) : base(name) { }

        /// <summary>True: a tap anywhere on the row acts; false: only a tap on the check box.</summary>
        public bool ProcessEntireButton { get; set; } = true;

        public ItemStatus Status
        {
            get { return status; }
            set
            {
                if (status == value) return;
                status = value;
                Changed();
                OnStatusChanged?.Invoke(this, value);
            }
        }

        internal override bool HasButton => true;

        internal override void Act(SenseListControl list, Point p)
        {
            if (ProcessEntireButton || ButtonRectangle.Contains(p))
                Status = status == ItemStatus.On ? ItemStatus.Off : ItemStatus.On;
        }

        public override void OnRender(Graphics graphics)
        {
            base.OnRender(graphics);
            var b = ButtonRectangle;
            int s = b.Height / 2;
            var box = new Rectangle(b.Left + (b.Width - s) / 2, b.Top + (b.Height - s) / 2, s, s);
            graphics.FillRectangle(Brushes.White, box);
            DrawMark(graphics, Color.DimGray, pen => graphics.DrawRectangle(pen, box));
            if (status == ItemStatus.On)
                DrawMark(graphics, Color.FromArgb(0, 110, 40), pen => graphics.DrawLines(pen, new[] {
                    new Point(box.Left + s / 5, box.Top + s / 2), new Point(box.Left + s * 2 / 5, box.Bottom - s / 4), new Point(box.Right - s / 5, box.Top + s / 5) }));
        }
    }
}
