using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Auditing.Proxy;
using Carpa.Collections;

namespace CarpaClient.Auditing
{
    /// <summary>
    /// 单据审批流程：显示单据的审批过程，审核或反审核该单据(同 AuditingBillDealAction 的审核，
    /// 经 AuditingBillProcessServiceProxy 的 BillAuditingDeal / BillReverseAuditing)。
    /// 只读打开(PageParams 的 readonly 为1)时不显示审核栏；审核后服务端的结果在 ReturnData 中。
    /// </summary>
    public class AuditingBillProcessAction : PageAction<AuditingBillProcessForm, AuditingBillProcessServiceProxy>
    {
        /// <summary>审核或反审核的结果</summary>
        public IHashObject ReturnData { get; private set; }

        public override void Initialize()
        {
            base.Initialize();
            if (Form.AuditPannel != null)
                Form.AuditPannel.IsVisible = PageParams.GetValue<int>("readonly", 0) != 1;
        }

        /// <summary>
        /// 审核
        /// </summary>
        public void doAuditing(object sender, EventArgs e)
        {
            Service.BillAuditingDeal(GetAuditData(), AfterAuditing);
        }

        /// <summary>
        /// 反审核
        /// </summary>
        public void doReverseAudit(object sender, EventArgs e)
        {
            Service.BillReverseAuditing(GetAuditData(), AfterAuditing);
        }

        /// <summary>页面参数与审核说明，单据类型为整数</summary>
        private IHashObject GetAuditData()
        {
            IHashObject data = PageParams.Clone();
            Form.SaveData().CopyTo(data);
            data["billtype"] = data.GetValue<int>("billtype");
            return data;
        }

        /// <summary>成功时交回结果并关闭，否则显示服务端的消息，页面留着</summary>
        private void AfterAuditing(IHashObject result)
        {
            if (result.GetValue<string>("type") == "ok")
            {
                ReturnData = result;
                Form.DoOk();
            }
            else
            {
                Galbenia.Windows.Common.MessageBox.Show(result.GetValue<string>("message"));
            }
        }

        public AuditingBillProcessAction(AuditingBillProcessForm form) : base(form) { }
        public AuditingBillProcessAction() : base() { }
        protected override AuditingBillProcessForm CreateForm()
        {
            return GamlReader.LoadForm<AuditingBillProcessForm>("Auditing/AuditingBillProcess.gaml");
        }
    }
}
