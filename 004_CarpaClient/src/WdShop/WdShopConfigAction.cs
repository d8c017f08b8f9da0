/*
 * Loads and saves settings for online-shop integration: per-shop mappings in a grid, a
 * batch-number mode, an optional linked store with payment fields, and a stock-refresh option. The
 * batch mode is stored as 0, 1 or 2 and is mapped to and from three radio buttons. doOk checks the
 * grid and the linked-store fields, builds one data object and sends it to the service. The yddsc
 * checkbox turns on the four linked-store fields, both on load and when it changes.
 */
using System;
using System.Collections;
using CarpaClient.Plug;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.WdShop.Proxy;

namespace CarpaClient.WdShop
{
    /// <summary>
    /// 壹电商配置Action
    /// </summary>
    public class WdShopConfigAction : PageAction<WdShopConfigForm, WdShopConfigServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // Reads the stored mode from the server's summary data. 0 selects auto-read, 1 selects
            // the second option, and any other value selects no-write, which is saved back as 2.
            int batchnumberdeal = ((HashObject)ServerContext["SummaryData"]).GetValue<int>("batchnumberdeal");
            if (batchnumberdeal == 0)
            {
                Form.autoReadBatchNumber.IsChecked = true;
            }
            else if (batchnumberdeal == 1)
            {
                Form.RadioButton2.IsChecked = true;
            }
            else
            {
                Form.noWriteBatchNumber.IsChecked = true;
            }
        }

        internal void doOk(object sender, EventArgs e)
        {
            var gridlist = Form.grid.SaveData();
            // An empty grid skips the completeness check.
            if (gridlist.Count != 0)
            {
                CheckDataComplete(gridlist);
            }

            var data = Form.SaveData();
            if(Form.yddsc.IsChecked)
            {
                // Checked only when the linked-store option is on: the store and the face-to-face
                // payment account must both be filled.
                UIUtils.CheckError(string.IsNullOrEmpty(Form.dydp.Text), "【系统提示】\n\n对应店铺不能为空！");
                UIUtils.CheckError(string.IsNullOrEmpty(Form.dmf.Text), "【系统提示】\n\n当面付账户不能为空！");
            }
            data["wdconfig"] = gridlist;
            if (Form.autoReadBatchNumber.IsChecked)
            {
                data["batchNumberDeal"] = 0;
            }
            else if (Form.RadioButton2.IsChecked)
            {
                data["batchNumberDeal"] = 1;
            }
            else
            {
                data["batchNumberDeal"] = 2;
            }
            data["yddsc"] = Form.yddsc.IsChecked ? "1" : "0";
            // The store id comes from the form's dp1688 field, and its display name comes from the
            // trimmed dydp text.
            data["dp1688id"] = data["dp1688"];
            data["dp1688name"] = Form.dydp.Text.Trim();
            Service.Save(data, result =>
            {
                if (result)
                {
                    MessageBox.Show("保存成功！");
                }
                else
                {
                    MessageBox.Show("保存失败！");
                }
            });
            // After the save request is sent, an empty or zero refresh interval in the form is set
            // to 1.
            if (string.IsNullOrEmpty(Form.refreshTime.Text) || Convert.ToInt32(Form.refreshTime.Text) == 0)
                Form.refreshTime.Text = "1";
        }

        private void CheckDataComplete(IList list)
        {
            string message;

            foreach (HashObject item in list)
            {
                // A row with all four of dealbtypeid, stypeid, typeid and payitem empty is treated
                // as unused and skipped.
                if ((string.IsNullOrEmpty(item.GetValue<string>("dealbtypeid")) && string.IsNullOrEmpty(item.GetValue<string>("stypeid")))
                    && string.IsNullOrEmpty(item.GetValue<string>("typeid"))
                    && string.IsNullOrEmpty(item.GetValue<string>("payitem")))
                {
                    continue;
                }
                // Any other row needs dealbtypeid, typeid and payitem; stypeid is optional. For
                // example, a row with only stypeid filled is not skipped and is reported as
                // incomplete.
                if (string.IsNullOrEmpty(item.GetValue<string>("dealbtypeid")) || string.IsNullOrEmpty(item.GetValue<string>("typeid")) || string.IsNullOrEmpty(item.GetValue<string>("payitem")))
                {
                    message = string.Format("【{0}】类型网店【{1}】配置信息不完整！", item.GetValue<string>("wdshoptype"), item.GetValue<string>("wdshopname"));
                    UIUtils.CheckError(true, message);
                }
            }
        }

        internal void DoInventoryRefreshIntime(object sender, EventArgs e)
        {
            if (Form.stockrefresh.IsChecked)
            {
                InventoryRefreshAction action = ObjFty.NewT<InventoryRefreshAction>();
                // The handler is attached before the dialog opens. Cancelling unticks the
                // checkbox, so the option stays on only if the dialog is accepted.
                action.Form.Cancel += (s2, e2) => { Form.stockrefresh.IsChecked = false; };//窗口关闭只关闭ChildWindow;
                action.PageParams["InventoryRefreshIntime"] = true;
                action.ExecuteModal();
            }
        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            // Only the disabling is done on load; the fields start in whatever state the layout
            // gives them when the option is on.
            if (!Form.yddsc.IsChecked)
            {
                Form.dydp.IsEnabled = false;
                Form.dpdw.IsEnabled = false;
                Form.dmf.IsEnabled = false;
                Form.markername.IsEnabled = false;
            }
        }

        internal void doyddscChanged(object sender, EventArgs e)
        {
            if (!Form.yddsc.IsChecked)
            {
                Form.dydp.IsEnabled = false;
                Form.dpdw.IsEnabled = false;
                Form.dmf.IsEnabled = false;
                Form.markername.IsEnabled = false;
                // Turning the option off also clears the marker name and resets dpdw to its first
                // item, so stale values are not saved. Turning it back on does not restore them.
                Form.markername.Text = "";
                Form.dpdw.SelectedIndex = 0;
            }
            else
            {
                Form.dydp.IsEnabled = true;
                Form.dpdw.IsEnabled = true;
                Form.dmf.IsEnabled = true;
                Form.markername.IsEnabled = true;
            }
        }


        /// <summary>
        /// 构造方法
        /// </summary>
        public WdShopConfigAction(WdShopConfigForm form) : base(form)
        {
        }

        public WdShopConfigAction()
            : base()
        {
        }

        /// <summary>
        /// 创建界面
        /// </summary>
        /// <returns></returns>
        protected override WdShopConfigForm CreateForm()
        {
            return GamlReader.LoadForm<WdShopConfigForm>("WdShop/WdShopConfig.gaml");
        }
    }
}
