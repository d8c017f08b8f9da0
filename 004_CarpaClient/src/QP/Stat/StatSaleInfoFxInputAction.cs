/*
 * Validates the sales-analysis input form and opens the analysis report with it. In "d" mode it
 * checks a start/end date range. In any other mode it checks the year and month selectors and
 * builds start and end date strings from them. In both cases ntype is added to the saved data and
 * StatSaleInfoFxAction is opened in place of this form, optionally after saving the input as the
 * default scheme.
 */
using System;
using CarpaServer.QP.Stat.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using System;
using CarpaClient.Plug;

namespace CarpaClient.QP.Stat
{
    /// <summary>
    /// StatSaleInfoFxInput输入Action
    /// </summary>
    public class StatSaleInfoFxInputAction :
         ReportBasePager<StatSaleInfoFxInputForm, StatSaleInfoFxInputServiceProxy>
    {
        #region Action生命周期

        public override void Initialize()
        {
            inputtype = PageParams["ntype"].ToString();
            base.Initialize();
            Form.SType.Label = PageParams["ntype"].ToString() == "d" ? "分支机构：" : "分支机构：";
            Form.Hstype.IsVisible = SysData.IfSType;
        }

        #endregion

        public void doConfirm(object sender, EventArgs e)
        {
            // Saving the scheme happens before any validation, so the input is stored even when a
            // check below rejects it.
            if (UserConfig.saveinput)
            {
                //保存设置
                schemeEvent.DefaultSchemeRegClick(true);
            }
            IHashObject data = Form.SaveData();

            if (Form.ntype.Value.ToString() == "d")
            {
                UIUtils.CheckError(data.GetValue<DateTime>("startdate").CompareTo(data.GetValue<DateTime>("enddate")) > 0, "开始日期不能大于截止日期！");
                DateTime startTime = data.GetValue<DateTime>("startdate");
                DateTime endTime = data.GetValue<DateTime>("enddate");
                // Only calendar years are compared: 2010-01-05 to 2020-12-31 gives 10 and passes,
                // while 2009-12-31 to 2020-01-01 gives 11 and fails.
                UIUtils.CheckError(endTime.Year - startTime.Year > 10, "年份期间不能超过10年！");
               
            }
            else
            {
                
                UIUtils.CheckError(Convert.ToDecimal(Form.startYear.Value) > Convert.ToDecimal(Form.endYear.Value), "开始年份不能大于截止年份！");
                // Example: start 2015 and end 2025 differ by 10 and pass; start 2014 and end 2025
                // differ by 11 and fail.
                UIUtils.CheckError(Convert.ToDecimal(Form.endYear.Value) - Convert.ToDecimal(Form.startYear.Value) > 10, "年份期间不能超过10年！");
                // Months are compared only when both years are equal, so 2020-11 to 2021-02 is
                // accepted.
                if (Convert.ToDecimal(Form.startYear.Value) == Convert.ToDecimal(Form.endYear.Value))
                {
                    UIUtils.CheckError(Convert.ToDecimal(Form.startMonth.Value) > Convert.ToDecimal(Form.endMonth.Value), "开始月份不能大于截止月份！"); 
                }
                // A one-character month gets a leading zero: year 2021 with month 3 becomes
                // "2021-03-01", and month 11 becomes "2021-11-01".
                if (Convert.ToDecimal(Form.startMonth.Value.ToString().Length) == Convert.ToDecimal(1))
                {
                    data["startdate"] = Form.startYear.Value.ToString() + "-0" + Form.startMonth.Value.ToString() + "-01";
                }
                else
                {
                    data["startdate"] = Form.startYear.Value.ToString() + "-" + Form.startMonth.Value.ToString() + "-01";
                }
                if (Convert.ToDecimal(Form.endMonth.Value.ToString().Length) == Convert.ToDecimal(1))
                {
                    // The end date always uses day 31; for example, year 2021 with month 6 gives
                    // "2021-06-31".
                    data["enddate"] = Form.endYear.Value.ToString() + "-0" + Form.endMonth.Value.ToString() + "-31";
                }
                else
                {
                    data["enddate"] = Form.endYear.Value.ToString() + "-" + Form.endMonth.Value.ToString() + "-31";
                }
            }
           
            // ntype is copied into the data so the report action receives the same mode as this
            // input page.
            data["ntype"] = PageParams["ntype"];
            new ActionFormEvent()
                .doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(StatSaleInfoFxAction), new object[0]), data, Form);



        }

        #region 构造函数及 相关方法
        public StatSaleInfoFxInputAction(StatSaleInfoFxInputForm form)
            : base(form)
        {
        }

        public StatSaleInfoFxInputAction()
            : base()
        {
        }

        protected override StatSaleInfoFxInputForm CreateForm()
        {
            return GamlReader.LoadForm<StatSaleInfoFxInputForm>("QP/Stat/StatSaleInfoFxInput.gaml");
        }
        #endregion
    }
}
