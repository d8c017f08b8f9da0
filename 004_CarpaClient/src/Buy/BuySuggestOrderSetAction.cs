/*
 * Handles the order-settings dialog for purchase suggestions. It asks for confirmation before the
 * window closes and refuses to accept empty form data.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Buy.Proxy;

namespace CarpaClient.Buy
{
    public class BuySuggestOrderSetAction : PageAction<BuySuggestOrderSetForm, BuySuggestOrderSetServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // The flag is captured by the Closing lambda. The first close is cancelled and a
            // confirmation is shown. On OK, the flag is set and Close runs again, and this time
            // the handler returns without cancelling, which keeps it from prompting again.
            bool closeConfirmed = false;
            Form.Closing += (sender1, e1) =>
            {
            #region 订单生成制定窗口关闭事件
                if (closeConfirmed) return;
                e1.Cancel = true;
                MessageBoxConfirm.ConfirmOk("关闭订单信息设置，将放弃生成订单，您确定关闭吗?", () => 
                {
                    closeConfirmed = true;
                    Form.Close();
                });
            #endregion
            };
        }

        internal void doSave(object sender, System.EventArgs e)
        {
            // 返回订单设置数据
            Carpa.Collections.IHashObject item = Form.SaveData();

            // Null or empty form data shows a message and keeps the dialog open.
            if (item == null || item.Count == 0)
            {
                Galbenia.Windows.Common.MessageBox.Show("请选择信息");
                return;
            }

            Form.DoOk();
        }

        public BuySuggestOrderSetAction(BuySuggestOrderSetForm form)
            : base(form)
        {
        }

        public BuySuggestOrderSetAction()
        {
        }

        protected override BuySuggestOrderSetForm CreateForm()
        {
            return GamlReader.LoadForm<BuySuggestOrderSetForm>("Buy/BuySuggestOrderSet.gaml");
        }
    }
}
