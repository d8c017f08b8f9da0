/*
 * Lets the user pick which bill types to include and hands the choice back to the caller.
 * Initialize fills a map from bill type ids to checkbox control names and shows or hides a few
 * controls from SysData. It then pre-checks the boxes listed in the billtypeid page parameter.
 * doConfirm walks the same map, joins the ids of checked boxes with commas and their captions with
 * newlines, and returns both through the form's DataSource. An id absent from the map can be
 * neither pre-checked nor returned.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class AccountBillConfigAction : PageAction<AccountBillConfigForm, AccountBillConfigServiceProxy>
    {
        /// <summary>
        /// Keys are bill type ids as strings and values are checkbox control names on the form;
        /// Dictionary.Add throws on a repeated key, so each id can be added only once per instance.
        /// </summary>
        IDictionary<string, string> dic = new Dictionary<string, string>();
        public override void Initialize()
        {
            base.Initialize();
            dic.Add("4", "xsskd");
            dic.Add("305", "lsd");
            dic.Add("11", "xsckd");
            dic.Add("45", "xsthd");
            dic.Add("160", "xshhd");
            dic.Add("141", "wtdxjsd");
            dic.Add("115", "yskjsd");
            dic.Add("116", "yskzjd");
            dic.Add("189", "yskd");
            dic.Add("93", "qtsrd");
            dic.Add("85", "gdzcbmd");
            dic.Add("159", "kjpz");
            // When SysData.ProInfo is "4", these five ids stay out of the map, so their checkboxes
            // are ignored both when pre-checking and on confirm.
            if (SysData.ProInfo != "4")
                dic.Add("148", "flzxd");
            if (SysData.ProInfo != "4")
                dic.Add("149", "jbzxd");
            if (SysData.ProInfo != "4")
                dic.Add("168", "zjghd");
            if (SysData.ProInfo != "4")
                dic.Add("172", "smwxd");
            if (SysData.ProInfo != "4")
                dic.Add("167", "wxqjd");
            dic.Add("181", "czd");
            dic.Add("312", "czd312");
            dic.Add("195", "wxjs");
            dic.Add("182", "xccz");
            dic.Add("179", "xcjs");
            dic.Add("178", "kx");
            dic.Add("196", "jy");
            dic.Add("186", "lp");
            dic.Add("200", "sb");
            dic.Add("215", "lsth");
            dic.Add("213", "gdzcjs");
            dic.Add("405", "saleReceipt");
            dic.Add("450", "arapchange");
            dic.Add("12", "xs12");
            dic.Add("46", "xs46");
            dic.Add("424", "yhqck");
            dic.Add("426", "yhqth");
            // The fyd checkbox is shown only when its id 36 is in the map, which keeps visibility
            // and the returned ids in step.
            if (SysData.expensetoar == 1)
            {
                dic.Add("36", "fyd");
                Form.fyd.IsVisible = true;
            }
            else
            {
                Form.fyd.IsVisible = false;
            }
            Form.CombinBill.IsVisible = SysData.CombinAtionProduct;
            // Defaults to empty when the parameter is missing; Split then yields one empty item,
            // which has no map entry and is skipped.
            var billtypeid = PageParams.GetValue<string>("billtypeid", "");
            SetBillIsChecked(billtypeid);
        }
        private void SetBillIsChecked(string billtypeids)
        {
            // Example: "4,999" checks the xsskd box and skips 999, because the lookup finds no
            // control name for it.
            var idString = billtypeids.Split(',');
            for (var i = 0; i < idString.Length; i++)
            {
                    var itemName = idString[i];
                    var controlName = GetControlName(itemName);
                    if(controlName == null || controlName =="")continue;
                    var cbx = Form.FindControl<CheckBox>(controlName);
                    if(cbx != null) 
                        cbx.IsChecked = true;
            }
            // This runs after pre-checking; doConfirm reads only IsChecked, so this visibility
            // does not by itself remove an already checked box from the result.
            Form.gdzcjs.IsEnabled = Form.gdzcjs.IsVisible = SysData.Assets == "1";
            Form.saleReceipt.IsVisible = SysData.IsInvoice;
        }
        private string GetControlName(string name)
        {
            var controlName = string.Empty;
            // On a miss TryGetValue overwrites controlName with null rather than leaving the empty
            // string, which is why the caller tests for both.
            dic.TryGetValue(name, out controlName);
            return controlName;
        }
        public void doConfirm(object sender, System.EventArgs e)
        {
            var billTypes = "";
            var billTypeNames = "";
            // Ids come out in the dictionary's enumeration order, not in the order of the incoming
            // billtypeid list.
            foreach (var item in dic)
            {
                var cbx = Form.FindControl<CheckBox>(item.Value);
                if (cbx != null && cbx.IsChecked)
                {
                    // Example: checking ids 4 and 11 gives billtypes "4,11", and billtypename
                    // holds each caption followed by a newline.
                    billTypes += billTypes == "" ? item.Key : ("," + item.Key);
                    billTypeNames = billTypeNames + cbx.Text + "\n";
                }

            }

            var formparams = new HashObject();
            formparams["billtypes"] = billTypes;

            // An empty selection is handed to UIUtils.CheckError before DataSource is set or DoOk
            // is called.
            UIUtils.CheckError(billTypes == "", "请选择单据！");
            if ((billTypeNames !=null))
            {
                formparams["billtypename"] = billTypeNames;
            }
            else
            {
                formparams["billtypename"] = "";
            }
            // Both keys must be in DataSource before DoOk, so the result is in place when the form
            // completes.
            Form.DataSource = formparams;
            Form.DoOk();
        }

        void billIsChecked(bool billisCheck, string billtype, string billname, ref string BillTypeId,
                           ref string BillTypeString)
        {
            if (billisCheck)
            {
                if (BillTypeId == "")
                    BillTypeId = (billtype);
                else BillTypeId = BillTypeId + "," + billtype;
                BillTypeString = BillTypeString + billname;
            }
        }

        public AccountBillConfigAction(AccountBillConfigForm form)
            : base(form)
        {

        }
        public AccountBillConfigAction()
        {

        }

        protected override AccountBillConfigForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AccountBillConfigForm>("Account/AccountBillConfig.gaml");
        }
    }
}
