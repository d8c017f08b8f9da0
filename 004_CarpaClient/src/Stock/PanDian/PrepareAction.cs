/*
 * Prepares a warehouse for a stock count by talking to the server's PdPrepare call in up to three
 * rounds. The same hash object goes back and forth, each time with a state code. The server
 * replies with a returndata code and, for some codes, a returnmessage text. Initialize only
 * narrows the warehouse selector for IsJmOperator users, and OnOk drives the rounds from the
 * chosen warehouse.
 */
using System;
using System.Windows;
using Carpa.Collections;
using CarpaServer.Stock.PanDian.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Stock.PanDian
{
    /// <summary>
    /// 或库存进行初步盘点作起始设置
    /// </summary>
    public class PrepareAction : PageAction<PrepareForm, PrepareServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            //代仓储用户必须设置到签约方级别
            if (AppUtils.IsJmOperator)
            {
                // Limits the warehouse selector to entries under the current branchid.
                Selector.SelectorUtils.SetSelectorEditParentId(Form.Ktype, AppUtils.branchid);
            }
        }

        internal void OnOk(object sender, EventArgs e)
        {
            IHashObject ho = Form.SaveData();
            ho["state"] = 0;//检查失败返回状态码
            if (string.IsNullOrEmpty(ho.GetValue<string>("ktypeid")))
            {
                UIUtils.ShowMessage("必须选择一个明确的仓库才能作盘点准备！");
            }
            else
            {
                // This warning is shown before any server call, whatever the later outcome is.
                UIUtils.ShowMessage("盘点期间，不能录入其它任何涉及库存变化的物流单据，避免盘点结束，导致库存数据不准确！");
                ho = Service.PdPrepare(ho);
                // A returndata of 1 means the server wants confirmation, using its own
                // returnmessage text. Cancelling stops the whole sequence; confirming sends the
                // request again with state 1.
                if (ho.GetValue<int>("returndata") == 1)
                {
                    if (!UIUtils.Confirm(ho.GetValue<string>("returnmessage"))) return;
                    ho["state"] = 1;//已盘点，则在确认之后将进入清行的状态
                    ho = Service.PdPrepare(ho);
                }

                // Reached either straight from the first round or after the state 1 round. A 0
                // means the backup may start, and it is sent as state 2. Only a 0 from that third
                // call reports success and closes the form through DoOk.
                if (ho.GetValue<int>("returndata") == 0)
                {
                    if (!UIUtils.Confirm("确认进行今天的盘点备份吗？")) return;
                    ho["state"] = 2;//将开始进行盘点备份的工作
                    ho = Service.PdPrepare(ho);//重新执行存储过程
                    if (ho.GetValue<int>("returndata") == 0)
                    {
                        UIUtils.ShowMessage("数据备份成功！");
                        Form.DoOk();//确认如果成功了则执行退出操作
                    }
                }
                // A negative code from whichever round ran last shows the server's message. Codes
                // that are neither 1, 0 nor negative fall through with no message.
                if (ho.GetValue<int>("returndata") < 0)
                {
                    UIUtils.ShowMessage(ho.GetValue<string>("returnmessage"));
                }

            }
        }

        public PrepareAction(PrepareForm form)
            : base(form)
        {
        }

        public PrepareAction()
        {
        }

        protected override PrepareForm CreateForm()
        {
            return GamlReader.LoadForm<PrepareForm>("Stock/PanDian/Prepare.gaml");
        }
    }
}
