/*
 * Drives a dialog that moves a date forward for an entry described by PageParams. The user either
 * adds days to the login date (Delay) or picks a target date (DelayTo), and CheckChage enables
 * only the input that matches the checked option. DoOK computes the new date with GetOutdate and
 * rejects dates before the login date. It then asks for confirmation and rejects dates before
 * stmpdate. Finally it sends a mode 2 request to AccountCQARAPServiceProxy.ModifyUnWarnList. The
 * dialog closes through Form.DoOk whether the server result is zero or not.
 */
using CarpaServer.Report.ReportPage.Proxy;
using CarpaClient;
using Galbenia.Windows.Controls;
using SelneFen;
using CarpaServer.Report.Proxy;
using Carpa.Net;
using Carpa.Collections;
using SelneFen.Common;
using Galbenia.Windows.Common;
using SelneFen.Common;
using CarpaClient.Report.ReportPage;


namespace SelneFen.Report.ReportPage
{
    public class ACcountCQARAPYQSetAction : PageAction<ACcountCQARAPYQSetForm, ACcountCQARAPYQSetServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Starts in days mode with 0 days, so confirming straight away yields the login date
            // itself. ToDate is prefilled but stays disabled until DelayTo is checked.
            Form.Delay.IsChecked = true;
            Form.Days.Value = 0;
            Form.ToDate.Text = UserInfo.LoginDate;
            Form.ToDate.IsEnabled = false;
            Form.Delay.Click += CheckChage;
            Form.DelayTo.Click += CheckChage;
        }

        internal void DoOK(object sender, System.EventArgs e)
        {
            System.DateTime outDate = System.DateTime.Parse(GetOutdate(UserInfo.LoginDate));
            // An equal date passes, and only a date strictly earlier than the login date is
            // rejected. This check happens before any confirmation is shown.
            UIUtils.CheckError(outDate < System.DateTime.Parse(UserInfo.LoginDate), "延迟的日期不能比当前日期小！");
            GraspMessageBox.Confirm("当前操作将影响选择的条目，您确信要继续吗？", (onOk) =>
            {
                if (onOk)
                {
                    // This check runs only after the user confirms. The message includes the
                    // number parameter so the user sees which bill failed.
                    UIUtils.CheckError(outDate < PageParams.GetValue<System.DateTime>("stmpdate"), "(" + PageParams.GetValue<string>("number") + ")单据的延迟日期不能比期限日期小!");
                    HashObject param = new HashObject();
                    param["method"] = PageParams.GetValue<int>("method");
                    param["id"] = PageParams.GetValue<string>("id");
                    // A flag of 0 maps to type 4, and any other flag maps to type 3.
                    param["type"] = PageParams.GetValue<int>("flag") == 0 ? 4 : 3;
                    param["typeid"] = PageParams.GetValue<string>("typeid");
                    param["mode"] = 2;
                    param["todate"] = outDate.ToString("yyyy-MM-dd");
                    // Written before the server call, so PageParams holds the new date even when
                    // the server reports an error.
                    PageParams["date"] = param["todate"];
                    AccountCQARAPServiceProxy proxy = new AccountCQARAPServiceProxy();
                    proxy.ModifyUnWarnList(param, (result) =>
                    {
                        // A non-zero result shows a database error message, and the dialog still
                        // closes once that message is dismissed.
                        if (result != 0)
                        {
                            GraspMessageBox.Show("数据库操作错误", () =>
                            {
                                Form.DoOk();
                            });
                        }
                        else
                        {
                            Form.DoOk();
                        }
                    });
                }
            });
        }

        /// <summary>
        /// 获取过期的日期
        /// </summary>
        public string GetOutdate(string inDate)
        {
            System.DateTime loginDate = new System.DateTime();
            if (!System.DateTime.TryParse(inDate, out loginDate))
            {
                return "";
            }
            else
            {
                if (Form.Delay.IsChecked)
                {
                    // With Days at 3, the result is three days after inDate. With DelayTo checked,
                    // inDate only has to parse, and the picker's date is used instead.
                    loginDate = loginDate.AddDays(int.Parse(Form.Days.Value.ToString()));
                }
                else
                {
                    loginDate = Form.ToDate.Date.Value;
                }
            }
            // Returns the date at midnight in the current culture's default text format, which
            // DoOK parses back with DateTime.Parse.
            return loginDate.Date.ToString();
        }

        /// <summary>
        /// 控制窗体显示
        /// </summary>
        public void CheckChage(object sender, System.EventArgs e)
        {
            Form.Days.IsEnabled = this.Form.Delay.IsChecked;
            Form.ToDate.IsEnabled = this.Form.DelayTo.IsChecked;
        }

        public ACcountCQARAPYQSetAction(ACcountCQARAPYQSetForm form)
            : base(form)
        { }

        public ACcountCQARAPYQSetAction()
            : base()
        { }

        protected override ACcountCQARAPYQSetForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ACcountCQARAPYQSetForm>("Report/ReportPage/ACcountCQARAPYQSet.gaml");
        }
    }
}
