/*
 * Drives the schedule entry dialog for both new and existing entries. Initialize reads calid and
 * createdate from PageParams. InitForm then either fills defaults (calid 0) or fetches the stored
 * entry through GetScheduleDetails and splits its warning offset into a count and a unit. doSave
 * validates the fields, turns that count and unit back into an absolute warndate before the start
 * time, and sends the record through ModifySchedule with cmode A or M. When the server answers,
 * the save button closes the dialog, while the other button clears calid and reinitialises the
 * form for another new entry.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Crm.Proxy;
using Carpa.Collections;
using CarpaClient;
using Carpa.Net;
using CarpaServer.Crm;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

namespace CarpaClient.Crm
{
    public class CrmScheduleInputAction : PageAction<CrmScheduleInputForm, CrmScheduleInputServiceProxy>
    {
        public CrmScheduleInputAction(CrmScheduleInputForm form)
            : base(form)
        {

        }

        public CrmScheduleInputAction() { }

        protected override CrmScheduleInputForm CreateForm()
        {
            return GamlReader.LoadForm<CrmScheduleInputForm>("Crm/CrmScheduleInput.gaml");
        }

        /// <summary>
        /// 页面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // A missing calid reads as 0, which InitForm treats as a new entry; a missing
            // createdate leaves strDate empty, so today's date is used.
            calid = PageParams.GetValue<int>("calid", 0);

            strDate = PageParams.GetValue<string>("createdate", string.Empty);

            InitForm();
        }

        /// <summary>
        /// 初始化form界面
        /// </summary>
        private void InitForm()
        {
            //新增
            if (calid == 0)
            {
                if (CustomString.Empty(strDate))
                {
                    Form.createdate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                }
                else
                {
                    // When a date was passed, the typed DateTime value of createdate is formatted,
                    // not the strDate text.
                    Form.createdate.Text = PageParams.GetValue<DateTime>("createdate").ToString("yyyy-MM-dd");
                }

                // New entries default to midnight, the current user's name, and a warning of 30
                // with unit index 0, which doSave reads as minutes.
                Form.StartTime.Text = "00:00:00";
                Form.fullname.Text = UserInfo.UserName;
                Form.subject.Text = "";
                Form.caltext.Text = "";
                Form.warnunit.SelectedIndex = 0;
                Form.warntime.Text = "30";
                SetWeek();
            }
            else
            {
                //修改
                IHashObject param = new HashObject();
                param["calid"] = calid;
                // The details arrive in a callback; a null result leaves every field as loaded.
                this.Service.GetScheduleDetails(param, (IHashObject result) =>
                {
                    if (result != null)
                    {
                        DateTime cdate = result.GetValue<DateTime>("createdate");
                        DateTime wdate = cdate;
                        if (!CustomString.Empty(result.GetValue<string>("warndate", string.Empty))) wdate = result.GetValue<DateTime>("warndate");
                        // The offset is start minus warning time, expressed in the largest whole
                        // unit. For example, 90 minutes gives unit 0 with 90. 120 minutes gives 2
                        // hours, so unit 1 with 2. 2880 minutes gives 48 hours, and 48 % 24 = 0,
                        // so unit 2 with 2 days. With no warndate the offset is 0 and ends in unit
                        // 2 with "0".
                        TimeSpan ts = cdate - wdate;
                        int mins = Convert.ToInt32(ts.TotalMinutes);
                        if (mins % 60 > 0)
                        {
                            Form.warnunit.SelectedIndex = 0;
                            Form.warntime.Text = mins.ToString();
                        }
                        else
                        {
                            int hours = mins / 60;
                            if (hours % 24 > 0)
                            {
                                Form.warnunit.SelectedIndex = 1;
                                Form.warntime.Text = hours.ToString();
                            }
                            else
                            {
                                int days = hours / 24;
                                Form.warnunit.SelectedIndex = 2;
                                Form.warntime.Text = days.ToString();
                            }
                        }

                        Form.createdate.Text = cdate.ToString("yyyy-MM-dd");
                        Form.StartTime.Text = cdate.ToLongTimeString();
                        Form.fullname.Text = result.GetValue<string>("fullname");
                        Form.subject.Text = result.GetValue<string>("subject");
                        Form.caltext.Text = result.GetValue<string>("caltext");

                        // Editing an existing entry hides the continue button, and SetWeek runs
                        // last because it reads the createdate just filled.
                        Form.BtnContinue.IsVisible = false;

                        SetWeek();
                    }
                }); 
            }
        }

        /// <summary>
        /// 设置是否只读
        /// </summary>
        /// <param name="isReadOnly"></param>
        public void SetReadOnly(bool isReadOnly = false)
        {
            // fullname and week are left as they are; a read-only form also hides both the
            // continue and the save button.
            Form.createdate.IsReadOnly = isReadOnly;
            Form.StartTime.IsReadOnly = isReadOnly;
            Form.subject.IsReadOnly = isReadOnly;
            Form.caltext.IsReadOnly = isReadOnly;
            Form.warnunit.IsReadOnly = isReadOnly;
            Form.warntime.IsReadOnly = isReadOnly;
            Form.BtnContinue.IsVisible = !isReadOnly;
            Form.BtnSave.IsVisible = !isReadOnly;
        }


        /// <summary>
        /// 设置对应的星期
        /// </summary>
        private void SetWeek()
        {
            // The label follows createdate, and every DayOfWeek value has a case, so wstr is set
            // for any parsed date.
            DateTime date = Convert.ToDateTime(Form.createdate.Value);
            String wstr = "";

            switch (date.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    wstr = "星期天";
                    break;
                case DayOfWeek.Monday:
                    wstr = "星期一";
                    break;
                case DayOfWeek.Tuesday:
                    wstr = "星期二";
                    break;
                case DayOfWeek.Wednesday:
                    wstr = "星期三";
                    break;
                case DayOfWeek.Thursday:
                    wstr = "星期四";
                    break;
                case DayOfWeek.Friday:
                    wstr = "星期五";
                    break;
                case DayOfWeek.Saturday:
                    wstr = "星期六";
                    break;
            }

            Form.week.Text = wstr;
        }

        /// <summary>
        /// 时间日历改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChangeDate(object sender, EventArgs e)
        {
            // The label comes from Form.createdate.Value through Getstring's 0–6 numbering, not
            // from the sender's value; an empty sender text leaves the label unchanged.
            DateTime date = Convert.ToDateTime(((DateEdit)sender).Value);
            if (((DateEdit)sender).Text == "")
                return;
            Form.week.Text = Getstring((int)((DateTime)Form.createdate.Value).DayOfWeek);
        }

        /// <summary>
        /// 确认保存事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSave(object sender, EventArgs e)
        {
            // The clicked button's Tag decides the follow-up after saving: "BtnSave" closes the
            // dialog, and any other tag starts a fresh entry.
            string butName = ((Button)sender).Tag.ToString();

            // The checks run in order and stop at the first failure, focusing that field: warning
            // time text "0", empty createdate, empty subject, then content over 2000 characters.
            IHashObject data = Form.SaveData();

            //判断是否有输入正确提前提醒时间
            if (Form.warntime.Text == "0")
            {
                GraspMessageBox.Show("提前提醒时间不能为零！");
                Form.warntime.Focus(true);
                return;
            }
            if (string.IsNullOrEmpty(data.GetValue<string>("createdate")))
            {
                GraspMessageBox.Show("【创建日期】为空，或者不是合法日期格式，请重新输入！");
                Form.createdate.Focus(true);
                return;
            }
            if (string.IsNullOrEmpty(data.GetValue<string>("subject")))
            {
                GraspMessageBox.Show("【主题】不能为空，请正确输入！");
                Form.subject.Focus(true);
                return;
            }
            if (data.GetValue<string>("caltext").Length > 2000)
            {
                GraspMessageBox.Show("【内容】字数超过最大允许数（2000字）！");
                Form.caltext.Focus(true);
                return;
            }

            // An empty start time counts as midnight; the date text and time are joined and parsed
            // as one DateTime.
            string st = CustomString.Empty(Form.StartTime.Text) ? "00:00:00" : Form.StartTime.Text;
            DateTime date = Convert.ToDateTime(Form.createdate.Text + " " + st);

            // The warning count is subtracted in the chosen unit. With a start of 09:00:00, 30
            // with unit 0 gives 08:30:00, 2 with unit 1 gives 07:00:00, and 1 with unit 2 gives
            // 09:00:00 the day before. Non-numeric warntime text makes Convert.ToInt32 throw.
            if (Form.warnunit.SelectedIndex == 0)
            {
                int mins = Convert.ToInt32(Form.warntime.Text);
                data["warndate"] = date.AddMinutes(-mins);
            }
            else if (Form.warnunit.SelectedIndex == 1)
            {
                int hours = Convert.ToInt32(Form.warntime.Text);
                data["warndate"] = date.AddHours(-hours);
            }
            else if (Form.warnunit.SelectedIndex == 2)
            {
                int days = Convert.ToInt32(Form.warntime.Text);
                data["warndate"] = date.AddDays(-days);
            }

            // calid 0 sends cmode A without an id; otherwise cmode M carries the calid being
            // edited.
            if (calid == 0)
            {
                data["cmode"] = "A";
            }
            else
            {
                data["cmode"] = "M";
                data["calid"] = calid;
            }

            data["createid"] = UserInfo.UserID;
            // createdate is overwritten with the joined date and start time, replacing the value
            // SaveData returned.
            data["createdate"] = date.ToString("yyyy-MM-dd HH:mm:ss");

            this.Service.ModifySchedule(data, (int result) =>
            {
                if (butName.Equals("BtnSave"))
                {
                    Form.DoOk();
                }
                else
                {
                    // Clearing calid before InitForm reloads the form as a new entry, so the next
                    // save sends cmode A even after an edit.
                    calid = 0;
                    InitForm();
                    Form.subject.Focus(true);
                }
            });
        }

        /// <summary>
        /// Maps 0–6 in DayOfWeek order (0 is Sunday) to the same labels SetWeek uses; any other
        /// number returns an empty string.
        /// </summary>
        public string Getstring(int num)
        {
            string s = "";
            switch (num)
            {
                case 0: s = "星期天";
                    break;
                case 1: s = "星期一";
                    break;
                case 2: s = "星期二";
                    break;
                case 3: s = "星期三";
                    break;
                case 4: s = "星期四";
                    break;
                case 5: s = "星期五";
                    break;
                case 6: s = "星期六";
                    break;
            }
            return s;
        }

        /// <summary>
        /// Holds the createdate page parameter as text, used by InitForm only to decide whether a
        /// date was passed.
        /// </summary>
        private String strDate = "";

        /// <summary>
        /// Zero means a new entry; doSave sets it back to zero after a continue-save.
        /// </summary>
        private int calid;//日程安排ID
    }
}
