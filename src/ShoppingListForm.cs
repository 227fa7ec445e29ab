using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using StedySoft.SenseSDK;
using Mobile.ShoppingList.Aspects.UI;
using System.Drawing;

public partial class ShoppingListForm : MainForm3
{
	/// <summary>
	/// Value that SHRecognizeGesture returns when the press was a tap-and-hold; any other result
	/// leaves the menu closed.
	/// </summary>
	private const uint GN_CONTEXTMENU = 1000;

	/// <summary>
	/// Passed to every ItemPair built in mniAdd_Click, so the rebuilt list shares it with the
	/// original entries.
	/// </summary>
	private readonly ValidatedItem _oShop;
	private readonly IList<ItemPair> _lProducts;

	public ShoppingListForm([NotNull] ValidatedItem oShop, [NotNull] IList<ItemPair> lProducts)
	{
		//
		// Required for Windows Form Designer support.
		//
		this.InitializeComponent();

		this.SuspendLayout();
		this.mshHeader = new StedySoft.SenseSDK.SenseHeaderControl();
		this.slbProducts = new StedySoft.SenseSDK.SenseListControl();
		//
		// mshHeader
		//
		this.mshHeader.Dock = System.Windows.Forms.DockStyle.Top;
		this.mshHeader.Name = "mshHeader";
		this.mshHeader.Text = "Shops";
		//
		// slbProducts
		//
		this.slbProducts.Dock = System.Windows.Forms.DockStyle.Fill;
		this.slbProducts.Name = "slbProducts";
		this.slbProducts.MinimumMovement = 15;
		this.slbProducts.ThreadSleep = 100;
		this.slbProducts.Velocity = 0.9F;
		this.slbProducts.Springback = 0.35F;
		this.slbProducts.MouseDown += new System.Windows.Forms.MouseEventHandler(this.slbProducts_MouseDown);
		//
		// ShoppingListForm
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.Controls.Add(this.slbProducts);
		this.Controls.Add(this.mshHeader);
		this.ResumeLayout(false);

		_oShop = oShop;
		_lProducts = lProducts;
	}

	[UIProcess]
	private void ShoppingListForm_Load(object sender, System.EventArgs e)
	{
		// BeginUpdate/EndUpdate wrap the loop so the list redraws once instead of once per item.
		slbProducts.BeginUpdate();
		// Add items to list
		for (int i = 0; i < _lProducts.Count; i++)
		{
			// All the items in a list must be of type SenseListControl.ISenseListItem
			// Use SensePanelItem
			SensePanelItem oItem = CreateProductItem(_lProducts[i]);

			this.slbProducts.AddItem(oItem);
		}

		slbProducts.EndUpdate();
	}

	[UIProcess]
	private void ShoppingListForm_Closed(object pSender, EventArgs pE)
	{
		//Dispose the list
		slbProducts.Dispose();
	}

	private void slbProducts_MouseDown(object sender, MouseEventArgs e)
	{
		// Gestures Recognision
		// A simple demomnstration of the list using the SHRecognizeGesture API

		// Get the point in which the mouse down was raised in
		Point pPt = new Point(e.X, e.Y);

		// Iterate through the items in the list
		for (int i = slbProducts.TopIndex; i < slbProducts.Count; i++)
		{
			// Set oItem to be the current item
			SensePanelItem oItem = (SensePanelItem)slbProducts[i];

			// If this item lies beyond the client rectangle of the list box, break out of the loop
			if (!slbProducts.ClientRectangle.IntersectsWith(oItem.ClientRectangle)) break;

			// Check wether or not oItem contains pPt
			// This is to make sure that the mouse down event took place on oItem
			if (oItem.ClientRectangle.Contains(pPt))
			{
				// Declare a SHRGINFO stucture
				//
				// This structure contains gesture input information, including point, animation, and time.
				//
				// http://msdn.microsoft.com/en-us/library/aa514082.aspx
				NativeLayout sInfo = new NativeLayout();

				// For best performance and memory usage, set cbSize equal to the size, in bytes, of a SHRGINFO structure.
				sInfo.Size = (uint)System.Runtime.InteropServices.Marshal.SizeOf(sInfo);

				// Set the hwndClient parameter as the handle of the control the gesture was made on.
				sInfo.Handle = slbProducts.Handle;

				// Specify screen coordinates in the pt field
				// to indicate where the gesture has occurred
				sInfo.X = pPt.X;
				// X and Y are the point of the press, in the coordinates of the
				// MouseEventArgs.
				sInfo.Y = pPt.Y;

				// Specify that the gesture is the for right click hold
				sInfo.Flags = GestureFlags.ReturnCommand;

				// Check if the gesture is a tap-and-hold context menu request
				if (ShellNativeMethods.SHRecognizeGesture(sInfo) == GN_CONTEXTMENU)
				{
					// Raise the ContextMenu
					mnuList.Show(slbProducts, pPt);

					// Raise the mouse up event for oItem
					oItem.OnMouseUp(pPt.X, pPt.Y);
					// Only the first item under the point is handled; returning stops the scan of
					// later rows.
					return;
				}
			}
		}
	}

	[UIProcess]
	private void mniAdd_Click(object pSender, EventArgs pE)
	{
		IList<ImportedItem> selectedItems;
		using (ItemPickerForm frmItemPicker = new ItemPickerForm())
		{
			// Setting Owner keeps the picker tied to this form while it is shown as a dialog.
			frmItemPicker.Owner = this;

			for (int i = 0; i < _lProducts.Count; i++)
			{
				// Preloads the picker with the current items so they start out selected.
				frmItemPicker.GetSelectedItems().Add(_lProducts[i].Product);
			}

			if (frmItemPicker.ShowDialog() == DialogResult.Cancel)
			{
				// On Cancel the list and the screen are left exactly as they were.
				return;
			}

			// Taken before the using block ends, because the picker is disposed on leaving it.
			selectedItems = frmItemPicker.GetSelectedItems();
		}

		// The list is rebuilt from the selection, so items the user cleared in the picker are
		// dropped; an empty selection empties the list.
		_lProducts.Clear();
		slbProducts.BeginUpdate();
		slbProducts.Clear();

		for (int i = 0; i < selectedItems.Count; i++)
		{
			ItemPair oProduct = new ItemPair(_oShop, selectedItems[i]);
			_lProducts.Add(oProduct);

			SensePanelItem oItem = CreateProductItem(oProduct);

			slbProducts.AddItem(oItem);
		}

		slbProducts.EndUpdate();

		// Sorting runs after EndUpdate and rewrites rows in place, which relies on the rows and
		// _lProducts having the same count.
		SortProducts();
	}

	[UIProcess]
	private void mniDelete_Click(object sender, EventArgs e)
	{
		// Uses the focused row; the tap-and-hold path calls OnMouseUp on the pressed item before
		// this menu item can be chosen.
		SensePanelItem oItem = (SensePanelItem)slbProducts.FocusedItem;
		ItemPair cProduct = (ItemPair)oItem.Tag;

		// The row's Tag holds its ItemPair, so the backing list and the screen lose the same
		// entry.
		_lProducts.Remove(cProduct);
		slbProducts.RemoveItem(oItem);
	}

	/// <summary>
	/// Rows are not moved; each row's text and Tag are overwritten to match the name order.
	/// Example: rows "Milk","Bread" become "Bread","Milk".
	/// </summary>
	private void SortProducts()
	{
		// Populate an array of items in the list
		ItemPair[] cSortedArray = _lProducts.OrderBy(f => f.Product.GetName()).ToArray();

		// For i = 0 to cSortedArray.Length - 1
		for (int i = 0; i < cSortedArray.Length; i++)
		{
			// Set cPrevItem to be the SensePanelItem at position i
			SensePanelItem cPrevItem = (SensePanelItem)slbProducts[i];

			// Set cCurrentProduct to be the item linked to cPrevItem
			ItemPair cCurrentProduct = (ItemPair)cPrevItem.Tag;

			// As a good practice we should make comparisons to see if 
			// there has indeed been a change in position
			if (!cCurrentProduct.Equals(cSortedArray[i]))
			{
				// Set the text and tag if cPrevItem
				cPrevItem.PrimaryText = cSortedArray[i].Product.GetName();
				cPrevItem.Tag = cSortedArray[i];
			}
		}
	}

	[UIProcess]
	private void ShoppingListForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
	{
		slbProducts.Clear();
	}

	private SensePanelItem CreateProductItem(ItemPair pcProduct)
	{
		// A new Guid gives every row a distinct name, even when two items share a display name.
		SensePanelItem cItem = new SensePanelItem(System.Guid.NewGuid().ToString());
		cItem.PrimaryText = pcProduct.Product.GetName();
		cItem.Tag = pcProduct;
		cItem.ButtonAnimation = true;
		return cItem;
	}

	[UIProcess]
	private void mniOk_Click(object sender, EventArgs e)
	{
		// Setting DialogResult closes the form when it was shown with ShowDialog.
		this.DialogResult = DialogResult.OK;
	}

	#region IDisposable Members

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}

		base.Dispose(disposing);
	}

	#endregion IDisposable Members
}
