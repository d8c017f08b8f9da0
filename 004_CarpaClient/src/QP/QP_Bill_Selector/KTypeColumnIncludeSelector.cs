/*
 * A grid-column selector like the exclude variant that opens the shared selector page with its
 * page action and requires Subsite to be filled when SysData.IfSType is set. Its extra parameters
 * carry the subsite, the bill type and include set to 1, plus an allotkflag that depends on the
 * bill type and on which data field the owning edit is bound to. A chosen row's typeid and
 * fullname are written into the owning column's data and display fields, and the column cache is
 * updated with the merged data.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using SelneFen.QP.QP_Bill_Selector;

namespace CarpaClient.QP.QP_Bill_Selector
{
    public class KTypeColumnIncludeSelector : QPBaseSelector
    {
        public KTypeColumnIncludeSelector()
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
                    // Begins from the selected row's data when there is one, otherwise from an
                    // empty HashObject that gets only the two column fields.
                    data = OwningGrid.SelectedRowData.Clone();
                }else{
                     data = new Carpa.Collections.HashObject(); 
                }
                data[OwningColumn.DataField] = To.GetValue<String>("typeid");
                data[OwningColumn.DisplayField] = To.GetValue<String>("fullname");
                UpdateCache(OwningColumn, data);
                return data;
            }
            // Without an owning grid, null is returned and no cache update happens.
            return null;
        }
        protected override bool CheckBeforSelect()
        {
            string sstypeid = "";
            // A form with no Subsite control passes the check without any alert.
            if (OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite") == null) return true;
            sstypeid = OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite").Text;
            if (SysData.IfSType)
            {
                // An empty Subsite text blocks the selection only when IfSType is on, and focus is
                // moved to Subsite.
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

            // All extra parameters, allotkflag included, are sent only when IfSType is on and a
            // Subsite control exists.
            if (!SysData.IfSType)
            {
                return data;
            }
            if (OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite") == null) return data;
            data.Add("stypeid", OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite").Value);
            data.Add("sfullname", OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite").Text);
            data.Add("billtype", OwningEdit.Form.FindControl<Galbenia.Windows.Controls.HiddenField>("BillType").Value);
            data.Add("include", 1);
            // BillType is read again as a string, with null turned into an empty string, so the
            // comparison below is on text.
            string billtype = (OwningEdit.Form.FindControl<Galbenia.Windows.Controls.HiddenField>("BillType").Value ?? "").ToString();
            // Bill types 17 and 21 send allotkflag 0 when the edit's DataField is ktypeid and 1
            // for any other field. For example, BillType 21 on a ktypeid edit sends 0. Every other
            // bill type sends -1.
            if (billtype == "17" || billtype == "21")
            {
                data["allotkflag"] = OwningEdit.DataField == "ktypeid" ? "0" : "1";
            }
            else data["allotkflag"] = "-1";

            return data;
        }
    }
}
