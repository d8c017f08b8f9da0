/*
 * Edits the attendance rule for a branch. Initialize takes the weekday mask from the bill in
 * ServerContext into workday. Each weekday checkbox rewrites one character of that mask. Changing
 * the branch reloads both the form and the mask from Service.GetNewSourse. doConfirm validates the
 * times, attaches the mask and saves through the service.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Collections;
using CarpaServer.Attendance.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Attendance
{
    public class WorkTimeSetupAction : PageAction<WorkTimeSetupForm, WorkTimeSetupServiceProxy>
    {
        #region 构造函数

        public WorkTimeSetupAction(WorkTimeSetupForm form)
            : base(form)
        { }

        public WorkTimeSetupAction()
        { }
        #endregion

        #region 方法

        protected override WorkTimeSetupForm CreateForm()
        {
            return GamlReader.LoadForm<WorkTimeSetupForm>("Attendance/WorkTimeSetup.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            workday = ((IDictionary<string, object>)ServerContext["bill"])["workday"].ToString();
            Form.Stype.IsVisible = SysData.IfSType;
        }


        /// <summary>
        /// 确定按钮事件
        /// </summary>       
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject obj = Form.SaveData();
            // Start must be strictly earlier than end. The allowed lateness in minutes cannot
            // exceed the shift: 09:00 to 18:00 is 540 minutes, so a latetime of 600 is rejected; a
            // missing latetime counts as 0.
            UIUtils.CheckError(DateTime.Compare(obj.GetValue<DateTime>("starttime"), obj.GetValue<DateTime>("endtime")) >= 0, "上班时间大于等于下班时间，不能保存！");
            UIUtils.CheckError((obj.GetValue<DateTime>("endtime") - obj.GetValue<DateTime>("starttime")).TotalMinutes < obj.GetValue<int>("latetime",0), "迟到时间不能晚于下班时间!");
            obj["workday"] = workday;
            obj["workday"] = workday;          

            Service.SaveData(obj, delegate
            {
                MessageBox.Show("考勤规则设置成功！");
            });
        }

        private string workday = "";

        public void doCheckValueChange(object sender, EventArgs e)
        {
            var v = sender as CheckBox;
            if (v == null) return;
            string b = (sender as CheckBox).IsChecked ? "1":"0";
            string strKey = v.DataField;
            // Positions in workday follow arry, with Sunday at 0 through Saturday at 6. A
            // DataField not in the list leaves no at 0. For example, unchecking mon on 0111110
            // gives 0011110.
            int no = 0;
            string[] arry = { "sun", "mon", "tue", "wed", "thu", "fri", "sat" };
            for (int i = 0; i < arry.Length; i++)
            {
                if (arry[i] == strKey)
                {
                    no = i;
                    break;    
                }
            }

            // Replaces only the character at position no and keeps the rest of the mask.
            workday = workday.Substring(0, no) + b + workday.Substring(no+1);
        }

        //分支机构变化后，重新载入对应的考勤规则
        public void DoStypeidchange(object sender, EventArgs e)
        {
            string stypeid = ((Galbenia.Windows.Controls.EditControl)Form.Stype).Value.ToString();
            // An empty branch value leaves the current rule and mask untouched.
            if (stypeid == "") return;
            IHashObject obj = Service.GetNewSourse(stypeid);
            workday = ((IDictionary<string, object>)obj)["workday"].ToString();
            Form.DataSource = obj;
        }

        #endregion
    }

}
