/*
 * Edits a schedule entry and can send it as an instant message to chosen operators. Initialize and
 * doChangeDate turn the creation date into a weekday label. doSelected fills the shared users list
 * from the operator selector, and doSave validates the input, then adds or modifies the entry
 * depending on the flag field before optionally messaging those users. doSaveAndContinue always
 * adds, then clears the form for another entry, collects each saved summary in schedulerlist and
 * sets needRefresh. doClose reads needRefresh to close with Ok or Cancel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.Crm.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using CarpaClient.IM;
using CommonAttribute;

namespace CarpaClient.Crm
{
    [ExtendMapAttribute]
    public class ScheduleAction : PageAction<ScheduleForm, ScheduleServiceProxy>
    {
        /// <summary>
        /// Operators chosen in doSelected; SendSchedule sends to them after a save, and the list is
        /// cleared on every new selection and after each save-and-continue.
        /// </summary>
        IHashObjectList users = new HashObjectList();

        public ScheduleAction(ScheduleForm form)
            : base(form)
        {
        }
        public ScheduleAction()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            DateTime createdate = Convert.ToDateTime(Form.createDate.Value);
            string week = "";
            // DayOfWeek runs from 0 for Sunday to 6 for Saturday, so the default branch is not
            // reached by a real date; Getstring uses the same mapping.
            switch ((int)createdate.DayOfWeek)
            {
                case 0:

                    week = "星期天";
                    break;
                case 1:
                    week = "星期一";
                    break;
                case 2:
                    week = "星期二";
                    break;
                case 3:
                    week = "星期三";
                    break;
                case 4:
                    week = "星期四";
                    break;
                case 5:
                    week = "星期五";
                    break;
                case 6:
                    week = "星期六";
                    break;
                default:

                    break;
            }
            Form.week.Text = week;
            // schedulerlist must stay a HashObjectList, because doSaveAndContinue casts it to that
            // type to append saved entries.
            Form.schedulerlist.Value = new HashObjectList();
        }

        public void doInitializeAction(object sender, EventArgs e)
        {
            // The recipient field is prefilled from the IDs and Names values already on the form.
            Form.writeTo.Value = Form.IDs.Value;
            Form.writeTo.Text = Form.Names.Value.ToString();
        }

        public void clickme(object sender, EventArgs e)
        {
        }

        protected override ScheduleForm CreateForm()
        {
            return GamlReader.LoadForm<ScheduleForm>("Crm/Schedule.gaml");
        }


        public void doChangeDate(object sender, EventArgs e)
        {
            DateTime createdate = Convert.ToDateTime(((DateEdit)sender).Value);
            // An empty date text leaves the weekday label unchanged; otherwise, for example, a
            // Wednesday gives DayOfWeek 3 and Getstring returns the Wednesday name.
            if (((DateEdit)sender).Text == "")
            {
                return;

            }
            else
            {
                Form.week.Text = Getstring((int)((DateTime)Form.createDate.Value).DayOfWeek);

            }
        }

        //显示选择的操作员的名称
        public void doSelected(object sender, SelectorSelectedEventArgs e)
        {
            #region Limits
            // Without the online-messaging permission the selection is refused and the recipient
            // field keeps its previous value.
            if (!Limit.LIMIT_ONLINE_INFO)
            {
                MessageBox.Show("您没有在线传讯的权限，无法将日程信息抄送给操作员!");
                return;
            }
            #endregion Limits

            // The chosen operators are read from the selector form's selectedData list.
            IList m_users = (IList)((OperatorSelectorForm)((SelectorEventArgs)e).Form).selectedData.Value;
            if (m_users.Count > 0)
            {
                ((IList)users).Clear();
                string strOperatorName = "";
                string strOperatorId = "";
                for (int i = 0; i < m_users.Count; i++)
                {
                    ((IList)users).Add(m_users[i]);
                    strOperatorName += ((IHashObject)m_users[i])["UserName"].ToString() + ",";
                    strOperatorId += ((IHashObject)m_users[i])["UserID"].ToString() + ",";
                }
                // The trailing comma is removed: two users give "A,B," and then "A,B". This runs
                // only when at least one user was chosen, so each string holds at least one comma.
                strOperatorName = strOperatorName.Substring(0, strOperatorName.Length - 1);
                strOperatorId = strOperatorId.Substring(0, strOperatorId.Length - 1);

                ((SelectorEdit)sender).Value = strOperatorId;
                ((SelectorEdit)sender).Text = strOperatorName;
            }
            else
            {
                ((IList)users).Clear();
                ((SelectorEdit)sender).Value = "";
                ((SelectorEdit)sender).Text = "";
            }
        }

        // 调用传讯功能的方法
        private void SendSchedule(IHashObjectList users,string id)
        {
            #region Limits
            // Sending stops silently when the permission is missing or the messaging helper is
            // null.
            if (!Limit.LIMIT_ONLINE_INFO)
            {
                return;
            }
            #endregion Limits
            if (MainAction.iMNoSockUtils == null)
                return;
            // Every user in the list receives one message carrying the title, content and schedule
            // id.
            MainAction.iMNoSockUtils.SendMultMessage(users, Form.title.Text, Form.content.Text, id,
                "", "",
                MessageTypeNoSocket.ScheduleMessage, 0);

        }

        /// <summary>
        /// 点击保存按钮，保存数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSave(object sender, EventArgs e)
        {
            // The date text is checked before SaveData; the title must not be blank after
            // trimming, and the content may hold at most 2000 characters after trimming.
            UIUtils.CheckError(Form.createDate.Text.ToString() == "", "【创建日期】为空，或者不是合法日期格式，请重新输入");
            IHashObject data = Form.SaveData();
            UIUtils.CheckError(string.IsNullOrEmpty(data["title"].ToString().Trim()), "【主题】不能为空，请正确输入！");
            UIUtils.CheckError(data["content"].ToString().Trim().Length > 2000, "【内容】字数超过最大允许数（2000字）！");

            // obj is a short summary of the saved entry, with the content repeated in the prefixed
            // hint text.
            IHashObject obj = new HashObject();
            obj["scheduletime"] = data["createdate"];
            obj["title"] = data["title"];
            obj["content"] = data["content"];
            obj["hint"] = string.Format("【事件】：{0}", data["content"]);
            // flag true adds a new entry and takes the new id from the server result; false
            // modifies the entry and keeps data["id"].
            if (Convert.ToBoolean(Form.flag.Value))
                Service.AddSchedule(data, delegate(IHashObject result)
                    {
                        if ((bool)result["result"])
                        {
                            obj["SchedulerId"] = result["SchedulerId"];
                            // The summary is placed on the form before DoOk closes it.
                            Form.scheduledata.Value = obj;
                            // Messages go out only when the server context's IMSwitch is true, and
                            // SendSchedule checks the permission again.
                            if (Convert.ToBoolean(ServerContext["IMSwitch"]))
                                SendSchedule(users, obj["SchedulerId"].ToString());
                            MessageBox.Show("日程保存成功", delegate { Form.DoOk(); });
                        }
                        else
                            MessageBox.Show(result["msg"].ToString() == "" ? "日程保存失败" : result["msg"].ToString());
                    });
            else
                Service.ModifySchedule(data, delegate(IHashObject result)
                    {
                        if ((bool)result["result"])
                        {
                            obj["SchedulerId"] = data["id"];
                            Form.scheduledata.Value = obj;
                            if (Convert.ToBoolean(ServerContext["IMSwitch"]))
                                SendSchedule(users, obj["SchedulerId"].ToString());
                            MessageBox.Show("日程保存成功", delegate { Form.DoOk(); });
                        }
                        else
                            MessageBox.Show(result["msg"].ToString() == "" ? "日程保存失败" : result["msg"].ToString());
                    });
          
            
           
        }
        public void doClose(object sender, EventArgs e)
        {
            // needRefresh is set to 1 only by doSaveAndContinue, so closing after any such save
            // ends with Ok; otherwise with Cancel.
            if (Form.needRefresh.Value.ToString() == "1")
            {
                Form.DoOk();
            }
            else
            {
                Form.DoCancel();
            }
        }

        public void doReturn(object sender, EventArgs e)
        {
            // With a parent form that form is reloaded with the management page; otherwise the
            // management page is opened on its own; either way this form then closes.
            if (Form.ParentForm != null)
            {
                Form.ParentForm.Refresh("~/Crm/ScheduleManagement.xaml", new HashObject());
            }
            else
            {
                PageManager.ShowPage("~/Crm/ScheduleManagementNew.xaml");
            }
            Form.Close();
        }

        public void doSaveAndContinue(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.createDate.Text.ToString() == "", "【创建日期】为空，或者不是合法日期格式，请重新输入");
            IHashObject obj = Form.SaveData();
            // CheckAlert returns true after showing its message, and each return leaves without
            // saving.
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(obj["title"].ToString().Trim()), "【主题】不能为空，请正确输入！")) return;
            if (UIUtils.CheckAlert(obj["createdate"].ToString()=="", "【创建日期】为空，或者不是合法日期格式，请重新输入")) return;
            if (UIUtils.CheckAlert(obj["content"].ToString().Trim().Length > 2000, "【内容】字数超过最大允许数（2000字）！")) return;

            IHashObject o = new HashObject();
            o["scheduletime"] = obj["createdate"];
            o["title"] = obj["title"];
            o["content"] = obj["content"];
            o["hint"] = string.Format("【事件】：{0}", obj["content"]);

            Service.AddSchedule(obj, delegate(IHashObject result)
            {
                if ((bool)result["result"])
                {
                    // The follow-up runs only after the success box is closed: send the messages,
                    // clear the fields and users, set needRefresh, append the summary to
                    // schedulerlist and move focus to the title.
                    MessageBox.Show("日程保存成功", delegate
                    {
                        o["SchedulerId"] = result["SchedulerId"];
                        if(Convert.ToBoolean(ServerContext["IMSwitch"]))
                            SendSchedule(users, o["SchedulerId"].ToString());
                        Form.title.Text = "";
                        Form.content.Text = "";
                        Form.writeTo.Text = "";
                        Form.writeTo.Value = "";
                        ((IList)users).Clear();
                        Form.needRefresh.Value = 1;
                        ((HashObjectList)Form.schedulerlist.Value).Add(o);
                        Form.ActiveControl = "title";
                    });
                }
                else
                    MessageBox.Show("日程保存失败");
            });
        }

        /// <summary>
        /// Maps 0 to 6 to the weekday names starting with Sunday; any other number returns an empty
        /// string.
        /// </summary>
        public string Getstring(int num)
        {
            string s ="";
            switch (num)
            {
                        case 0:
                            s = "星期天";
                            break;
                        case 1:
                            s = "星期一";
                            break;
                        case 2:
                            s = "星期二";
                            break;
                        case 3:
                            s = "星期三";
                            break;
                        case 4:
                            s = "星期四";
                            break;
                        case 5:
                            s = "星期五";
                            break;
                        case 6:
                            s = "星期六";
                            break;
                    }
            return s;
        }
    }

}
