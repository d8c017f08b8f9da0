/*
 * Selector for a record column in a grid: a button click opens the StypeSelectorByCustom page,
 * Enter looks up a single match by the typed text, and a pick from the page writes the result
 * back. The Enter path and the pick path both copy the grid's selected row, or start from an empty
 * one, set the edit's DataField to typeid and sfullnamecustom to fullname, and replace the
 * selected row through ModifySelectedRowData.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using Galbenia.Windows.Common;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using CarpaClient.Common;


namespace CarpaClient.Selector
{
    public class StypeColumnSelectorByCustom : XWSelector
    {

        public StypeColumnSelectorByCustom()
            : base()
        {
        }

        protected override void DoButtonClick()
        {
            SelectorEdit edit = this.OwningEdit;
            string filterString = string.Empty;
            // The text is used as the filter only if Enter was pressed and the text changed;
            // otherwise the page opens with an empty filter.
            if (edit.IsEnterPressed && edit.IsTextChanged)
            {
                filterString = edit.Text;
            }
            else
            {
                filterString = "";
            }
            edit.SelectorPageParams["filterstr"] = filterString;
            edit.SelectorPage = this.RequirePageName();
        }

        public virtual string RequirePageName()
        {
            return "~/Base/StypeSelectorByCustom.gaml";
        }


        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            XWSelectorEdit edit = this.OwningEdit;
            IHashObject obj = this.OwningGrid.SelectedRowData;
            string filterString = edit.Text;
            // Empty text leaves Enter to its default handling.
            if (filterString == "")
                return;
            // A new proxy calls GetSingleOne synchronously; with a null result no change is made
            // and Enter is not cancelled.
            IHashObject s = new StypeSelectorByCustomServiceProxy().GetSingleOne(filterString);

            if (s != null)
            {
                IHashObject row = null;
                if (this.OwningGrid.SelectedRowData != null)
                {
                    // The row is cloned before editing, so the grid's data changes only through
                    // ModifySelectedRowData.
                    row = this.OwningGrid.SelectedRowData.Clone();
                }
                else
                {
                    row = new HashObject();
                }
                row[this.OwningEdit.DataField] = s.GetValue<string>("typeid");
                row["sfullnamecustom"] = s.GetValue<string>("fullname");
                this.OwningGrid.ModifySelectedRowData(row);
                // Marks Enter as handled and moves focus to the next field.
                e.FocusNext = true;
                e.Cancel = true;
            }
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            IHashObject postData = e.Form.SaveData();
            // The picked row comes from the page action's ReturnRowData rather than from postData;
            // the page's action is expected to be a StypeSelectorByCustomAction.
            IHashObject select = (e.Form.Action as StypeSelectorByCustomAction).ReturnRowData;

            if (select != null)
            {

                IHashObject row = null;
                if (this.OwningGrid.SelectedRowData != null)
                {
                    row = this.OwningGrid.SelectedRowData.Clone();
                }
                else
                {
                    row = new HashObject();
                }
                row[this.OwningEdit.DataField] = select.GetValue<string>("typeid");
                row["sfullnamecustom"] = select.GetValue<string>("fullname");
                this.OwningGrid.ModifySelectedRowData(row);
                return row;
            }


            // Without a pick, null is returned and the row is left unchanged.
            return null;
        }
    }



}
