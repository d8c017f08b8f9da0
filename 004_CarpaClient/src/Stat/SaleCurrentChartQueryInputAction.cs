/*
 * Shows the query dialog for the sales trend chart, checks its input and hands it to the chart
 * page. doConfirm branches on chvFlag. With 0, a start and end month must lie 1 to 24 months
 * apart. With 1, at least one of six date slots needs a start and end, no end may come before its
 * start, and the filled ranges must not overlap. When the input passes, "type" is set to quantity
 * and the data is copied into a new SaleCurrentChartBaseAction. If the caller passed notre = 1,
 * the dialog then just confirms; otherwise it opens the chart as an MDI page and closes itself.
 * isvisible shows the month pickers or the six date rows to match chvFlag.
 */
using System;
using System.Collections.Generic;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Stat.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Stat
{
   public class SaleCurrentChartQueryInputAction:ReportBasePager<SaleCurrentChartQueryInputForm, SaleCurrentChartQueryInputServiceProxy>
    {
        /// <summary>
        /// 初始化表单
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The stype panel is shown only when SysData.IfSType is set.
            Form.stypePanel.IsVisible = SysData.IfSType;
            
        }
        //确认按钮
        public void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject pData = Form.SaveData();
           
            // With no chvFlag value, the dialog does nothing and stays open.
            if (pData["chvFlag"] == null)
                return;
            int chvFlag = pData.GetValue<int>("chvFlag");
            string startYear=Form.startYear.Text;//开始年份
            string startMonth=Form.startMonth.Text;//开始月份
            string endYear=Form.endYear.Text;//结束年份
            string endMonth = Form.endMonth.Text;//结束月份
            // Each text loses its last two characters, and text of two characters or fewer becomes
            // empty; for example, a 6-character text keeps its first 4.
            startYear = startYear.Substring(0, startYear.Length - 2 > 0 ? startYear.Length - 2 : 0);
            startMonth = startMonth.Substring(0, startMonth.Length - 2 > 0 ? startMonth.Length - 2 : 0);
            endYear = endYear.Substring(0, endYear.Length - 2 > 0 ? endYear.Length - 2 : 0);
            endMonth = endMonth.Substring(0, endMonth.Length - 2 > 0 ? endMonth.Length - 2 : 0);
            int iSY = 0;
            int iSM = 0;
            int iEY = 0;
            int iEM = 0;
            // When parsing fails, the value stays 0.
            int.TryParse(startYear, out iSY);
            int.TryParse(startMonth, out iSM);
            int.TryParse(endYear, out iEY);
            int.TryParse(endMonth, out iEM);
            if (chvFlag == 0)
            {
                // The span in months is (endYear - startYear) * 12 + endMonth - startMonth. For
                // example, year 2022 month 11 to year 2024 month 3 gives 24 + 3 - 11 = 16, which
                // is accepted. The same month gives 0, which is rejected.
                if (((iEY - iSY) * 12 + iEM - iSM) > 24 || ((iEY - iSY) * 12 + iEM - iSM) < 1)
                {
                    UIUtils.CheckAlert(true, "月份间隔不能大于24或者小于1!");
                    return;
                }

             // chvDate has the form "Y-M,Y-M" and is built from the trimmed texts, not from the
             // parsed numbers.
             pData["chvDate"] = startYear + "-" + startMonth + "," + endYear + "-" + endMonth;
             
            }
            string sFilter = "";
            int i;
            if (chvFlag == 1)
            {
                //验证时间区间不能为空，并能顺序选择
                for (i = 1; i <= 6; i++)
                {
                    // sFilter is only a flag here. It becomes "," once any slot from 1 to 6 has
                    // both a start and an end date.
                    if (pData["startDate" + i.ToString()] != null && pData["endDate" + i.ToString()] != null)
                    {
                        sFilter = ",";
                        break;
                    }
                }
                if (sFilter != ",")
                {
                    UIUtils.CheckAlert(true, "时间选择不能为空!");
                    return;
                }

                //结束日期不能小于开始日期
                UIUtils.CheckError(IsEndBeforeStart(pData), "结束时间小于开始时间!");
                //时间不允许重叠，不允许输入
                UIUtils.CheckError(IsTimeOverlap(pData), "时间不允许重叠，请确认！");
            }
            
            // Quantity is always the first measure, which matches the chart page's default
            // totalType of "0".
            pData["type"] = "数量";

            //传PAGEACTION参数
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SaleCurrentChartBaseAction));
            // The parameters are copied before either branch. With notre = 1 this action is never
            // run, and the caller reads SaveData in its own Ok handler instead.
            pData.CopyTo(action.PageParams);
            if (UserConfig.saveinput)
            {
                // When UserConfig.saveinput is on, the current input is saved as the default
                // scheme.
                schemeEvent.DefaultSchemeRegClick(true);  
            }
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                action.ExecuteMDI();
                Form.Close();
            }
            

        }
        //结束日期不能小于开始日期
        private bool IsEndBeforeStart(IHashObject pdata)
        {
            // Goes through slots 1 to 6 and skips those whose start date is empty. It returns true
            // at the first slot whose start is later than its end. An end equal to its start is
            // allowed, because Compare must be greater than 0.
            int i = 1;
            while (i <7)
            {
                if (string.IsNullOrEmpty(pdata.GetValue<string>("startDate" + i.ToString(), "")) && string.IsNullOrEmpty(pdata.GetValue<string>("startDate" + i.ToString(), "")))
                {
                    i++;
                    continue;
                }
                else
                {
                    //开始日期
                    DateTime dateStart = pdata.GetValue<DateTime>("startDate" + i.ToString());
                    //结束日期
                    DateTime dateEnd = pdata.GetValue<DateTime>("endDate" + i.ToString());
                    if (System.DateTime.Compare(dateStart, dateEnd) > 0)
                    {
                        return true;
                    }
                }
                i++;
            }
            return false;
        }
        //时间段重叠
        private bool IsTimeOverlap(IHashObject pdata)
        {
            
            // Collects the filled slots into rows 0 to intc - 1 of dtstart and swap-sorts them by
            // start date. It then requires each range to end strictly before the next one starts.
            int inta,intb;
            int intc = 0;
            DateTime[] dtmpdate = new DateTime[2];
            DateTime[,] dtstart = new DateTime[6,2];
            for (inta = 1; inta <= 6; inta++)
            {
                if (string.IsNullOrEmpty(pdata.GetValue<string>("startDate" + inta.ToString(), "")) && string.IsNullOrEmpty(pdata.GetValue<string>("startDate" + inta.ToString(), "")))
                {
                    continue;
                }
                else
                {
                    //把所有的时间储存下来;
                    dtstart[intc, 0] = pdata.GetValue<DateTime>("startDate" + inta.ToString());
                    dtstart[intc, 1] = pdata.GetValue<DateTime>("endDate" + inta.ToString());
                    intc++;
                }
            }
            // dtmpdate only serves as swap storage during the sort.
            dtmpdate[0] = dtstart[0, 0];
            dtmpdate[1] = dtstart[0, 1];
            //将时间按着顺序排列起来;
            for (inta = 0; inta < intc; inta++)
            {
                for (intb = inta + 1; intb < intc; intb++)
                {
                    if (System.DateTime.Compare(dtstart[intb, 0],dtstart[inta, 0])<0)
                    {
                        dtmpdate[0] = dtstart[intb, 0];
                        dtmpdate[1] = dtstart[intb, 1];
                        dtstart[intb, 0] = dtstart[inta, 0];
                        dtstart[intb, 1] = dtstart[inta, 1];
                        dtstart[inta, 0] = dtmpdate[0];
                        dtstart[inta, 1] = dtmpdate[1];
                    }
                }
            }
            // A shared boundary counts as an overlap: ranges 1 to 10 and 10 to 20 compare equal
            // (0) and return true. With zero or one filled slot the loop does not run, and the
            // result is false.
            for (inta = 0; inta < intc - 1; inta++)
            {
                if (System.DateTime.Compare(dtstart[inta, 1],dtstart[inta + 1, 0])<0)
                {

                }
                else
                    return true;
            }
            return false; 
        }
        /// <summary>
        /// Both the change handler and the data-bind handler reapply the panel visibility, so the
        /// layout also matches chvFlag after the data loads.
        /// </summary>
        public void doChange(object sender, EventArgs e)
        {
            isvisible();
        }
        public void dodataBind(object sender, EventArgs e)
        {
            isvisible();
        }
        public void isvisible()
        {
            // Index 0 shows the month range, index 1 shows the six date rows, and any other index,
            // including -1 when nothing is selected, hides both.
            int flag = Form.chvFlag.SelectedIndex;
            if (flag == 0)
            {
                Form.startTime.IsVisible = true;
                Form.endTime.IsVisible = true;
                Form.date1.IsVisible = false;
                Form.date2.IsVisible = false;
                Form.date3.IsVisible = false;
                Form.date4.IsVisible = false;
                Form.date5.IsVisible = false;
                Form.date6.IsVisible = false;
            }
            else if (flag == 1)
            {
                Form.startTime.IsVisible = false;
                Form.endTime.IsVisible = false;
                Form.date1.IsVisible = true;
                Form.date2.IsVisible = true;
                Form.date3.IsVisible = true;
                Form.date4.IsVisible = true;
                Form.date5.IsVisible = true;
                Form.date6.IsVisible = true;
            }
            else
            {
                Form.startTime.IsVisible = false;
                Form.endTime.IsVisible = false;
                Form.date1.IsVisible = false;
                Form.date2.IsVisible = false;
                Form.date3.IsVisible = false;
                Form.date4.IsVisible = false;
                Form.date5.IsVisible = false;
                Form.date6.IsVisible = false;
            }
        }
        /// <summary>
        /// 构造器，方便从基类派生类
        /// </summary>
        public SaleCurrentChartQueryInputAction(SaleCurrentChartQueryInputForm form) :base(form) {}

        public SaleCurrentChartQueryInputAction() {}
        /// <summary>
        /// 创建form表单（协调form方法，用于框架）
        /// </summary>
        protected override SaleCurrentChartQueryInputForm CreateForm()
        {
            // The layout comes from the GAML file, and its named controls are reached through
            // Form.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SaleCurrentChartQueryInputForm>("Stat/SaleCurrentChartQueryInput.gaml");
        }
    }
}
