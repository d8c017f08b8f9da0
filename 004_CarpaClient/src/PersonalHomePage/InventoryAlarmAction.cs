/*
 * Shows inventory alarm lists in a grid whose price columns are hidden from users without
 * cost-price rights. The lists are the upper-limit or lower-limit alarm lists for the selected
 * stock. Initialize masks those columns, loads the list for the current alarm type and sizes the
 * grid to the host window. Both the alarm-type and stock-selection handlers go through
 * DoStockAlermChange. It asks the service for the matching list asynchronously and binds the
 * result to a new menu object built on this action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.PersonalHomePage.Proxy;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.PersonalHomePage;
using Galbenia.Windows.Common;
using SelneFen.PersonalHomePage;



namespace CarpaClient.PersonalHomePage
{
    /// <summary>
    /// 库存预警
    /// </summary>
    public class InventoryAlarmAction : PageAction<InventoryAlarmForm, InventoryAlarmServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            //价格权限
            string price = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.stockGrid.FindColumn("price").ReplaceText = price;
            Form.stockGrid.FindColumn("total").ReplaceText = Form.stockGrid.FindColumn("cctotal").ReplaceText = Form.stockGrid.FindColumn("sytotal").ReplaceText = price;

            // Loads the first list at startup; the sender must be the alarm-type RadioButtonList
            // because the handler casts it.
            DoStockAlermChange(Form.stockAlermType, null);

            //根节点调整适应全屏
            System.Windows.Size appsize = UIUtils.ApplicationHostSize;
            // For example, a host 1280 wide gives a grid 1020 wide.
            Form.stockGrid.Width = appsize.Width-260;
        }

        internal void DoStockChange(object sender, EventArgs e)
        {
            // A stock change always rebuilds from the alarm-type list, so the currently chosen
            // alarm type is kept.
            DoStockAlermChange(Form.stockAlermType, null);
        }

        internal void DoStockAlermChange(object sender, EventArgs e)
        {

            // Each comma-separated list item must contain '='; for example "2=库存下限报警" at the
            // selected index gives the name "库存下限报警".
            string[] items = (((RadioButtonList)sender).ListItems).Split(new Char[] { ',' });
            string parameters = items[((RadioButtonList)sender).SelectedIndex];
            string[] s = parameters.Split(new Char[] { '=' }); ;
            string name = s[1];

            // A name matching neither case loads nothing.
            switch (name)
            {
                case "库存上限报警":
                    Service.ShowWaiting(Form, "请稍候...");
                    // The result arrives in the callback, where a new StockAlertUpMenu receives
                    // the list and binds it.
                    Service.AlarmUpDataSource(Form.stockSelect.Value.ToString(),delegate(IList result)
                    {
                        //库存预警信息
                        StockAlertUpMenu brochursMenu = new StockAlertUpMenu(this);
                        brochursMenu.SetDatasource = result;
                        brochursMenu.DataSourceBinding();
                    });
                    break;

                case "库存下限报警":
                    Service.ShowWaiting(Form, "请稍候...");
                    Service.AlarmDownDataSource(Form.stockSelect.Value.ToString(), delegate(IList result)
                    {
                        //库存预警信息
                        StockAlertDownMenu brochursMenu = new StockAlertDownMenu(this);
                        brochursMenu.SetDatasource = result;
                        brochursMenu.DataSourceBinding();
                    });
                    break;

            }


        }


        public InventoryAlarmAction(InventoryAlarmForm form)
            : base(form)
        {
        }

        public InventoryAlarmAction()
        {
        }

        protected override InventoryAlarmForm CreateForm()
        {
            return GamlReader.LoadForm<InventoryAlarmForm>("PersonalHomePage/InventoryAlarm.gaml");
        }
    }
}
