/*
 * Upgrades the database named by the DbName page parameter to the trade edition chosen in the
 * Trade selector. DoUpload runs local checks first, then asks for confirmation, then runs a server
 * check. Next it opens UpdateDateBaseAction modally. The actual upgrade runs only in that form's
 * Ok handler, and only when the update action reports IsUpdate.
 */
using System;
using System.Windows;
using Carpa;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using CarpaClient;
using CarpaClient.Base;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Galbenia.Windows.Common;
using SelneFen;

namespace CarpaClient
{
    public class UpgradeByTradeAction : PageAction<UpgradeByTradeForm, UpgradeByTradeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

        }

        internal void DoUpload(object sender, EventArgs e)
        {
            string database = PageParams.GetValue<string>("DbName", string.Empty);
            bool hadpos=Service.HadPosData(database);
            // Trade value 2 is rejected when system setting 108 is enabled for this database.
            if (Service.GetSysCon(database, 108) && Convert.ToInt32(Form.Trade.Value) == 2)
            {
                UIUtils.CheckError(true, "该账套已启用货位，不能升级到皮革布匹版！");
            }
            // Trade values 1 and 2 are rejected when the database already holds POS data.
            UIUtils.CheckError(hadpos && (Convert.ToInt32(Form.Trade.Value) == 1 || Convert.ToInt32(Form.Trade.Value) == 2), "该账套已使用POS，不能升级行业版！");
            CarpaClient.GraspMessageBox.ConfirmOk(string.Format("升级后将不能还原，请确定是否升级到{0}？", this.Form.Trade.Text), () =>
            {
                // A nonempty message from the server check stops the upgrade.
                string message = Service.CheckUpgradeByTrade(Convert.ToInt32(Form.Trade.Value), database);


                UIUtils.CheckError(!string.IsNullOrEmpty(message), message);

                UpdateDateBaseAction action = new UpdateDateBaseAction();

                // The update form receives the database name and the display name of the chosen
                // trade.
                action.PageParams["database"] = database;
                action.PageParams["tradename"] = this.Form.Trade.Text;
                action.ExecuteModal();
                // Nothing is upgraded unless the update form raises Ok with IsUpdate set.
                action.Form.Ok += (sender1, e1) =>
                {
                    if (action.IsUpdate)
                    {
                        int tradeVersionOmn = Service.GetTradeVersion(database);
                        // Trade value 4 on a database whose trade version is 0 needs UpDateToKw
                        // before the general upgrade call.
                        if (tradeVersionOmn == 0 && Convert.ToInt32(Form.Trade.Value) == 4)
                        {
                            Service.UpDateToKw(database);
                        }
                        Service.UpgradeByTrade(Convert.ToInt32(Form.Trade.Value), database);
                        // Closes the dialog after the upgrade call returns.
                        Form.DoOk();
                    }
                };
            });

        }

        public UpgradeByTradeAction(UpgradeByTradeForm form)
            : base(form)
        {
        }

        public UpgradeByTradeAction()
        {
        }

        protected override UpgradeByTradeForm CreateForm()
        {
            return GamlReader.LoadForm<UpgradeByTradeForm>("UpgradeByTrade.gaml");
        }
    }
}
