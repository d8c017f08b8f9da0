/*
 * Picker for SalePlanSelector.gaml. The button path gives the page the typed text as its filter.
 * The Enter path asks SalePlanSelectorServiceProxy about the typed text and fills the edit
 * directly when exactly one match comes back; every other case is handed to the base Enter
 * handling.
 */
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using CarpaServer.Common.Proxy;
namespace CarpaClient.Common
{
    public class SalePlanSelector : BaseTypeSelector
    {

        protected override void DoButtonClick()
        {
            base.DoButtonClick();
            // These are set after the base click handling, so the current text and this page path
            // are what the page gets.
            OwningEdit.SelectorPageParams["filter"] = OwningEdit.Text;
            OwningEdit.SelectorPage = RequirePageName();
        }

        protected override object DoSelectorSelected(Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            return base.DoSelectorSelected(e);
        }

        protected override void DoEnterPress(Galbenia.Windows.Controls.EnterPressEventArgs e)
        {
            var se = OwningEdit;
            string filter = se.Text;
            if (!string.IsNullOrEmpty(filter))
            {
                var param = new HashObject();
                param["filter"] = filter;
                var data = new SalePlanSelectorServiceProxy().GetSalePlanIDentity(param);
                // A missing resultcount reads as 0, so only an explicit count of 1 fills the edit.
                // A count of 0 or 2 falls through to base.DoEnterPress, and so does empty text.
                if (data.GetValue<int>("resultcount", 0).Equals(1))
                {
                    // Each bound field is written only when the edit names it; the edit's own Text
                    // and Value are set in every case.
                    if (se.DisplayField != null)
                        se.Form.DataController.SetValue(se.DisplayField, data.GetValue<string>("fullname", ""));

                    if (se.DataField != null)
                        se.Form.DataController.SetValue(se.DataField, data.GetValue<string>("typeid", ""));

                    se.Text = data.GetValue<string>("fullname", "");
                    se.Value = data.GetValue<string>("typeid", "");
                    e.FocusNext = true;
                    e.Cancel = true;
                    return;
                }
            }
            base.DoEnterPress(e);
        }


        public override IHashObject RequireData()
        {
            return (action as SalePlanSelectorAction).ReturnRowData;
        }

        public override string RequirePageName()
        {
            return "~/Common/SalePlanSelector.gaml";
        }
    }
}
