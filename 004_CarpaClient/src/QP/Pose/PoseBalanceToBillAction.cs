/*
 * Runs the POS receipt transfer dialog through PoseBalanceToBillServiceProxy. The form data
 * decides the save type, and the service validates base info, VIP data and bill dates for the
 * vchid list. When some receipts predate the period, the user chooses between re-dating them and
 * closing the dialog. TurnFunction runs the transfer and writes a report into the Result box. The
 * report covers retail bills and sales-return bills, each with counts and per-bill messages.
 * doClosed finishes the dialog through DoOk.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.QP.Pose.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.QP.Pose
{
    /// <summary>
    /// POS小票结转
    /// </summary>
    [GamlBind(typeof(PoseBalanceToBillForm))]
    public class PoseBalanceToBillAction : PageAction<PoseBalanceToBillForm, PoseBalanceToBillServiceProxy>
    {
 
        public override void Initialize()
        {
            base.Initialize();
            // The ticket-count option starts selected.
            Form.RbIsticketcount.IsChecked = true;
        }

        /// <summary>
        /// 执行结转
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData(true,true);
            // Example: ispasscheck 1 gives savetype 1, and isticketcount 1 gives savetype 0. If
            // both are 1, isticketcount wins because it is checked last. If neither is 1, savetype
            // is not set here.
            if (data.GetValue<int>("ispasscheck") == 1)
                data["savetype"] = 1;
            if (data.GetValue<int>("isticketcount") == 1)
                data["savetype"] = 0;
            // Both checks use the form's vchid, with "" when it is missing.
            UIUtils.CheckError(Service.CheckBaseInfoIsWrong(data.GetValue<string>("vchid", "")), "基本信息已经被删除或搬移，不允许进行结转！");
            UIUtils.CheckError(Service.CheckVipIsWrong(data.GetValue<string>("vchid", "")), "VIP信息已经被删，不允许进行结转！"); ;
            //校验POS草稿单日期是否早于本帐期
            if (Service.CheckPassDate(data.GetValue<string>("vchid", "")) > 0)
            {
                string confmess = "结转中存在单据日期小于本期日期的小票，是否将此类小票单据日期修改为当前日期？\n点击确定则修改单据日期再进行结转，点击取消，停止结转！";
                MessageBox.Confirm(confmess,delegate(bool result){
                    if (result)
                    {
                        data["monthpro"] = 1; //等于转移单据，转会首月余额
                        TurnFunction(data);
                    }
                    else
                    {
                        // Unlike the stock-count window, refusing the re-dating here closes the
                        // dialog.
                        this.Form.Close();
                    }
                });
            }
            else
            {
                data["monthpro"] = 0;//不转首月余额
                TurnFunction(data);
            }
           
        }

        private void TurnFunction(IHashObject data)
        {
            // The waiting indicator is shown on this form before the service call.
            Service.ShowWaiting(this.Form, "正在进行零售单结转...");
            
            Service.ReturnPosToSaleBill(data, result =>
            {
                MessageBox.Show("POS小票结转完毕！", delegate()
                {
                    // The report lists posorderinfo, then the retail-bill counts and messages, a
                    // blank line, and then the sales-return counts and messages.
                    string message = string.Format("POS小票结转完毕：\n{0}", result.GetValue<string>("posorderinfo"));
                    message +=string.Format("\n结转零售单：成功：{0}张；\n失败：{1}张\n", result.GetValue<string>("salesucesses"),result.GetValue<string>("salefaile"));
                    System.Collections.IList  list =result.GetValue<System.Collections.IList>("salemessage");
                    foreach (IHashObject hash in list)
                    {
                        message += string.Format("{0}\n", hash.GetValue<string>("salemessage"));
                    }
                    message += "\n";
                    message += string.Format("\n结转销售退货单：成功：{0}张；\n失败：{1}张\n", result.GetValue<string>("backsucesses"), result.GetValue<string>("backfaile"));
                    System.Collections.IList list1 = result.GetValue<System.Collections.IList>("backmessage");
                    foreach (IHashObject hash in list1)
                    {
                        message += string.Format("{0}\n", hash.GetValue<string>("backmessage"));
                    }
                    // The report is written into the dialog's Result box, and the dialog stays
                    // open.
                    this.Form.Result.Text = message;
                });
            });
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doClosed(object sender, EventArgs e)
        {
            var pageParams = new HashObject();
            pageParams["startdate"] = "";
            pageParams["enddate"] = "";
            pageParams["stypeid"] = "";
            pageParams["posname"] = "";
            // Ends the dialog through DoOk rather than Close.
            this.Form.DoOk();
        }

        public PoseBalanceToBillAction(PoseBalanceToBillForm form)
            : base(form)
        { 
        
        }

        public PoseBalanceToBillAction()
        { 
        
        }

        protected override PoseBalanceToBillForm CreateForm()
        {
            return GamlReader.LoadForm<PoseBalanceToBillForm>("QP/Pose/PoseBalanceToBill.gaml");
        }

    }
}
