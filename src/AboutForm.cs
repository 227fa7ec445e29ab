using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using Mobile.ShoppingList.Aspects.UI;
using StedySoft.SenseSDK;
using StedySoft.SenseSDK.DrawingCE;

public sealed class AboutForm : MainForm3
{
    #region Private Variables (10)

    private AlphaMobileControls.AlphaPanel panel1;
    private AlphaMobileControls.AlphaPictureBox picIcon;
    private StedySoft.SenseSDK.SenseLabelControl productNameLabel;
    private StedySoft.SenseSDK.SenseLabelControl versionLabel;
    private StedySoft.SenseSDK.SenseLabelControl copyrightLabel;
    private StedySoft.SenseSDK.SenseLabelControl developerLabel;
    private StedySoft.SenseSDK.SenseLabelControl developerLink;
    private StedySoft.SenseSDK.SenseButtonControl okButton;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.MainMenu mainMenu1;

    #endregion Private Variables

    #region Constructors (1)

    public AboutForm()
    {
        // InitializeComponent must run first so the form's size, menu and title exist before the
        // hand-built controls are added below.
        InitializeComponent();
        // Layout stays suspended while the many property assignments below run, and is resumed
        // once at the end by ResumeLayout(false).
        this.SuspendLayout();

        // Create and add the panel
        this.panel1 = new AlphaMobileControls.AlphaPanel();
        this.picIcon = new AlphaMobileControls.AlphaPictureBox();
        this.productNameLabel = new StedySoft.SenseSDK.SenseLabelControl();
        this.versionLabel = new StedySoft.SenseSDK.SenseLabelControl();
        this.copyrightLabel = new StedySoft.SenseSDK.SenseLabelControl();
        this.developerLabel = new StedySoft.SenseSDK.SenseLabelControl();
        this.developerLink = new StedySoft.SenseSDK.SenseLabelControl();
        this.okButton = new StedySoft.SenseSDK.SenseButtonControl();

        this.panel1.BackColor = SenseColors.List_Background;
        // The 64x64 panel at (16,16) frames the logo; anything of the picture box beyond those
        // bounds is clipped by the panel.
        this.panel1.Location = new System.Drawing.Point(16, 16);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(64, 64);

        // Place to use resources compatible with PPC and VGA devices
        string sImageResource = Resolution.ScreenIsVGA ? VgaResources.GetLogoVgaImageName() : ResourceStrings.GetLogoImageName();
        // The image is loaded from an embedded resource whose name depends on screen type, so VGA
        // devices get their own logo asset.
        AlphaMobileControls.AlphaImage image = AlphaMobileControls.AlphaImage.CreateFromResource(sImageResource);
        Size size;
        // The image's physical size is read out so the picture box below matches it exactly
        // instead of stretching or cropping the image to a fixed box.
        image.Image.GetPhysicalDimension(out size);

        this.picIcon.Image = image;
        // (0,0) is relative to the panel, not the form, because picIcon is added to panel1's
        // controls.
        this.picIcon.Location = new System.Drawing.Point(0, 0);
        this.picIcon.Name = "picIcon";
        this.picIcon.Size = size;

        this.productNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
        this.productNameLabel.Location = new System.Drawing.Point(96, 32);
        this.productNameLabel.Name = "productNameLabel";
        this.productNameLabel.Size = new System.Drawing.Size(120, 16);
        this.productNameLabel.Text = AssemblyCache.GetProductName();

        this.versionLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
        this.versionLabel.Location = new System.Drawing.Point(96, 48);
        this.versionLabel.Name = "versionLabel";
        this.versionLabel.Size = new System.Drawing.Size(96, 16);
        this.versionLabel.Text = String.Format(CultureInfo.InvariantCulture, "Version {0}", AssemblyCache.GetVersion().ToString(2));

        this.copyrightLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
        this.copyrightLabel.Location = new System.Drawing.Point(16, 96);
        this.copyrightLabel.Name = "copyrightLabel";
        this.copyrightLabel.Size = new System.Drawing.Size(104, 16);
        this.copyrightLabel.Text = AssemblyCache.GetCopyright();

        this.developerLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
        this.developerLabel.Location = new System.Drawing.Point(120, 96);
        this.developerLabel.Name = "developerLabel";
        this.developerLabel.Size = new System.Drawing.Size(104, 16);
        this.developerLabel.Text = AssemblyCache.GetCompany();

        this.developerLink.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
        this.developerLink.Location = new System.Drawing.Point(64, 112);
        this.developerLink.Name = "developerLink";
        this.developerLink.Size = new System.Drawing.Size(120, 16);
        this.developerLink.Text = "www.stedysoft.com";

        this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
        this.okButton.Location = new System.Drawing.Point(88, 136);
        this.okButton.Name = "okButton";
        this.okButton.Size = new System.Drawing.Size(64, 32);
        this.okButton.Text = "OK";
        // Clicking OK runs OkButton_Click, which closes the form.
        this.okButton.Click += new System.EventHandler(this.OkButton_Click);

        // Repeats the 96 DPI base and Dpi mode so the pixel positions above, written for 96 DPI,
        // are scaled on higher-DPI screens.
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

        this.Controls.Add(this.panel1);
        // The picture box is added to the panel rather than the form, which is what makes its
        // (0,0) location panel-relative.
        this.panel1.Controls.Add(this.picIcon);
        this.Controls.Add(this.productNameLabel);
        this.Controls.Add(this.versionLabel);
        this.Controls.Add(this.copyrightLabel);
        this.Controls.Add(this.developerLabel);
        this.Controls.Add(this.developerLink);
        this.Controls.Add(this.okButton);
        // Passing false resumes layout without forcing an immediate layout pass.
        this.ResumeLayout(false);
    }

    #endregion Constructors

    #region Internal Events (1)

    [UIProcess]
    private void OkButton_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    #endregion Internal Events

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Managed components are released only on an explicit Dispose (disposing true) and only
        // when the container exists; the base call runs either way.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.mainMenu1 = new System.Windows.Forms.MainMenu();
        this.SuspendLayout();
        // 
        // About
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.Menu = this.mainMenu1;
        this.Name = "About";
        this.Text = "About [$Application.Name]";
        this.ResumeLayout(false);
    }
    #endregion
}
