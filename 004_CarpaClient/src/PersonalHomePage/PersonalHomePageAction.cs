/*
 * Sets up the personal home page: shows or hides the pending-document panels by admin status and
 * permissions, sizes the layout from the host area, and turns on alarm lights reported by the
 * service. Label clicks refresh the form's r control with a date range that covers whole weeks
 * around the current month, and the "open next time" checkbox is saved to the server as 1 or 0.
 */
namespace CarpaClient.PersonalHomePage {
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using System;
    using System.Collections;
    using System.Windows;
    using System.Windows.Browser;

    public class PersonalHomePageAction : PageAction<PersonalHomePageForm, CarpaServer.PersonalHomePage.Proxy.PersonalHomePageServiceProxy> {

        public PersonalHomePageAction(PersonalHomePageForm form) : base(form) {
        }

        public PersonalHomePageAction() {
        }

        protected override PersonalHomePageForm CreateForm() {
            return GamlReader.LoadForm<PersonalHomePageForm>("PersonalHomePage/PersonalHomePage.gaml");
        }

        /// <summary>
        /// 初始化输入操作
        ///</summary>
        public override void Initialize() {
            base.Initialize();
            // Restores the "open this page next time" checkbox from the server context value
            // displayindex.
            this.Form.isOpenPage.IsChecked = Convert.ToBoolean(this.ServerContext["displayindex"]);

            //云平台管理员，是默认主页不展示我的单据，便于校对账套的数据
            if (UserInfo.IsSuperAdmin) {
                this.Form.mypending.IsVisible = false;
                this.Form.mypendinglist.IsVisible = false;
                this.Form.myauditinglist.IsVisible = false;
            } else {
                this.Form.mypending.IsVisible = Limit.LIMIT_AUDITING_QUERY || Limit.LIMIT_BILLCENTER_MYAUDITEDLIST_QUERY;
                this.Form.mypendinglist.IsVisible = Limit.LIMIT_AUDITING_QUERY;
                this.Form.myauditinglist.IsVisible = Limit.LIMIT_BILLCENTER_MYAUDITEDLIST_QUERY;
            }
            //窗体加载样式
            Size size = Galbenia.Windows.Common.UIUtils.ApplicationHostSize;
            this.Form.tophline.Width = size.Width;
            this.Form.topHspacer.Width = size.Width - 262;
            this.Form.LeftVSpacer.Height = size.Height - 205;
        }

        #region "报警灯"

        internal void doload(object sender, EventArgs e) {
            // When alarm lights are disabled in the user configuration, no service call is made.
            if (!UserConfig.ShowAlarmLight) return;
            IHashObject condition = new HashObject();
            condition["startdate"] = SysData.SysStartDate;
            condition["enddate"] = SysData.CruDate;
            condition["startdate1"] = SysData.SysStartDate;
            condition["stypeid"] = "";
            condition["operatorid"] = UserInfo.UserID;
            condition["ifstype"] = SysData.IfSType ? "true" : "false";
            Service.ShowWaiting(this.Form, "正在检测报警项......");
            // Each light covers a pair of hit types, e.g. both gatheringhit and payhit switch on
            // gatheringhit; unknown types are ignored. Lights are only switched on here, never
            // hidden.
            Service.GetHit(condition, new WebServiceSucceedEventHandler<IList>((IList re) => {
                foreach (IHashObject item in re) {
                    if (item.GetValue<string>("hittype") == "gatheringhit" || item.GetValue<string>("hittype") == "payhit") {
                        this.Form.gatheringhit.IsVisible = true;
                    } else if (item.GetValue<string>("hittype") == "upstockhit" || item.GetValue<string>("hittype") == "downstockhit") {
                        this.Form.upstockhit.IsVisible = true;
                    } else if (item.GetValue<string>("hittype") == "buyorderhit" || item.GetValue<string>("hittype") == "saleorderhit") {
                        this.Form.saleorderhit.IsVisible = true;
                    } else if (item.GetValue<string>("hittype") == "btypealarmhit") {
                        this.Form.btypealarmht.IsVisible = true;
                    } else {
                    }
                }
            }));
        }

        internal void doLableClick(object sender, EventArgs e) {
            // The clicked label's Tag names the view to refresh, and the range below covers the
            // full weeks of the current month.
            string sType = ((Label)sender).Tag.ToString();
            base.PageParams["schudlerbegin"] = GetBeginTime;
            base.PageParams["schudlerend"] = GetEndTime;
            this.Form.r.Refresh(sType, base.PageParams);
        }

        /// <summary>
        /// 首行第一个日期
        /// </summary>
        private DateTime GetBeginTime {
            // DayOfWeek counts from Sunday as 0, so stepping back that many days reaches the
            // Sunday on or before the 1st; e.g. a 1st falling on Wednesday (3) gives the date 3
            // days earlier.
            get {
                DateTime dt = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM") + "-01");
                int i = (int)dt.DayOfWeek;
                return dt.AddDays(-1 * i);
            }
        }

        /// <summary>
        /// 最后一行最后一个日期
        /// </summary>
        private DateTime GetEndTime {
            get {
                DateTime dt = Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM") + "-01");
                // i is the weekday of the month's last day.
                int i = (int)dt.AddMonths(1).AddDays(-1).DayOfWeek;
                // Moves forward to the Saturday on or after the last day; e.g. a last day on
                // Tuesday (2) gets 6 - 2 = 4 days added.
                return dt.AddMonths(1).AddDays(-1).AddDays(6 - i);
            }
                    
        }

        internal void doNextOpen(object sender, EventArgs e) {
            // Saves the checkbox as 1 or 0; the success callback does nothing.
            Service.ChangePage_Update(((CheckBox)sender).IsChecked ? 1 : 0, new WebServiceSucceedEventHandler(() => { }));
        }

        #endregion

    }
}
