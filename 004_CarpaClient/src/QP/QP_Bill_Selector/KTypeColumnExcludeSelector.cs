/*
 * A grid-column selector that opens a shared selector page through its page action. When
 * SysData.IfSType is set, it requires the form's Subsite field to be filled before a selection,
 * and it sends the subsite and bill type as extra parameters with include set to 0. When a choice
 * comes back, MergeRowData writes the chosen typeid and fullname into the owning column's data and
 * display fields and refreshes that column's cache. Only a single-select page is supplied, because
 * the multi-select page is an empty string.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using SelneFen.QP.QP_Bill_Selector;

namespace CarpaClient.QP.QP_Bill_Selector
{
    public class KTypeColumnExcludeSelector : QPBaseSelector
    {
        public KTypeColumnExcludeSelector()
        {
            DefaultCacheSelectorPage = true;
        }
        protected override string GetSingleSelectorPage()
        {
            return "~/Common/KtypeColumnSelector.gaml";
        }

        protected override string GetMultSelectorPage()
        {
            return "";
        }
        protected override PageAction GetPageAction()
        {
            return ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.KtypeColumnSelectorAction));
        }

        protected override Carpa.Collections.IHashObject MergeRowData(Carpa.Collections.IHashObject To)
        {
            if (OwningGrid != null)
            {
                Carpa.Collections.IHashObject data = null;
                if (OwningGrid.SelectedRowData != null)
                { 
                    // Starts from the selected row's data when there is one, else from an empty
                    // HashObject that will hold only the two fields set below.
                    data = OwningGrid.SelectedRowData.Clone();
                }else{
                     data = new Carpa.Collections.HashObject(); 
                }
                // Keys come from the column's DataField and DisplayField, and the cache is
                // updated against the same column.
                data[OwningColumn.DataField] = To.GetValue<String>("typeid");
                data[OwningColumn.DisplayField] = To.GetValue<String>("fullname");
                UpdateCache(OwningColumn, data);
                return data;
            }
            // With no owning grid, null is returned and nothing is merged or cached.
            return null;
        }
        protected override bool CheckBeforSelect()
        {
            string sstypeid = "";
            // A form without a Subsite control skips the check and allows the selection.
            if (OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite") == null) return true;
            sstypeid = OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite").Text;
            if (SysData.IfSType)
            {
                // With IfSType on, empty Subsite text shows the alert, moves focus to Subsite and
                // cancels the selection. With it off, the text is read but not used.
                if (UIUtils.CheckAlert(String.IsNullOrEmpty(sstypeid), "请先填写分支机构！"))
                {
                    OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite").Focus();
                    return false;
                }
            }
            return true;
        }
        protected override Carpa.Collections.IHashObject GetOtherParam()
        {
            Carpa.Collections.IHashObject data = new Carpa.Collections.HashObject();

            // Without IfSType the page gets an empty parameter set, as it also does when Subsite
            // is missing.
            if (!SysData.IfSType)
            {
                return data;
            }
            if (OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite") == null) return data;
            data.Add("stypeid", OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite").Value);
            data.Add("sfullname", OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite").Text);
            data.Add("billtype", OwningEdit.Form.FindControl<Galbenia.Windows.Controls.HiddenField>("BillType").Value);
            // include 0 is the only value that differs from KTypeColumnIncludeSelector's base
            // parameters, which sends 1.
            data.Add("include", 0);

            return data;
        }
    }
}
