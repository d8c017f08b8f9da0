/*
 * Grid-cell selector for products that fills a row with the chosen product's typeid and full name.
 * Clicking the button opens the custom product selector page, filtered by the typed text only when
 * Enter was pressed after editing. Pressing Enter looks the text up on the server directly, and
 * picking in the selector page returns the action's chosen row. Both paths write the same two
 * fields into a copy of the selected row.
 */
#region Imported Namespaces

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Base;

#endregion

namespace CarpaClient.Selector
{
    public class PtypeColumnSelectorByCustom:XWSelector
    {
		public PtypeColumnSelectorByCustom()
		{
		}
		
        #region overrides

        protected override void DoButtonClick()
        {
			XWSelectorEdit edit = this.OwningEdit;
		    string key = string.Empty;
		    // Only text the user changed and confirmed with Enter becomes the filter; otherwise
		    // the selector opens unfiltered.
		    if (edit.IsEnterPressed && edit.IsTextChanged)
		    {
		        key = edit.Text;
		    }
		    else
		    {
		        key = "";
		    }
		    edit.SelectorPageParams["filterstr"] = key;
		    edit.SelectorPage = RequirePageName();
					
		}
		
		/// <summary>
		/// Virtual so that a subclass can open a different selector page.
		/// </summary>
		public virtual string RequirePageName()
        {
			return "~/Base/PtypeSelectorByCustom.gaml";
		}

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            XWSelectorEdit edit = this.OwningEdit;

            IHashObject row = this.OwningGrid.SelectedRowData;
            string text = edit.Text;

            // Empty text leaves the event unhandled, so Enter behaves as it would without this
            // selector.
            if (text == "")
                return;
			
			var ret = new CarpaServer.Base.Proxy.PtypeSelectorByCustomServiceProxy().GetSingleOne(text);
			// With no match nothing is changed and the event is not cancelled.
			if (ret != null)
			{
		        IHashObject newRow = null;
		        if (this.OwningGrid.SelectedRowData != null)
		        {
		            // A clone is edited and then applied through ModifySelectedRowData instead of
		            // changing the grid's row object directly.
		            newRow = this.OwningGrid.SelectedRowData.Clone();
		        }
		        else
		        {
		            newRow = new HashObject();
		        }
		        
		        newRow[this.OwningEdit.DataField] = ret.GetValue<string>("typeid");
		        newRow["pfullnamecustom"] = ret.GetValue<string>("fullname");
		        this.OwningGrid.ModifySelectedRowData(newRow);
		        e.FocusNext = true;
		        // Cancelling marks Enter as handled, while FocusNext moves focus to the next cell.
		        e.Cancel = true;
			}
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            var row = e.Form.SaveData();
            // The selector form's action must be a PtypeSelectorByCustomAction, or this cast
            // throws.
            var action = ((PtypeSelectorByCustomAction)e.Form.Action);
            var returnRow = action.ReturnRowData;
		    if (returnRow != null)
		    {
		        IHashObject newRow = null;
		        if (this.OwningGrid.SelectedRowData != null)
		        {
		            newRow = this.OwningGrid.SelectedRowData.Clone();
		        }
		        else
		        {
		            newRow = new HashObject();
		        }
		        
		        newRow[this.OwningEdit.DataField] = returnRow.GetValue<string>("typeid");
		        newRow["pfullnamecustom"] = returnRow.GetValue<string>("fullname");
		        this.OwningGrid.ModifySelectedRowData(newRow);

		        return newRow;
		    }
		    else
		        return null;
        }

        #endregion

    }
}
