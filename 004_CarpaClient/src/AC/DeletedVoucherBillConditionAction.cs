/*
 * A condition dialog for deleted voucher bills. doConfirm optionally saves the current input as
 * the default scheme and collects the chosen accounting unit's id and display name. It then either
 * closes with OK, when the "notre" page parameter is 1, or opens DeletedVoucherBillAction with
 * those values through ActionFormEvent, passing this form.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Report;
using Carpa.Collections;
using System;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using CarpaClient.Account;
using CarpaServer.AC.Proxy;
namespace CarpaClient.AC
{
    public class DeletedVoucherBillConditionAction : ReportBasePager<DeletedVoucherBillConditionForm,
        DeletedVoucherBillConditionServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 功能按钮

        /// <summary>
        /// 表格方案-确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            // The default scheme is saved only when UserConfig.saveinput is on.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            IHashObject retdata = new HashObject();
            retdata["stypeid"] = Form.Stype.Value;
            retdata["stypefullname"] = Form.Stype.Text;
            // Only a "notre" value of 1 closes the dialog without opening the list page.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                ActionFormEvent actionFormEvent = new ActionFormEvent();
                // doExecuteMdiClose receives the new page, the collected conditions and this form.
                actionFormEvent.doExecuteMdiClose(
                    ObjectFactory.Create<PageAction>(typeof(DeletedVoucherBillAction)), retdata, Form);
            }
        }

        #endregion
        public DeletedVoucherBillConditionAction() : base() { }

        public DeletedVoucherBillConditionAction(DeletedVoucherBillConditionForm form)
            : base(form)
        {
        }

        protected override DeletedVoucherBillConditionForm CreateForm()
        {
            DeletedVoucherBillConditionForm form = GamlReader.LoadForm<DeletedVoucherBillConditionForm>("AC/DeletedVoucherBillCondition.gaml");
            return form;
        }
    }
}
