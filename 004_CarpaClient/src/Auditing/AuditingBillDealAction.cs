/*
 * Audits a bill opened from another module, then optionally posts it. doAudit builds a request
 * from the page parameters overlaid with the form values and sends it to BillAuditingDeal. On an
 * "ok" result it shows an audit message, and only after that box is dismissed does it call
 * AuditingPass with the server's billAudit flag. When the flag is set, it reports the posting
 * result before DoOk. Any other audit result shows the server message and leaves the form open.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Auditing.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.Auditing
{
    /// <summary>
    /// This action is used to handle the "/Auditing/AuditingBillDealForm" PageAction.
    /// 只用于从其他模块调过来的审核
    /// </summary>
    public class AuditingBillDealAction : PageAction<AuditingBillDealForm, AuditingBillDealServiceProxy>
    {
        /// <summary>
        /// This strategy action is the init action of this page. It is
        /// executed after page UI object initialized. You can do any action.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// 审核完毕后，打开对话框，然后进行相关业务操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAudit(object sender, EventArgs e)
        {
            // The parameters are cloned so the request can be extended without altering
            // PageParams; form values copied on top replace parameters with the same name.
            IHashObject data = PageParams.Clone();
            Form.SaveData().CopyTo(data);
            data["autopass"] = true;
            // billtype is read back through GetValue<int> and stored as that int, so the request
            // carries an integer whatever form the parameter had.
            data["billtype"] = data.GetValue<int>("billtype");
            Service.BillAuditingDeal(data, result =>
            {
                if (result["type"].ToString() == "ok")
                {
                    string msg = AuditBill.doAfterAuditingMessage(data, result);
                    // The AuditingPass call lives in this box's callback, so it waits until the
                    // user dismisses the audit message.
                    Galbenia.Windows.Common.MessageBox.Show(msg, delegate()
                    {
                        bool flag = result.GetValue<bool>("billAudit");
                        int billnumberid = data.GetValue<int>("billnumberid");
                        int billtype = data.GetValue<int>("billtype");
                        // AuditingPass is called even when billAudit is false; the flag only
                        // decides whether a posting result is displayed.
                        Service.AuditingPass(flag, billnumberid, billtype, v =>
                        {
                            if (flag)
                            {
                                string message = string.Empty;
                                // On "ok" the text joins a fixed success line and the returned
                                // bill code on two lines; otherwise the server's own message is
                                // shown.
                                if (v.GetValue<string>("type") == "ok")
                                {
                                    message = "过账成功" + Environment.NewLine + v.GetValue<string>("returnbillcode");
                                }
                                else
                                {
                                    message = v.GetValue<string>("message");
                                }
                                Galbenia.Windows.Common.MessageBox.Show(message);
                            }
                            // DoOk runs for both flag values once AuditingPass answers, and it
                            // follows the call that shows the posting message.
                            Form.DoOk();
                        });
                    });
                }
                else
                {
                    Galbenia.Windows.Common.MessageBox.Show(result["message"].ToString());
                }
            });
        }

        /// <summary>
        /// Create the form
        /// </summary>
        public AuditingBillDealAction(AuditingBillDealForm form) : base(form) { }
        public AuditingBillDealAction() : base() { }
        protected override AuditingBillDealForm CreateForm()
        {
            return GamlReader.LoadForm<AuditingBillDealForm>("Auditing/AuditingBillDeal.gaml");
        }
    }
}
