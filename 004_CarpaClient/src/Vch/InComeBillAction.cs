using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Plug;
using CarpaClient.QP.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 其他收入单 (page ~/Vch/InComeBill.gaml): a money bill on MoneyBillAction, as its twin the
    /// expense bill (ExpenseBillAction). Its form wires two handlers the money bill does not hold,
    /// the attachment upload (DoUpFile) and the opening-bill import (ImportData), written after
    /// the expense bill's.
    /// </summary>
    public class InComeBillAction : MoneyBillAction<InComeBillForm, InComeBillServiceProxy>
    {
        public InComeBillAction(InComeBillForm form)
            : base(form)
        {
        }

        public InComeBillAction()
        {
        }

        protected override InComeBillForm CreateForm()
        {
            return GamlReader.LoadForm<InComeBillForm>("Vch/InComeBill.gaml");
        }

        /// <summary>
        /// 期初其他收入单导入：账套未激活时不导入；导入工具按用户登记后取模板（模板名同其它期初单据：期初+单据名+导入模板）。
        /// </summary>
        public void ImportData(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");
            IHashObject param = new HashObject();
            param.Add("UserID", UserInfo.UserID);
            string key = ImportOCX.ImportUtils.Add(param);
            ImportOCX.ImportUtils.SendConfigData("期初其他收入单导入模板.xml", key);
        }

        /// <summary>
        /// 上传附件：单据助手显示且按钮可用时打开上传页；上传了附件的单据记为已改并显示附件。
        /// </summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled || !Form.BillAssistant.IsVisible)
                return;

            IHashObject prams = new HashObject();
            prams["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            prams["billtype"] = Form.BillType.Value;
            prams["billindextype"] = 0;
            prams["billnumberid"] = Form.BillNumberId.Value;
            prams["guid"] = Pack.BillGuid;

            QP_BillUpFileAction action = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            prams.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += (s1, e1) =>
            {
                FloatingControlImplement.ClearInCludeFilePopup(this.Form);
                IHashObject data = action.GetUpData;
                if (data.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(this.Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.UpFile);
                }
            };
        }
    }
}
