using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Tray.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace SelneFen.Tray
{
    /// <summary>
    /// The year-end closing (menu LIMIT_YEAR_CLOSE): a wizard whose first page offers the backup,
    /// the second what the new year keeps (bills or balances, orders, prices, logs), the third the
    /// new year's first period; the last step checks the data and carries the account over to
    /// the new year on the server. logid is the menu use's log entry, sent with the data.
    /// </summary>
    public class DataTransferAction : PageAction<DataTransferForm, DataTransferServiceProxy>
    {
        public string logid;

        protected override DataTransferForm CreateForm()
        {
            return GamlReader.LoadForm<DataTransferForm>("Tray/DataTransfer.gaml");
        }

        internal void doLoad(object sender, EventArgs e)
        {
            Form.fyear.Value = DateTime.Today.Year + 1;
            Form.fperiod.Value = 1;
            Form.CareFinanceData.IsEnabled = Form.CareFinanceDataCheck.IsChecked;
            ShowStep(0);
            Service.CheckDataBefore(message =>
            {
                if (!string.IsNullOrEmpty(message)) MessageBox.Show(message);
            });
        }

        #region 步骤
        internal void DoDownStep(object sender, EventArgs e)
        {
            ShowStep(1);
        }

        internal void DoUpStep1(object sender, EventArgs e)
        {
            ShowStep(0);
        }

        internal void DoDownStep1(object sender, EventArgs e)
        {
            Service.CheckWlBill(Flag(Form.clearNoNompleteOnshelves), Flag(Form.clearNoCompletePickAndTransport), message =>
            {
                UIUtils.CheckError(!string.IsNullOrEmpty(message), message);
                ShowStep(2);
            });
        }

        internal void DoUpStep2(object sender, EventArgs e)
        {
            ShowStep(1);
        }

        /// <summary>
        /// Shows the wizard's page step and the buttons that lead on from it.
        /// </summary>
        void ShowStep(int step)
        {
            Form.Tab.SetSelectedTabIndex(step);
            Form.btnDownStep.IsVisible = step == 0;
            Form.btnUpStep1.IsVisible = step == 1;
            Form.btnDownStep1.IsVisible = step == 1;
            Form.btnUpStep2.IsVisible = step == 2;
            Form.btnYearEnd.IsVisible = step == 2;
        }
        #endregion

        #region 选项
        /// <summary>
        /// Carrying balances only over drops every bill, so the bill options apply to the carrying
        /// over of bills only.
        /// </summary>
        internal void DoModeChange(object sender, EventArgs e)
        {
            bool bills = Form.dobill.IsChecked;
            Form.clearDraft.IsEnabled = bills;
            Form.clearOrder.IsEnabled = bills;
            Form.clearCompleteOrder.IsEnabled = bills && !Form.clearOrder.IsChecked;
        }

        /// <summary>Clearing all orders clears the completed ones too.</summary>
        internal void doOrder(object sender, EventArgs e)
        {
            if (Form.clearOrder.IsChecked) Form.clearCompleteOrder.IsChecked = true;
            Form.clearCompleteOrder.IsEnabled = !Form.clearOrder.IsChecked;
        }

        internal void doCompleteOrder(object sender, EventArgs e)
        {
            if (!Form.clearCompleteOrder.IsChecked) Form.clearOrder.IsChecked = false;
        }

        /// <summary>The stock ages are kept with the stock.</summary>
        internal void OnChange_stockage(object sender, EventArgs e)
        {
            if (Form.stockage.IsChecked) Form.stock.IsChecked = true;
        }

        /// <summary>Deleting the stopped orders leaves no order to clear among them.</summary>
        internal void doStopOrder(object sender, EventArgs e)
        {
            if (Form.chkdelstoporder.IsChecked) Form.clearOrder.IsChecked = false;
        }

        internal void doCareFinanceDataCheckClick(object sender, EventArgs e)
        {
            Form.CareFinanceData.IsEnabled = Form.CareFinanceDataCheck.IsChecked;
        }
        #endregion

        /// <summary>
        /// Checks the new period, the vouchers and whether the data allows the closing, backs the
        /// account up when asked, then carries the account over.
        /// </summary>
        internal void doStart(object sender, EventArgs e)
        {
            string date = string.Format("{0}-{1:00}-01", Form.fyear.Value, Convert.ToInt32(Form.fperiod.Value));
            MessageBox.Confirm("年结存后将不能恢复到结存前的状态，确定要进行年结存吗？", ok =>
            {
                if (!ok) return;
                Service.CheckDate(date, code =>
                {
                    UIUtils.CheckError(code != 0, "新会计年度的开始日期不正确！");
                    Service.CheckAccountCredenceBill(credence =>
                    {
                        UIUtils.CheckError(!string.IsNullOrEmpty(credence), credence);
                        Service.CheckAllowTransfer(Flag(Form.CareFinanceDataCheck), message =>
                        {
                            UIUtils.CheckError(!string.IsNullOrEmpty(message), message);
                            if (Form.cboxBackUp.IsChecked)
                                Service.backupData(backup => Transfer(date));
                            else
                                Transfer(date);
                        });
                    });
                });
            });
        }

        void Transfer(string date)
        {
            IHashObject data = Form.SaveData();
            data["date"] = date;
            data["logid"] = logid;
            Service.DoDataTransfer(data, code =>
            {
                UIUtils.CheckError(code != 0, "年结存失败！");
                Service.ClearStartOk(cleared => MessageBox.Show("年结存完成！", () => Form.Close()));
            });
        }

        static int Flag(CheckBox box)
        {
            return box.IsChecked ? 1 : 0;
        }
    }
}
