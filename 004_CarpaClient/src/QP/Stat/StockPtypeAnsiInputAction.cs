/*
 * Collects the date range and options for the stock in-out detail report, then passes them on to
 * open that report. Initialize defaults the range to SysData.MothFirstDay through SysData.CruDate.
 * doConfirm turns the saved form data into report parameters, filling in defaults and adding the
 * day count.
 */
using System;
using CarpaClient.Plug;
using CarpaServer.QP.Stat.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;

namespace CarpaClient.QP.Stat
{
    /// <summary>
    /// 进销存明细录入
    /// </summary>
    public class StockPtypeAnsiInputAction :
        ReportBasePager<StockPtypeAnsiInputForm, StockPtypeAnsiInputServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();

            this.Form.startTime.Text = SysData.MothFirstDay;
            this.Form.endTime.Text = SysData.CruDate;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // When UserConfig.saveinput is on, the current input is registered as the default
            // scheme before the form data is read.
            if (UserConfig.saveinput) this.schemeEvent.DefaultSchemeRegClick(true);//记住当前用户示例 

            IHashObject data = this.Form.SaveData();

            // Math.Abs below makes the argument order irrelevant, and adding one counts both ends,
            // so if the helper returns 9 for a nine-day gap, xsts becomes 10.
            decimal days = Convert.ToDecimal(DateUtils.GetDaysBetween(Convert.ToDateTime(data["enddate"]), Convert.ToDateTime(data["startdate"])));
            // Missing dhkc, sxgs and xxgs values become 0, so the report receives a number for
            // each.
            data["dhkc"] = data["dhkc"] == null ? 0 : data["dhkc"];
            data["sxgs"] = data["sxgs"] == null ? 0 : data["sxgs"];
            data["xxgs"] = data["xxgs"] == null ? 0 : data["xxgs"];
            data["xsts"] = Math.Abs(days) + 1;//X:销售天数
            //往外移动数据
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(StockPtypeAnsiAction)), data, this.Form);
        }

        #region 构造
        ///<summary>
        ///构造函数
        ///</summary>
        ///<param name="form">窗口</param>
        public StockPtypeAnsiInputAction(StockPtypeAnsiInputForm form)
            : base(form)
        {
        }
        ///<summary>
        ///构造函数
        ///</summary>
        public StockPtypeAnsiInputAction()
            : base()
        {
        }
        #endregion

        protected override StockPtypeAnsiInputForm CreateForm()
        {
            return GamlReader.LoadForm<StockPtypeAnsiInputForm>("QP/Stat/StockPtypeAnsiInput.gaml");
        }
    }
}
