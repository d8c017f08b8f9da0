/*
 * Shows a paged report of project balances. Initialize sets the unit column's visibility and the
 * details button's availability from settings, and fills the date labels from PageParams. doQuery
 * reopens the input page modally with notre set, and on its Ok reloads this report with the input
 * page's saveData. QueryDetails asks the service for item ids of the selected row's category, then
 * opens ItemBalanceDetailsAction in MDI, passing on the current filters.
 */
using System;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.SelectScheme;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Carpa.Net;

namespace CarpaClient.Account
{
    public class ItemBalanceAction : ReportBasePager<ItemBalanceForm, ItemBalanceServiceProxy>
    {
        #region 重新实现导出、打印权限

        public override void Initialize()
        {
            base.Initialize();
            Form.stype.IsVisible = SysData.IfSType;
            // The details button is visible only with the item balance details right, the same
            // check QueryDetails makes.
            Form.showdetails.IsVisible = Limit.LIMIT_ITEM_BALANCE_DETAILS;
            // Both date labels fall back to an empty string when the parameter is missing.
            Form.startdate.Text = base.PageParams.GetValue<string>("startdate", "");
            Form.enddate.Text = base.PageParams.GetValue<string>("enddate", "");
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_ITEM_BALANCE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_ITEM_BALANCE_PRINT;
        }
        #endregion

        #region 业务动作
        /// <summary>
        /// 查询
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<ItemBalanceInputAction>(typeof(ItemBalanceInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // On Ok, the report reloads its own Url with the filters the input page saved.
            action.Form.Ok += (sender1, e1) =>
            {
                Form.Refresh(Form.Url, action.saveData);
            };
        }
        /// <summary>
        /// 查询明细
        /// </summary>
        public void QueryDetails(object sender, EventArgs e)
        {
            // Without the details right, the handler returns at once, even if it is reached
            // another way.
            if (!Limit.LIMIT_ITEM_BALANCE_DETAILS)
                return;
            Carpa.Collections.IHashObject data = Form.grid.SelectedRowData;
            // With no selected row, only a message is shown.
            if (data == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("未选择项目类别或关联项目!");
                return;
            }
            else
            { 
                // The lookup uses the row's typeid and the report's stypeid; the returned string
                // is used only when the row has no item id of its own.
                Service.GetItemnids(data["typeid"].ToString(), PageParams["stypeid"].ToString(), new WebServiceSucceedEventHandler<string>(result =>
                {
                    var page = ObjectFactory.Create<PageAction>(typeof(ItemBalanceDetailsAction));
                    page.PageParams["stypename"] = PageParams["stypename"];
                    page.PageParams["stypeid"] = PageParams["stypeid"];
                    // If the row's itemnid is 15, itemids is 15; if itemnid is 0, itemids is the
                    // service result.
                    page.PageParams["itemids"] = data.GetValue<int>("itemnid")!=0? data["itemnid"]:result;
                    page.PageParams["cid"] = PageParams["cid"];
                    page.PageParams["ciddata"] = PageParams["ciddata"];
                    page.PageParams["startdate"] = PageParams["startdate"];
                    page.PageParams["enddate"] = PageParams["enddate"];
                    page.PageParams["noshowzero"] = PageParams["noshowzero"];
                    page.PageParams["from"] = 1;                    
                    page.ExecuteMDI();
                }));
            }
        }

        #endregion
        #region 构造

        public ItemBalanceAction(ItemBalanceForm form)
            : base(form)
        {
        }

        public ItemBalanceAction()
        {
        }

        #endregion
        #region 窗体

        protected override ItemBalanceForm CreateForm()
        {
            return GamlReader.LoadForm<ItemBalanceForm>("Account/ItemBalance.gaml");
        }

        #endregion
    }
}
