/*
 * A grid-cell selector that opens a quantity page for the selected row's product and writes the
 * chosen quantities back. DoButtonClick builds the page parameters from the row: a required
 * product id, the colour/size quantities already on the row, a filter text and two values parsed
 * from the edit's Params. DoSelectorSelected reads ReturnData and Count from the page's action and
 * stores them in the row, together with a recomputed total.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Common;
using CarpaClient.Controls;
namespace CarpaClient.Demo
{
    public class QtySelectorDemo : XWSelector
    {
        public QtySelectorDemo()
            : base()
        {
            this.DefaultAutoFocusNext = true;
            this.DefaultSelectorPage = "Demo/QtySelectorPageDemo.gaml";
        }

        protected override void DoButtonClick()
        {
            // The base click runs first, then the parameters the page reads are filled in.
            base.DoButtonClick();

            XWSelectorEdit owningEdit = this.OwningEdit;

            IHashObject row = this.OwningGrid.SelectedRowData;
            // Throwing AbortException stops the click before any page parameters are set.
            if (row == null || string.IsNullOrEmpty(row.GetValue<string>("ptypeid")))
            {
                throw new AbortException("商品编号为空。");
            }
            owningEdit.SelectorPageParams["ptypeid"] = row.GetValue<string>("ptypeid");
            var cssQty = row.GetValue<IList>("_colorSizeQty");
            if (cssQty != null)
            {
                IHashObjectList css = new HashObjectList();
                // Entries with no colour id are skipped. Each kept entry has its fields copied
                // from the DressClientSettings field names to fixed
                // colorid/colorname/sizeid/sizename/qty keys.
                foreach (IHashObject cs in cssQty)
                {
                    if (cs.GetValue<string>(DressClientSettings.ColorIdField) == null)
                    {
                        continue;
                    }
                    IHashObject item = new HashObject();
                    item["colorid"] = cs.GetValue<string>(DressClientSettings.ColorIdField);
                    item["colorname"] = cs.GetValue<string>(DressClientSettings.ColorNameField);
                    item["sizeid"] = cs.GetValue<string>(DressClientSettings.SizeIdField);
                    item["sizename"] = cs.GetValue<string>(DressClientSettings.SizeNameField);
                    item["qty"] = cs.GetValue<string>(DressClientSettings.QtyField);
                    css.Add(item);
                }
                owningEdit.SelectorPageParams["_colorSizeQty"] = css;
            }
            else
            {
                // The parameter is set to null explicitly, so a list left from an earlier row on
                // the same edit is not passed on.
                owningEdit.SelectorPageParams["_colorSizeQty"] = null;
            }
            // Filter text is sent only when the user pressed Enter after changing the text.
            owningEdit.SelectorPageParams["filterstr"] = owningEdit.IsEnterPressed && owningEdit.IsTextChanged ? owningEdit.Text : null;

            // paramA is read as a string and paramB as an int from the parsed Params.
            IHashObject args = XWSelectorEdit.ParseParams(owningEdit.Params);

            owningEdit.SelectorPageParams["paramA"] = args.GetValue<string>("a");
            owningEdit.SelectorPageParams["paramB"] = args.GetValue<int>("b");
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            /* 本例中使用自访问的SelectorInfo, 直接将子指在数据表中相应行 */
            base.DoSelectorSelected(e);
            // The page's action must implement IQtySelectorPageAction. Its ReturnData and Count
            // are set before the page closes.
            IQtySelectorPageAction action = e.Form.Action as IQtySelectorPageAction;
            IHashObject row = this.OwningGrid.SelectedRowData;
            row["_colorSizeQty"] = action.ReturnData;
            row["qty"] = action.Count;
            // The total is Count times the row's recprice. For example, a count of 5 and a
            // recprice of 12.5 give 62.5.
            row["total"] = action.Count * row.GetValue<decimal>("recprice");
            this.OwningGrid.ModifySelectedRowData(row);
            return this.OwningGrid.SelectedRowData;
        }
    }
}
