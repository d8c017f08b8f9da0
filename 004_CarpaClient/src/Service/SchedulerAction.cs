/*
 * Adds or edits one schedule entry. Initialize locks the time, OK and recipient controls when
 * ServerContext has a ParId and its EtypeId is not the current user. doOk sends the form data to
 * doOk when PageParams has no SchedulerId, or to doUpdate when it has one. Each call reacts to the
 * server's reply string. doSeleClick fills the recipient field from an employee selector.
 * doDateChange shows the weekday of the chosen date.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Resources;
using Galbenia.Windows.Controls.Primitives;
using CarpaServer;
using System.Data;
using Carpa;
using CarpaClient.Selector;
using CarpaClient.Service;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    public class SchedulerAction : PageAction<SchedulerForm, SchedulerServiceProxy>
    {
        public SchedulerAction(SchedulerForm form)
            : base(form)
        {
        }

        public SchedulerAction()
        {
        }

        protected override SchedulerForm CreateForm()
        {
            return GamlReader.LoadForm<SchedulerForm>("Service/Scheduler.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Both ServerContext entries are read with ToString, so each must be present and
            // non-null. EtypeId is compared to AppUtils.UserID as an exact string match.
            if (!string.IsNullOrEmpty(base.ServerContext["ParId"].ToString()) && !base.ServerContext["EtypeId"].ToString().Equals(AppUtils.UserID))
            {
                base.Form.scheduletime.IsEnabled = false;
                base.Form.doOk.IsEnabled = false;
                base.Form.toEtype.IsEnabled = false;
            }
        }
        internal void doOk(object sender, EventArgs e)
        {
            // The absence of SchedulerId in PageParams is what separates a new entry from an edit
            // of an existing one.
            if (base.PageParams.GetValue<string>("SchedulerId") == null)
            {
                IHashObject scheduler_data = base.Form.SaveData();
                // A null result from SaveData ends the handler without contacting the server.
                if (scheduler_data == null)
                    return;
                
                base.Service.doOk(scheduler_data, delegate(string res)
                {
                    // The reply is compared with three fixed strings. A reply matching none of
                    // them shows nothing. "repeat" means the subject duplicates another one on the
                    // same day, so focus goes back to the title.
                    if (res.Equals("repeat"))
                    {
                        base.Form.title.Focus();
                        Galbenia.Windows.Common.MessageBox.Show("添加的日程主题与当天其他主题重复");
                    }
                    if (res.Equals("success"))
                    {
                        // DoOk is called on the form before the success message is shown.
                        base.Form.DoOk();
                        Galbenia.Windows.Common.MessageBox.Show("日程添加成功");
                    }
                    if (res.Equals("failed"))
                    {
                        Galbenia.Windows.Common.MessageBox.Show("日程添加失败");
                    }
                });
            }
            else {
                IHashObject scheduler_data = base.Form.SaveData();
                if (scheduler_data == null)
                    return;
                
                // The update branch mirrors the add branch and handles the same three reply
                // strings, with edit-specific messages.
                base.Service.doUpdate(scheduler_data, delegate(string result)
                {
                    if (result.Equals("repeat"))
                    {
                        base.Form.title.Focus();
                        Galbenia.Windows.Common.MessageBox.Show("修改的日程主题与当天其他主题重复");
                    }
                    if (result.Equals("success"))
                    {
                        base.Form.DoOk();
                        Galbenia.Windows.Common.MessageBox.Show("日程修改成功");
                    }
                    if (result.Equals("failed"))
                    {
                        Galbenia.Windows.Common.MessageBox.Show("日程修改失败");
                    }
                });
            }
        }

        internal void doSeleClick(object sender, EventArgs e)
        {
            string docCode = "E";
            string docLevelCode = "1";
            string classId = "";
            bool ifSingle = true;
            bool ifMlSelectorBox = true;
            string ctypeId = AppUtils.branchid;
            // The filter leaves out the current user and keeps only employees in loginuser with
            // ispos = 0 and [stop] = 0. The {0} placeholder is filled from AppUtils.UserID below.
            string strWhere = " and ETypeId !='{0}' and EtypeId in (select EtypeId from loginuser where ispos=0 and [stop] = 0)";
            bool checkState = true;
            string userId = AppUtils.UserID;
            strWhere = string.Format(strWhere, AppUtils.UserID);
            string etypeText = "";
            string etypeField = "";
            // The selector arguments are passed by position after the callback, in single-select
            // mode, with the branch id as ctypeId.
            SelectorUtils.NoControlCallSelector(delegate(object sender1, EventArgs e1, IHashObject selecteddata)
            {
                // The form changes only when the selector reports at least one returned record.
                if (null != selecteddata && selecteddata.GetValue<int>("returndatacount") > 0)
                {
                    foreach (IHashObject ihashdata in selecteddata.GetValue<IList>("returndata"))
                    {
                        // Each pick appends its name and id followed by ";". A single pick of id
                        // E1 gives "E1;", so the stored value always ends with a separator.
                        etypeText += ihashdata.GetValue<string>("efullname") + ";";
                        etypeField += ihashdata.GetValue<string>("etypeid") + ";";
                    }
                    base.Form.toEtype.Value = etypeField;
                    base.Form.toEtype.Text = etypeText;
                }
            }, docCode, docLevelCode, classId, ifSingle, ifMlSelectorBox, ctypeId, strWhere, checkState, userId);

        }
        internal void doDateChange(object sender, EventArgs e)
        {
            // Empty date text leaves the weekday label as it was.
            if (string.IsNullOrEmpty(this.Form.scheduletime.Text))
                return;
            // The date text is parsed with DateTime.Parse, which throws on text it cannot read.
            // DayOfWeek's English enum name is lowercased and mapped to Chinese, so a Monday gives
            // "monday" and then "星期一", and a Sunday gives "星期天".
            string week = System.DateTime.Parse(this.Form.scheduletime.Text).DayOfWeek.ToString().ToLower();
            if (week.Equals("monday")) week = "星期一";
            if (week.Equals("tuesday")) week = "星期二";
            if (week.Equals("wednesday")) week = "星期三";
            if (week.Equals("thursday")) week = "星期四";
            if (week.Equals("friday")) week = "星期五";
            if (week.Equals("saturday")) week = "星期六";
            if (week.Equals("sunday")) week = "星期天";
            this.Form.weekDay.Text = week;
        }
    }
}
