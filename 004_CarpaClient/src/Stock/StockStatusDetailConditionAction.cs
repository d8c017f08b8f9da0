/*
 * Condition dialog for the stock status detail query. On setup it defaults the date range to the
 * first day of the month through the current date. It also stores in the form's data source
 * whether handler restriction is on, as 1 or 0. On confirm it collects the form data, copies it
 * into the page parameters, and closes with OK only when the start date is not after the end date.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CarpaServer.Stock.Proxy;
using CarpaClient.Utils;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Common;
using Galbenia.Common;
using CommonAttribute;
namespace CarpaClient.Stock
{
    /// <summary>
    /// 库存状况及分析明细查询
    /// </summary>
    [ExtendMap]
    public class StockStatusDetailConditionAction : ReportBasePager<StockStatusDetailConditionForm, StockStatusDetailConditionServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
            IHashObject dataSource = (Form.DataSource as IHashObject);
            // The restriction flag is stored as 1 or 0, so it is sent along with the other
            // conditions.
            dataSource.Add("isetyperightenable", Limit.LIMIT_STOCK_HANDLERRESTRICT ? 1 : 0);
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            //验证开始日期不能大于结束日期
            DateTime start = DateUtils.StrToDate(data["startdate"].ToString()).Value;
            DateTime end = DateUtils.StrToDate(data["enddate"].ToString()).Value;
            // The parameters are copied before the date check, so a rejected range still leaves
            // its values in PageParams.
            data.CopyTo(this.PageParams);
            if (start > end)
            {
                UIUtils.CheckAlert(true, "开始日期不能大于截止日期!");
                return;
            }
            Form.DoOk();
        }

        #region 构造函数
        public StockStatusDetailConditionAction(StockStatusDetailConditionForm form) : base(form) { }
        public StockStatusDetailConditionAction() { }
        #endregion 构造函数
        protected override StockStatusDetailConditionForm CreateForm()
        {
            return GamlReader.LoadForm<StockStatusDetailConditionForm>("Stock/StockStatusDetailCondition.gaml");
        }

    }
}
