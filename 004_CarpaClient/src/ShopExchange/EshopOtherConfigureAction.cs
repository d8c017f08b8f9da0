/*
 * Serves as the settings dialog for what the generated bill summary shows. doSubmit reads seven
 * checkboxes and refuses to go on when none is checked. It writes the checked keys as a
 * comma-joined string into "summaryitem" and sends the whole form data to the service's SaveItem.
 * The asynchronous callback reports success and closes the dialog for a positive result, and
 * otherwise reports failure and keeps it open.
 */
using System;
using System.Linq;
using System.Text;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Plug;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.ShopExchange
{
    public class EshopOtherConfigureAction : PageAction<EshopOtherConfigureForm, CarpaServer.ShopExchange.Proxy.EshopOtherConfigureServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

        }

        public void doSubmit(object sender, System.EventArgs e)
        {
            IHashObject hbj = this.Form.SaveData();

            // All seven flags false shows the message and sends nothing to the service.
            if (!hbj.GetValue<bool>("summary") && !hbj.GetValue<bool>("buyermsg") && !hbj.GetValue<bool>("salecomment") && !hbj.GetValue<bool>("recaddr") && !hbj.GetValue<bool>("contactway") && !hbj.GetValue<bool>("receiver") && !hbj.GetValue<bool>("buyeraccount"))
            {
                MessageBox.Show("请勾选'生成单据摘要显示内容'中的至少一项");
                return;
            }
            // Keys are appended in fixed order, each after summary carrying a leading comma.
            // Summary with recaddr gives "summary,recaddr"; buyermsg with receiver alone gives
            // ",buyermsg,receiver".
            StringBuilder sb = new StringBuilder();
            if (hbj.GetValue<bool>("summary"))
                sb.Append("summary");

            if (hbj.GetValue<bool>("buyermsg"))
                sb.Append(",buyermsg");

            if (hbj.GetValue<bool>("salecomment"))
                sb.Append(",salecomment");

            if (hbj.GetValue<bool>("recaddr"))
                sb.Append(",recaddr");

            if (hbj.GetValue<bool>("contactway"))
                sb.Append(",contactway");

            if (hbj.GetValue<bool>("receiver"))
                sb.Append(",receiver");

            if (hbj.GetValue<bool>("buyeraccount"))
                sb.Append(",buyeraccount");

            hbj["summaryitem"] = sb.ToString();

            // The save is asynchronous. The result arrives in the delegate, so closing the form
            // happens there and not after this call.
            this.Service.SaveItem(hbj, delegate(int ret)
            {
                // A result of 0 or below is treated as failure, and the dialog stays open with the
                // user's choices.
                if (ret > 0)
                {
                    MessageBox.Show("设置成功！");
                    this.Form.Close();
                }
                else
                    MessageBox.Show("设置失败！");
            });
          
        }
        public EshopOtherConfigureAction(EshopOtherConfigureForm form)
            : base(form)
        {
        }

        public EshopOtherConfigureAction()
        {
        }
        protected override EshopOtherConfigureForm CreateForm()
        {
            return GamlReader.LoadForm<EshopOtherConfigureForm>("ShopExchange/EshopOtherConfigure.gaml");
        }

    }
}
