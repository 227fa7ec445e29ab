using StedySoft.SenseSDK;

// NOTE: ONLY CHANGE THE CODE IN THIS FILE IN THE DESIGN SURFACE - INSIDE THE INTIALIZECOMPONENT() METHOD

sealed partial class ShoppingListForm
{
	#region Windows Form Designer generated code

	/// <summary>
	///  Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	private System.Windows.Forms.MainMenu mnuMain;
	private System.Windows.Forms.ContextMenu mnuList;
	private System.Windows.Forms.MenuItem mniDelete;
	private System.Windows.Forms.MenuItem mniOk;
	private System.Windows.Forms.MenuItem mniAdd;
	private SenseHeaderControl mshHeader;
	private StedySoft.SenseSDK.SenseListControl slbProducts;

	private void InitializeComponent()
	{
		this.mnuMain = new System.Windows.Forms.MainMenu();
		this.mnuList = new System.Windows.Forms.ContextMenu();
		this.mniDelete = new System.Windows.Forms.MenuItem();
		this.mniOk = new System.Windows.Forms.MenuItem();
		this.mniAdd = new System.Windows.Forms.MenuItem();
		this.SuspendLayout();
		//
		// mnuMain
		//
		this.mnuMain.MenuItems.Add(this.mniOk);
		this.mnuMain.MenuItems.Add(this.mniAdd);
		//
		// mnuList
		//
		this.mnuList.MenuItems.Add(this.mniDelete);
		//
		// mniDelete
		//
		this.mniDelete.Text = "Delete";
		this.mniDelete.Click += new System.EventHandler(this.mniDelete_Click);
		//
		// mniOk
		//
		this.mniOk.Text = "OK";
		this.mniOk.Click += new System.EventHandler(this.mniOk_Click);
		//
		// mniAdd
		//
		this.mniAdd.Text = "Add";
		this.mniAdd.Click += new System.EventHandler(this.mniAdd_Click);
		//
		// ShoppingListForm
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.AutoScroll = true;
		this.ClientSize = new System.Drawing.Size(240, 268);
		//
		// Form menu
		//
		this.Menu = this.mnuMain;
		this.Name = "ShoppingListForm";
		this.Text = "My Stores";
		this.Closed += new System.EventHandler(this.ShoppingListForm_Closed);
		this.Load += new System.EventHandler(this.ShoppingListForm_Load);
		this.Closing += new System.ComponentModel.CancelEventHandler(this.ShoppingListForm_Closing);
		this.ResumeLayout(false);
	}

	#endregion
}
