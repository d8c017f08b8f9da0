/*
 * Drives a product picker inside a bill grid cell. The owning bill can change or block the
 * selector parameters before any lookup is made. Pressing Enter first tries a quick server lookup,
 * and a single hit is written straight back to the bill without opening a page. Otherwise it opens
 * the ReportSelectorV page. _IsEnterFire is shared between the calls. It decides whether the typed
 * text is sent as a filter, and it is cleared after each selection or quick hit.
 */
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Selector.Proxy;
using CarpaClient.vch;

namespace CarpaClient.Selector
{
    public class VchPtypeSelector : XWSelector
    {
        protected bool SetSelectorParams()
        {
            OwningEdit.SelectorPage = "";
            OwningEdit.SelectorPageParams["typeflag"] = "P";
            // The typed text is used as a filter only for an Enter press after an edit. A button
            // click sends an empty filter.
            OwningEdit.SelectorPageParams["filter"] = _IsEnterFire && OwningEdit.IsTextChanged ? OwningEdit.Text : "";
            OwningEdit.SelectorPageParams["singelmore"] = "M";

            string strFlag = (OwningEdit.Tag == null) ? "" : OwningEdit.Tag.ToString();
            // _BillAction is set only here, so DoQuikQueryInfo and DoSelectorSelected rely on this
            // method having run first.
            _BillAction = (GoodsBillAction)OwningGrid.Form.Action;
            OwningEdit.SelectorPageParams["griddatafield"] = OwningGrid.DataField;
            if(!_BillAction._Bill.GridSelector_SetParams(OwningEdit.SelectorPageParams)) return false;
            ((SelectorEdit)OwningEdit).SelectorPage = "~/Selector/ReportSelectorV.gaml";
            return true;
        }

        private ReportSelectorVServiceProxy _SelectorService =
            new ReportSelectorVServiceProxy();
        private bool _IsQuickQuery = true;
        private bool _IsEnterFire = false;
        private GoodsBillAction _BillAction;

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            var RowData = OwningGrid.SelectedRowData;
            string oldText = "";
            if (RowData != null) oldText = RowData.GetValue<string>(OwningColumn.DataField);
            // If the text still matches the stored cell value, nothing was edited and Enter does
            // nothing.
            if (OwningEdit.Text != "" && OwningEdit.Text == oldText)
            {
                e.Cancel = true;
                return;
            }
            e.Cancel = true;

            _IsEnterFire = true;
            if (!SetSelectorParams())
            {
                e.Cancel = true;
                return;
            }

            if (DoQuikQueryInfo(e)) return;
            e.FocusNext = false;
            OwningEdit.ShowSelector();
            

        }
       
        protected bool DoQuikQueryInfo(EnterPressEventArgs e)
        {
            if (OwningEdit.Text == "") return false;
            if (!_IsQuickQuery) return false;
            IHashObject parms = OwningEdit.SelectorPageParams;
            IHashObject result = _SelectorService.QuickQueryBaseInfo(parms);
            // Only an exact count of 1 is filled in directly. A count of 0 clears the Enter flag,
            // while more than one keeps it, so the selector opens already filtered by the text.
            if (result.GetValue<int>("returndatacount") != 1)
            {
                if (result.GetValue<int>("returndatacount") == 0) _IsEnterFire = false;
                return false;
            }

            IList returndata = (IList)result["returndata"];
            _BillAction._Bill.GridSelector_ReturnSel(OwningEdit, returndata);
            _IsEnterFire = false;
            e.Cancel = true;
            return true;

        }

        protected override void DoButtonClick()
        {
            _IsEnterFire = false;
            if (!SetSelectorParams())
                return;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            e.FocusNext = false;
            // The rows picked on the ReportSelectorV page are handed to the bill to fill in the
            // grid.
            _BillAction._Bill.GridSelector_ReturnSel(OwningEdit, (e.Form.Action as ReportSelectorVAction)._lstSelected);
            _IsEnterFire = false;
            return null;
        }
    }
}
