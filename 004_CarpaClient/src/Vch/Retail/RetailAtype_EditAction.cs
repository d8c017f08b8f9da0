/*
 * Edit page that links a branch to the accounting subjects used for retail cash, card and ticket
 * receipts. Initialize limits the ticket selector to its list and sets up the branch selector.
 * When AppUtils.IsJmOperator is true, the user's own branch is filled in and locked; otherwise
 * branches come from selector type "19", narrowed by selfhelp=0. OnOk requires a branch and at
 * least one subject, then saves synchronously and closes on success.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.vch.Retail.Proxy;
using CarpaClient.Selector;
using System.Windows.Browser;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.vch.Retail
{
	public class RetailAtype_EditAction: PageAction<RetailAtype_EditForm, RetailAtype_EditServiceProxy>
	{
        public RetailAtype_EditAction(RetailAtype_EditForm form)
            : base(form)
        {
        }

        public RetailAtype_EditAction()
        {
        }

        protected override RetailAtype_EditForm CreateForm()
        {
            return GamlReader.LoadForm<RetailAtype_EditForm>("vch/Retail/RetailAtype_Edit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            SelectorUtils.SetSelectorIsOnlyList(Form.ATicket, true);
            if (AppUtils.IsJmOperator)
            {
             SelectorUtils.SetSelectorSelectType(Form.Branch, "16");//4 机构（仓库门店以及所有门店有库存的仓库）16
             // The branch is written both to the data controller and to the control itself, and
             // the control is then disabled so it cannot be changed.
             Form.DataController.SetValue("bctypeid", AppUtils.branchid);
             Form.DataController.SetValue("bctypeid_bcfullname", AppUtils.branchname);
             ((EditControl)Form.Branch).Value = AppUtils.branchid;
             ((EditBase)Form.Branch).Text = AppUtils.branchname;
             ((System.Windows.Controls.Control)Form.Branch).IsEnabled = false;
            }
            else
            {
                SelectorUtils.SetSelectorSelectType(Form.Branch, "19");
                SelectorUtils.SetSelectorSqlForWhere(Form.Branch, " And selfhelp=0 ");
            }
        }

        internal void OnOk(object sender, EventArgs e)
        {
            IHashObject hashObj = Form.SaveData();
            // The branch control's label, passed through GetControlLabel, names the field in the
            // missing-branch message.
            string fieldLabel = ((Control)(this.Form.Branch)).Label;
            fieldLabel = VchUtils_BillCheck.GetControlLabel(fieldLabel);
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(hashObj.GetValue<string>("bctypeid")), string.Format("请选择“{0}”后继续！", fieldLabel)))
                return;

            // Saving is blocked only when acash, acard and aticket are all empty; any one of them
            // is enough.
            if (string.IsNullOrEmpty(hashObj.GetValue<string>("acash")) && string.IsNullOrEmpty(hashObj.GetValue<string>("acard")) && string.IsNullOrEmpty(hashObj.GetValue<string>("aticket")))
            {
                UIUtils.CheckAlert(true, "该机构未选择收款对应会计科目，不能保存设置！");
                return;
            }
            // SaveRetailAtype returns its result directly; false shows a failure alert and returns
            // before DoOk, so the form stays open.
            if (UIUtils.CheckAlert(!Service.SaveRetailAtype(hashObj), "保存机构收款对应会计科目失败"))
                return;

            Form.DoOk();
        }
	}
}
