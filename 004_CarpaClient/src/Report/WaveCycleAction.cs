/*
 * Runs the wave cycle dialog. After base initialization it restores the last saved choices from
 * SysData, using one key set when the page mode is "i" and a separate suffixed set otherwise.
 * DoConfirm copies the current choices into the shared obj, saves them back under the same mode's
 * keys, then calls DoOk. DoChange resets the controls to today's values and sets control
 * visibility for the selected wave type. DoAltC closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Common;
using CarpaClient;

namespace CarpaClient.Report
{
	public class WaveCycleAction:PageAction<WaveCycleForm, WaveCycleServiceProxy>
	{
        /// <summary>
        /// 采购Mode = "i"   
        /// </summary>
        public bool IsBuy
        {
            // Any mode value other than "i" selects the sales keys throughout.
            get { return PageParams.GetValue<string>("mode") == "i"; }
        }
        /// <summary>
        /// obj is reused and never cleared. A type 0 confirm writes type, begindate, cycletype and
        /// cyclenum, and the other types write type, datey and datem, so keys from an earlier
        /// confirm of another type stay in it.
        /// </summary>
        public IHashObject obj = new HashObject();
		
		public WaveCycleAction(WaveCycleForm form):base(form)
		{
		}

		public WaveCycleAction()
		{
		}
		
		protected override WaveCycleForm CreateForm()
		{
			return GamlReader.LoadForm<WaveCycleForm >("Report/WaveCycle.gaml");
		}
		
		public override void Initialize()
		{
			base.Initialize();
            // FormLoad runs after base.Initialize and reads and writes Form's controls.
            this.FormLoad();
		}

        internal void DoConfirm(object sender, EventArgs e)
        {
            // Index 0 uses a start date plus cycle type and count. Every other index uses year and
            // month instead.
            if (Form.WaveType.SelectedIndex == 0)
            {
                obj["type"] = 0;
                obj["begindate"] = Form.BeginDate.Text;
                obj["cycletype"] = Form.CycleType.SelectedIndex;
                obj["cyclenum"] = Form.CycleNo.Text;
                // The date check comes after the obj writes but before the SysData saves.
                UIUtils.CheckError(!Form.BeginDate.Date.HasValue, "请输入开始日期！");
                if (IsBuy)
                {
                    //记录采购默认选项
                    SysData.SetSysData("wave_type", "0");
                    SysData.SetSysData("begindate", Form.BeginDate.Text);
                    // The cycle type is saved as its index string, and FormLoad turns it back into
                    // an index with Convert.ToInt32.
                    SysData.SetSysData("ZQ_type", Form.CycleType.SelectedIndex.ToString());
                    SysData.SetSysData("ZQ_Qty", Form.CycleNo.Text);
                }
                else
                {
                    //记录销售默认选项
                    SysData.SetSysData("wave_type_s", "0");
                    SysData.SetSysData("begindate_s", Form.BeginDate.Text);
                    SysData.SetSysData("ZQ_type_s", Form.CycleType.SelectedIndex.ToString());
                    SysData.SetSysData("ZQ_Qty_s", Form.CycleNo.Text);
                }
            }
            else
            {
                // For these types, the stored type is the selected index itself, which FormLoad
                // handles as 1 to 4.
                obj["type"] = Form.WaveType.SelectedIndex;
                obj["datey"] = Form.ChooseYear.Text;
                obj["datem"] = Form.ChooseMonth.Text;
                if (IsBuy)
                {
                    //记录采购默认选项
                    SysData.SetSysData("wave_type", Form.WaveType.SelectedIndex.ToString());
                    SysData.SetSysData("time_y", Form.ChooseYear.Text);
                    SysData.SetSysData("time_m", Form.ChooseMonth.Text);
                }
                else
                {
                    //记录销售默认选项
                    SysData.SetSysData("wave_type_s", Form.WaveType.SelectedIndex.ToString());
                    SysData.SetSysData("time_y_s", Form.ChooseYear.Text);
                    SysData.SetSysData("time_m_s", Form.ChooseMonth.Text);
                }
            }
            // DoOk is called only after both obj and SysData have been updated.
            Form.DoOk();
        }
        /// <summary>
        /// 初始化页面控件
        /// </summary>
        void FormLoad()
        {
            Form.WaveType.SelectedIndex = IsBuy ? Convert.ToInt32(SysData.WaveType) : Convert.ToInt32(SysData.WaveTypes);
            IList<string> listYear = new List<string>();
            // The year list runs from 1990 to 2030 inclusive, giving 41 entries.
            for (int i = 1990; i <= 2030; i++)
            {
                listYear.Add(i.ToString());
            }
            Form.ChooseYear.DataSource = listYear;
            IList<string> listMonth = new List<string>();
            for (int i = 1; i <= 12; i++)
            {
                // Pads the month to two digits, for example 3 becomes "03" and 12 stays "12".
                listMonth.Add((i.ToString().Length == 2 ? i.ToString() : "0" + i.ToString()));
            }
            Form.ChooseMonth.DataSource = listMonth;

            // Type 0 hides ChooseTime and restores the date and cycle fields. Types 1 and 2 hide
            // the month controls and restore only the year. Types 3 and 4 restore both year and
            // month.
            switch (Form.WaveType.SelectedIndex)
            {
                case 0:
                    Form.ChooseTime.IsVisible = false;
                    Form.BeginDate.Text = IsBuy ? SysData.BeginDate : SysData.BeginDates;
                    Form.CycleType.SelectedIndex = IsBuy ? Convert.ToInt32(SysData.ZqType) : Convert.ToInt32(SysData.ZqTypes);
                    Form.CycleNo.Text = IsBuy ? SysData.ZqQty : SysData.ZqQtys;
                    break;
                case 1:
                case 2:
                    Form.Myself.IsVisible = false;
                    Form.ChooseMonth.IsVisible = false;
                    Form.Month.IsVisible = false;
                    Form.ChooseYear.Text = IsBuy ? SysData.TimeY : SysData.TimeYs;
                    break;
                case 3:
                case 4:
                    Form.Myself.IsVisible = false;
                    Form.ChooseYear.Text = IsBuy ? SysData.TimeY : SysData.TimeYs;
                    string monthStr = IsBuy ? SysData.TimeM : SysData.TimeMs;
                    //SelectedIndex比月份小1
                    Form.ChooseMonth.SelectedIndex = int.Parse(monthStr) - 1;
                    break;
            }
        }
        /// <summary>
        /// 还原初始值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoChange(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            // The reset defaults are today's date and year, cycle type 0, and a cycle count of 7.
            Form.BeginDate.Text = now.Date.ToString();
            Form.ChooseYear.Text = now.Year.ToString();
            // The month is padded the same way as the list entries, so 5 becomes "05".
            Form.ChooseMonth.Text = now.Month.ToString().Length == 1 ? "0" + now.Month.ToString() : now.Month.ToString();
            Form.CycleType.SelectedIndex = 0;
            Form.CycleNo.Text = "7";

            // Unlike FormLoad, every case sets controls both shown and hidden, so the dialog stays
            // consistent when the type changes repeatedly.
            switch (Form.WaveType.SelectedIndex)
            {
                case 0:
                    Form.ChooseTime.IsVisible = false;
                    //还原原始值
                    Form.Myself.IsVisible = true;
                    Form.ChooseMonth.IsVisible = true;
                    Form.Month.IsVisible = true;
                    break;
                case 1:
                case 2:
                    Form.ChooseTime.IsVisible = true;
                    Form.Myself.IsVisible = false;
                    Form.ChooseMonth.IsVisible = false;
                    Form.Month.IsVisible = false;
                    break;
                case 3:
                case 4:      
                    Form.ChooseTime.IsVisible = true;
                    Form.ChooseMonth.IsVisible = true;
                    Form.Month.IsVisible = true;
                    Form.Myself.IsVisible = false;
                    break;
            }
        }

        internal void DoAltC(object sender, EventArgs e)
        {
            // Closes without going through DoConfirm, so neither obj nor SysData changes.
            Form.Close();
        }
	}
}
