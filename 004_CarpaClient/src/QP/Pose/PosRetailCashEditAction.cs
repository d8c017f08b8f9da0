/*
 * Edit page for a branch's retail cash settings. doOk reads the form, sets opertionmark from
 * whether stypeid is filled, adds two fixed account ids and runs ValData. It then saves through
 * the service's Sava and reports the result in its callback. ValData checks the required fields
 * through UIUtils.CheckError and, when SysData.IfSType is set, asks the service whether the branch
 * already has retail cash settings.
 */
namespace CarpaClient.QP.Pose
{
    using Carpa.Collections;
    using Galbenia.Common;
    using CarpaClient.Plug;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using System;
    using Galbenia.Windows.Gaml;
    using CarpaServer.QP.Pose.Proxy;
    using Carpa.Net;
    public class PosRetailCashEditAction : PageAction<PosRetailCashEditForm, PosRetailCashEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doOk(object sender, EventArgs e)
        {
            var data = base.Form.SaveData(true,true);
            // opertionmark is 0 when stypeid is missing or empty and 1 otherwise; ValData relies
            // on it, so it must be set before validation.
            data["opertionmark"] = string.IsNullOrEmpty(data.GetValue<string>("stypeid", "")) ? 0 : 1;
            data["ysatypeid"] = "39";
            data["storecardatypeid"] = "34";
            ValData(data);
            base.Service.Sava(data, result =>
            {
                if (result)
                {
                    // The success message is shown through MessageBoxDelegate with this form,
                    // while a failure uses a plain MessageBox.
                    new MessageBoxDelegate().doMessageBoxDelegateOk("保存成功！", base.Form);
                }
                else
                {
                    MessageBox.Show("保存失败！");
                }
            });
            
        }
        //校验信息
        private void ValData(IHashObject data)
        {
            UIUtils.CheckError(data.GetValue<string>("branchid", "") == "", "请选择门店！"); //校验门店
            UIUtils.CheckError(data.GetValue<string>("cashatypeid", "") == "", "请选择收现对应科目！");//校验收现对应科目
            UIUtils.CheckError(data.GetValue<string>("bankatypeid", "") == "", "请选择银行卡对应科目！");

            // Besides being filled, bankatypeid may not be "1" or "39"; per the message, only a
            // bank account may be chosen here.
            UIUtils.CheckError(data.GetValue<string>("bankatypeid", "") == "1" || data.GetValue<string>("bankatypeid", "") == "39", "银行对应科目只能选择银行账户！");
            UIUtils.CheckError(data.GetValue<string>("tax", "") == "", "请填写税率！");//校验税率
            if (SysData.IfSType)
            {
                // Example: with opertionmark 0 and branchid "7", CheckPosSaleSet("7") is always
                // consulted.
                if (data.GetValue<int>("opertionmark", 0) == 0)
                {
                    UIUtils.CheckError(base.Service.CheckPosSaleSet(data.GetValue<string>("branchid", "")), "此分支机构已经设置零售收银信息！");
                }
                else
                {
                    // With opertionmark 1, the service check runs only when the branch was
                    // changed: stypeid "5" with branchid "5" skips it, while branchid "7" consults
                    // CheckPosSaleSet("7").
                    UIUtils.CheckError(data.GetValue<string>("stypeid", "") != data.GetValue<string>("branchid", "") && base.Service.CheckPosSaleSet(data.GetValue<string>("branchid", "")), "此分支机构已经设置零售收银信息！");
                }
        }
        }
        public PosRetailCashEditAction(PosRetailCashEditForm form) : base(form)
        {
        }

        public PosRetailCashEditAction()
        {
        }

        /// <summary>
        /// 创建页面
        /// </summary>
        /// <returns></returns>
        protected override PosRetailCashEditForm CreateForm()
        {
            return GamlReader.LoadForm<PosRetailCashEditForm>("QP/Pose/PosRetailCashEdit.gaml");
        }
    }
}
