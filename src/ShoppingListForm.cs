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
	/// Passed to every ItemPair built in btnAdd_Click, so the rebuilt list shares it with the
	/// original entries.
	/// </summary>
	private readonly ValidatedItem _oPlugin;
	private readonly IList<ItemPair> _lStores;

	public ShoppingListForm([NotNull] ValidatedItem oPlugin, [NotNull] IList<ItemPair> lStores)
	{
		//
		// Required for Windows Form Designer support.
		//
		this.InitializeComponent();

		this.SuspendLayout();
		this.mshHeader = new StedySoft.SenseSDK.SenseHeaderControl();
		this.slbShops = new StedySoft.SenseSDK.SenseListControl();
		//
		// mshHeader
		//
		this.mshHeader.Dock = System.Windows.Forms.DockStyle.Top;
		this.mshHeader.Name = "mshHeader";
		this.mshHeader.Text = "Shops";
		//
		// slbShops
		//
		this.slbShops.Dock = System.Windows.Forms.DockStyle.Fill;
		this.slbShops.Name = "slbShops";
		this.slbShops.MinimumMovement = 15;
		this.slbShops.ThreadSleep = 100;
		this.slbShops.Velocity = 0.9F;
		this.slbShops.Springback = 0.35F;
		// The list's MouseDown is wired to the handler named slbShops_MouseUp, so gesture
		// recognition starts as soon as the stylus goes down.
		this.slbShops.MouseDown += new System.Windows.Forms.MouseEventHandler(this.slbShops_MouseUp);
		//
		// ShoppingListForm
		//
		this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
		this.Controls.Add(this.slbShops);
		this.Controls.Add(this.mshHeader);
		this.ResumeLayout(false);

		_oPlugin = oPlugin;
		_lStores = lStores;
	}

	[UIProcess]
	private void Shops_Load(object sender, System.EventArgs e)
	{
		// BeginUpdate/EndUpdate wrap the loop so the list redraws once instead of once per item.
		slbShops.BeginUpdate();
		// Add items to list
		for (int i = 0; i < _lStores.Count; i++)
		{
			// All the items in a list must be of type SenseListControl.ISenseListItem
			// Use SensePanelItem
			SensePanelItem oItem = CreateStoreItem(_lStores[i]);

			this.slbShops.AddItem(oItem);
		}

		slbShops.EndUpdate();
	}

	[UIProcess]
	private void ShoppingListForm_Closed(object pSender, EventArgs pE)
	{
		//Dispose the list
		slbShops.Dispose();
	}

	private void slbShops_MouseUp(object sender, MouseEventArgs e)
	{
		// Gestures Recognision
		// A simple demomnstration of the list using the SHRecognizeGesture API

		// Get the point in which the mouse up was raised in
		Point pPt = new Point(e.X, e.Y);

		// Iterate through the items in the list
		for (int i = slbShops.TopIndex; i < slbShops.Count; i++)
		{
			// Set oItem to be the current item
			SensePanelItem oItem = (SensePanelItem)slbShops[i];

			// If this item lies beyond the client rectangle of the list box, break out of the loop
			if (!slbShops.ClientRectangle.IntersectsWith(oItem.ClientRectangle)) break;

			// Check wether or not oItem contains pPt
			// This is to make sure that the mouse up event took place on oItem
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
				sInfo.Handle = slbShops.Handle;

				// Specify screen coordinates in the pt field
				// to indicate where the gesture has occurred
				sInfo.Id = pPt.X;
				// Id and Flags carry the X and Y of the press, in the coordinates of the
				// MouseEventArgs.
				sInfo.Flags = pPt.Y;

				// Specify that the gesture is the for right click hold
				sInfo.Data = GestureFlags.ReturnCommand;

				// Check if the gesture is a tap-and-hold context menu request
				if (ShellNativeMethods.SHRecognizeGesture(sInfo) == GN_CONTEXTMENU)
				{
					// Raise the ContextMenu
					mnuList.Show(slbShops, pPt);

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
	private void btnAdd_Click(object pSender, EventArgs pE)
	{
		IList<ImportedItem> selectedItems;
		using (ItemPickerForm frmItemPicker = new ItemPickerForm())
		{
			// Setting Owner keeps the picker tied to this form while it is shown as a dialog.
			frmItemPicker.Owner = this;

			for (int i = 0; i < _lStores.Count; i++)
			{
				// Preloads the picker with the current items so they start out selected.
				frmItemPicker.GetSelectedItems().Add(_lStores[i].Product);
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
		_lStores.Clear();
		slbShops.BeginUpdate();
		slbShops.Clear();

		for (int i = 0; i < selectedItems.Count; i++)
		{
			ItemPair oStore = new ItemPair(_oPlugin, selectedItems[i]);
			_lStores.Add(oStore);

			SensePanelItem oItem = CreateStoreItem(oStore);

			slbShops.AddItem(oItem);
		}

		slbShops.EndUpdate();

		// Sorting runs after EndUpdate and rewrites rows in place, which relies on the rows and
		// _lStores having the same count.
		SortStores();
	}

	[UIProcess]
	private void mniDelete_Click(object sender, EventArgs e)
	{
		// Uses the focused row; the tap-and-hold path calls OnMouseUp on the pressed item before
		// this menu item can be chosen.
		SensePanelItem oItem = (SensePanelItem)slbShops.FocusedItem;
		ItemPair cStore = (ItemPair)oItem.Tag;

		// The row's Tag holds its ItemPair, so the backing list and the screen lose the same
		// entry.
		_lStores.Remove(cStore);
		slbShops.RemoveItem(oItem);
	}

	/// <summary>
	/// Rows are not moved; each row's text and Tag are overwritten to match the name order.
	/// Example: rows "Milk","Bread" become "Bread","Milk".
	/// </summary>
	private void SortStores()
	{
		// Populate an array of items in the list
		ItemPair[] cSortedArray = _lStores.OrderBy(f => f.Product.GetName()).ToArray();

		// For i = 0 to cSortedArray.Length - 1
		for (int i = 0; i < cSortedArray.Length; i++)
		{
			// Set cPrevItem to be the SensePanelItem at position i
			SensePanelItem cPrevItem = (SensePanelItem)slbShops[i];

			// Set cCurrentStore to be the item linked to cPrevItem
			ItemPair cCurrentStore = (ItemPair)cPrevItem.Tag;

			// As a good practice we should make comparisons to see if 
			// there has indeed been a change in position
			if (!cCurrentStore.Equals(cSortedArray[i]))
			{
				// Set the text and tag if cPrevItem
				cPrevItem.PrimaryText = cSortedArray[i].Product.GetName();
				cPrevItem.Tag = cSortedArray[i];
			}
		}
	}

	[UIProcess]
	private void Shops_Closing(object sender, System.ComponentModel.CancelEventArgs e)
	{
		slbShops.Clear();
	}

	private SensePanelItem CreateStoreItem(ItemPair pcStore)
	{
		// A new Guid gives every row a distinct name, even when two items share a display name.
		SensePanelItem cItem = new SensePanelItem(System.Guid.NewGuid().ToString());
		cItem.PrimaryText = pcStore.Product.GetName();
		cItem.Tag = pcStore;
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
