/*
 * Editor for a named group of time periods within one year, with each period shown as a grid row
 * holding periodtime, starttime, endtime and days. In edit mode it loads the existing rows from
 * the service by timeid. The batch dialog can also regenerate the whole grid as weekly, monthly or
 * quarterly periods starting from January 1 of the chosen year. Date edits recompute the row's
 * inclusive day count and shift the adjacent row's boundary so the periods stay back to back.
 * Saving rebinds the grid, validates every row, then sends the header fields and rows to the
 * service. A name conflict shows an error, and success closes the form with OK.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.SalePlan.Proxy;
namespace CarpaClient.SalePlan
{
    public class PlanTimeEditAction : PageAction<PlanTimeEditForm,PlanTimeEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // An empty or missing timeid means a new group, so the header fields and grid are left
            // blank.
            if (this.PageParams.GetValue<string>("timeid", "") == "")
                return;
            Form.planname.Text = this.PageParams.GetValue<string>("fullname");
            Form.year.Text = this.PageParams.GetValue<string>("yearsname");
            Form.comment.Text = this.PageParams.GetValue<string>("comment");
            // The grid is filled asynchronously when the service returns the stored period rows.
            Service.gettimeplan(this.PageParams.GetValue<string>("timeid"),delegate(IList datelist)
            {
                hxm(datelist);
            });
        }
        public void doBatchConfigTiemme(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.year.Text == "", "请先选择年份！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BatchConfigTimeAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // DivideType picks the generator: "week", "month" or "seasion". Any other value
                // leaves the grid unchanged.
                string i = action.Form.Action.PageParams["DivideType"].ToString();
                // Every generator starts on January 1 of the year typed in the form, built by
                // concatenating text and parsing it.
                DateTime firstday = Convert.ToDateTime(Form.year.Text + "-1-1");
                if (i == "week")
                    DivideTimeByWeek(firstday);
                if (i == "month")
                    DivideTimeByMonth(firstday);
                if (i == "seasion")
                    DivideTimeBySeasion(firstday);
            };
        }
        /// <summary>
        /// Splits the year into Monday–Sunday weeks. The first week is partial and runs up to the
        /// first Sunday, and the last week is clipped to December 31. Periods are numbered from 1.
        /// </summary>
        void DivideTimeByWeek(DateTime firstday)
        {      
            int h = 6;
            DateTime firstdaytmp = firstday;    
            DateTime lastdaytmp = firstday;
            IHashObjectList datalist = new HashObjectList();
            int j = 1;
            while (lastdaytmp < firstday.AddYears(1).AddDays(-1))
            {  
                IHashObject keyvalue = new HashObject();
                if (j == 1)
                {               
                    // DayOfWeek counts Sunday as 0. If January 1 is a Wednesday (3), sr is 4, so
                    // the first period is January 1–5 with 5 days. If January 1 is a Sunday, sr is
                    // 7 and is reset to 0, giving a one-day period.
                    int sr = 7 - ((int)firstdaytmp.DayOfWeek);
                    if (sr == 7)
                    {
                        sr = 0;
                    }
                    lastdaytmp = firstdaytmp.AddDays(sr);
                    keyvalue["days"] = sr + 1;
                }
                else
                {
                    lastdaytmp = firstdaytmp.AddDays(h);
                    keyvalue["days"] = h + 1; 
                }
                // A week spilling into the next year ends on December 31. Its day count is that
                // date's DayOfWeek. For example, if December 31 is a Wednesday (3), the period
                // runs Monday December 29 to December 31, which is 3 days.
                if (lastdaytmp.Year > firstday.Year)
                {
                    lastdaytmp = Convert.ToDateTime(Form.year.Text + "-12-31");
                    int sr = (int)lastdaytmp.DayOfWeek;
                    keyvalue["days"] = sr;
                }
                                
                keyvalue["periodtime"] = string.Format("第{0}期", j);
                keyvalue["starttime"] = firstdaytmp;
                keyvalue["endtime"] = lastdaytmp;
                
                datalist.Add(keyvalue);              
                // The next period starts the day after this one ends, so the periods never overlap
                // or leave gaps.
                firstdaytmp = lastdaytmp.AddDays(1);                 
                j++;
            }
            Form.grid.DataSource = datalist;
        }
        void DivideTimeByMonth(DateTime firstday)
        {          
           
            int h = 0;           
            DateTime firstdaytmp = firstday;
            DateTime lastdaytmp = firstday;
            IHashObjectList datalist = new HashObjectList();
            for (int i = 1; i <= 12; i++)
            {
                IHashObject keyvalue = new HashObject();
                // Each month's length comes from DateTime.DaysInMonth, so February gets 29 days in
                // a leap year. The end date is the start date plus days minus 1.
                h = DateTime.DaysInMonth(Convert.ToInt32(Form.year.Text.ToString()), i);
                lastdaytmp = firstdaytmp.AddDays(h-1);
                keyvalue["periodtime"] = string.Format("第{0}期", i);
                keyvalue["starttime"] = firstdaytmp;
                keyvalue["endtime"] = lastdaytmp;
                keyvalue["days"] = h;
                datalist.Add(keyvalue);
                firstdaytmp = lastdaytmp.AddDays(1);
            }
            Form.grid.DataSource = datalist;
        }
        void DivideTimeBySeasion(DateTime firstday)
        {
            int h = 0;
            DateTime firstdaytmp = firstday;
            DateTime lastdaytmp = firstday;
            IHashObjectList datalist = new HashObjectList();
            for (int i = 1,s=1; i <= 4; i++)
            {
                IHashObject keyvalue = new HashObject();
                // A quarter's length is the sum of its three months. For example, in a non-leap
                // year the first quarter is 31+28+31 = 90 days, running January 1 to March 31.
                h = DateTime.DaysInMonth(firstday.Year, s);
                h += DateTime.DaysInMonth(firstday.Year, s+1);
                h += DateTime.DaysInMonth(firstday.Year, s + 2);
                lastdaytmp = firstdaytmp.AddDays(h - 1);
                keyvalue["periodtime"] = string.Format("第{0}期", i);
                keyvalue["starttime"] = firstdaytmp;
                keyvalue["endtime"] = lastdaytmp;
                keyvalue["days"] = h;
                datalist.Add(keyvalue);
                firstdaytmp = lastdaytmp.AddDays(1);
                // s moves to the first month of the next quarter: 4, 7, then 10.
                s = i*3+1;
            }
            Form.grid.DataSource = datalist;
          
        }
        public void doSaveData(object sender, EventArgs e)
        {
                // The grid is rebound to what its SaveData returns before validation, so the
                // checks and the saved Detial see only the rows that SaveData yields.
                delEmptyRow();
            IHashObject data = new HashObject();
            UIUtils.CheckError(Form.year.Text == "", "请选择年份");
            UIUtils.CheckError(Form.planname.Text == "", "请填写时段组名称");
            CheckDetial();
            data["fullname"] = Form.planname.Text;
            data["years"] = Form.year.Text;
           data["Description"] = Form.comment.Text;
            data["Detial"] = Form.grid.DataSource;
            // timeid is empty for a new group, so the service receives it either way.
            data["timeid"] = PageParams.GetValue<string>("timeid", "");
            
            Service.doSaveData(data, delegate(bool result)
            {
                // A false result means the group name is already in use. True shows a success
                // message, and confirming it closes the form with OK.
                UIUtils.CheckError(!result, string.Format("时段组名【{0}】已经使用，保存失败!",data.GetValue<string>("fullname")));
                MessageBox.Show("保存成功!", delegate
                {
                base.Form.DoOk();
            });

            });
        }
        /// <summary>
        /// Row numbers in the messages start at 1. The checks cover each row's name and both dates,
        /// a present and non-negative day count, a start year equal to the form's year, and a name
        /// no other row uses.
        /// </summary>
        void CheckDetial()
        {
            IList datadetial = Form.grid.SaveData();
            UIUtils.CheckError(datadetial.Count == 0, "没有填写时间段数据!");
            int i = 1;
            foreach (IHashObject row in datadetial)
            {
                UIUtils.CheckError(row == null, string.Format("第{0}行数据没有填写", i));
                UIUtils.CheckError(row.GetValue<string>("periodtime", "") == "", string.Format("第{0}行时段名称没有填写", i.ToString()));
                UIUtils.CheckError(string.IsNullOrEmpty(row.GetValue<string>("starttime")), string.Format("第{0}行,开始时间没有填写", i.ToString()));
                UIUtils.CheckError(string.IsNullOrEmpty(row.GetValue<string>("endtime")), string.Format("第{0}行,结束时间没有填写", i.ToString()));
                DateTime endtime = row.GetValue<DateTime>("endtime", DateTime.MinValue);
                DateTime starttime = row.GetValue<DateTime>("starttime", DateTime.MinValue);
                string days = row.GetValue<string>("days", "");
                
                UIUtils.CheckError(days == "", string.Format("第{0}行,天数没有填写", i.ToString()));                
                // A negative days value can only come from stored or typed data, because
                // DoDateChange never writes one.
                int day1 = row.GetValue<int>("days", 0);
                UIUtils.CheckError(day1 < 0, string.Format("第{0}行,天数为负数,请确认是否结束时间小于开始时间！", i.ToString()));
                UIUtils.CheckError(starttime.Year.ToString() != Form.year.Text.ToString(),string.Format("第{0}行,开始时间的年份不正确", i.ToString()));
                // The row is compared against every other row, skipping itself by matching the
                // 0-based index j to the 1-based counter i.
                IList  crowdetial = Form.grid.SaveData();
                for (int j = 0; j < crowdetial.Count; j++)
                {
                    if (j + 1 == i)
                    { 
                    }
                    else                        
                        UIUtils.CheckError(((IHashObject)crowdetial[j]).GetValue<string>("periodtime", "") == row.GetValue<string>("periodtime"),  "时段名称相同，不能保存！");                    
                }
                i++;
            }
        }
        /// <summary>
        /// Resets all header fields and the grid to the blank state used for a new group.
        /// </summary>
        void doClear()
        {
            Form.planname.Text = "";
            Form.year.Text = "";
            Form.comment.Text = "";
           Form.grid.Clear();
        }
        /// <summary>
        /// Runs after a date cell changes. It keeps days equal to the inclusive length of the row
        /// and then moves the adjacent row's boundary to match.
        /// </summary>
        public void DoDateChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            int selectrownum = Form.grid.SelectedRowIndex;
            if (row == null)
                return;
            int oldowndays = row.GetValue<int>("days", 0);
            DateTime endtime = row.GetValue<DateTime>("endtime", DateTime.MinValue);
            DateTime starttime = row.GetValue<DateTime>("starttime", DateTime.MinValue);
            string columncaption = e.Column.Caption;
            // With both dates empty, a row without a name is cleared entirely, and a named row is
            // written back unchanged.
            if (starttime == DateTime.MinValue && endtime == DateTime.MinValue)
            {
                if (string.IsNullOrEmpty(row.GetValue<string>("periodtime")))
                    Form.grid.ClearSelectedRowData();
                else
                    Form.grid.ModifySelectedRowData(row);
                    return;
            }

            // Only one date is set, so the length cannot be computed and days becomes 0.
            if (starttime == DateTime.MinValue || endtime == DateTime.MinValue)
            {
                row["days"] = 0;
                Form.grid.ModifySelectedRowData(row);
                return;
            }
            // Days are inclusive. For example, starttime March 1 and endtime March 7 differ by 6,
            // so the stored days value is 7.
            oldowndays = Convert.ToInt32((endtime - starttime).Days);
            if (oldowndays < 0)
            {
                UIUtils.CheckAlert(true, "结束时间小于开始时间！");
                // If the end comes before the start, only the date in the column just edited is
                // removed, so the other date is kept.
                if (columncaption == "开始时间")
                    row.Remove("starttime");
                else
                    row.Remove("endtime");
                row["days"] = 0;
                Form.grid.ModifySelectedRowData(row);
                return;
            }
            row["starttime"] = starttime;
            row["days"] = oldowndays + 1;
            row["endtime"] = endtime;
            Form.grid.ModifySelectedRowData(row);
            // No neighbour update happens when the start of row 0 changes, or when the end changes
            // on a row whose index equals RowCount.
            if ((selectrownum == Form.grid.RowCount && columncaption == "结束时间") || (selectrownum == 0 && columncaption == "开始时间"))
            {
                return;
            }
            // A flag of 1 means the end changed and the next row follows. A flag of -1 means the
            // start changed and the previous row follows.
            int flag = -1;
            DateTime SorEtime = starttime;
            if (columncaption == "结束时间")
            {
                flag = 1;
                SorEtime = endtime; 
            }
            doModifyOtherRowData(selectrownum, SorEtime, flag);
        }
        /// <summary>
        /// Rebinds the grid to its own SaveData result, so the visible rows match what SaveData
        /// produces.
        /// </summary>
        private void delEmptyRow()
        {
           IList datalist= Form.grid.SaveData();
           Form.grid.Clear();
           Form.grid.DataSource = datalist;
           
        }
       /// <summary>
       /// Moves the neighbouring row's adjoining date to one day past a new end, or one day before
       /// a new start. For example, if row 2's end becomes March 10, row 3 starts March 11, and
       /// with an end of March 20 it gets 10 days.
       /// </summary>
       private void doModifyOtherRowData(int rowcount, DateTime SorEtime, int flag)
       { 
           // Returns when there is no neighbour in the flag's direction: before the first row, or
           // at or past the last saved row.
           if( (rowcount == 0 && flag == -1)||(rowcount>=Form.grid.SaveData().Count-1&& flag ==1))
               return ;
           IHashObject row = Form.grid.GetRowData(rowcount + flag);
           if (row == null)
               return;
           DateTime endtime = row.GetValue<DateTime>("endtime", DateTime.MinValue);
           DateTime starttime = row.GetValue<DateTime>("starttime", DateTime.MinValue);
           // A neighbour missing either date is left alone, because its length could not be
           // recomputed.
           if (string.IsNullOrEmpty(row.GetValue<string>("endtime")) || string.IsNullOrEmpty(row.GetValue<string>("starttime")))
               return;         
           if (flag == 1)
               starttime = SorEtime.AddDays(flag);
           else
               endtime = SorEtime.AddDays(flag);
           int oldowndays = 0;                
           oldowndays = Convert.ToInt32((endtime - starttime).Days);
           // If the shift would make the neighbour end before it starts, the neighbour keeps its
           // old dates.
           if (oldowndays < 0)
               return;
           row["starttime"] = starttime;
           row["days"] = oldowndays + 1;
           row["endtime"] = endtime;                               
           Form.grid.ModifyRowData(rowcount + flag, row,true); 
       }
        /// <summary>
        /// When the period name is cleared on a row that also has no dates, the whole row is
        /// cleared from the grid.
        /// </summary>
        public void doChangeName(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            if (!string.IsNullOrEmpty(row.GetValue<string>("periodtime")))
                return;
            if (string.IsNullOrEmpty(row.GetValue<string>("starttime")) && string.IsNullOrEmpty(row.GetValue<string>("endtime")))
                Form.grid.ClearSelectedRowData();

        }
        public PlanTimeEditAction(PlanTimeEditForm form) : base(form) { }
        public PlanTimeEditAction() { }
        protected override PlanTimeEditForm CreateForm()
        {
            return GamlReader.LoadForm<PlanTimeEditForm>("SalePlan/PlanTimeEdit.gaml");
        }
        /// <summary>
        /// Binds the period rows returned by gettimeplan directly to the grid.
        /// </summary>
        private void hxm(IList datelist)
        {
            Form.grid.DataSource = datelist;
        }
    }
}
