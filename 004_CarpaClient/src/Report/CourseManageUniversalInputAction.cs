/*
 * Drives a query input form that gathers filters and a date range, then opens one of two report
 * pages picked by the "openWitch" page parameter. Initialize hides the time boxes and fills the
 * dates and save flag from ServerContext. It then runs the three value-box enable rules and
 * DoVchChange, which recomputes which selectors are enabled and reruns those rules. DoOk checks
 * the date range and hands off to CourseManageReportShow or BusinessDraftReport. Both of these
 * call Service.SavaData and, in its callback, open the report unless PageParams holds "search",
 * then call Form.DoOk. DoReSet returns every filter to blank, zero or the default dates.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using Common = CarpaClient;
using CarpaClient;

namespace CarpaClient.Report
{
    public class CourseManageUniversalInputAction : PageAction<CourseManageUniversalInputForm, CourseManageUniversalInputServiceProxy>
    {
        public override void Initialize()
        {

            base.Initialize();

            // The time boxes are shown again below only when SerchTime is both visible and
            // checked.
            Form.BeginTime.IsVisible = false;//时间默认情况下一定不能显示
            Form.EndTime.IsVisible = false;

            //供货余额明细表过来的,不能显示时间;
            if (PageParams.GetValue<string>("openWitch") == "BusinessDraftReport")
            {
                // Once SerchTime is hidden, the check below fails, so the time boxes stay hidden
                // and DoOk compares dates only.
                Form.SerchTime.IsVisible = false;// 不显示是否二次查询，不能输入时间
                Form.Vtype.ListType = "F11";//供货余额明细
            }

            if (Form.SerchTime.IsVisible)
            {
                if (Form.SerchTime.IsChecked)//但时间可以显示
                {
                    Form.BeginTime.IsVisible = true;
                    Form.EndTime.IsVisible = true;
                }
            }

            // Scale comes from DitDefInfo.DitPrice; the tax box below uses DitTax in the same way.
            Form.PtypePriceValue.DecimalScale = DitDefInfo.DitPrice;//单价小数位数



            // Empty text becomes "0" now and again on every LostFocus, so once the user leaves the
            // box it never holds an empty string; the tax and discount boxes repeat this.
            Form.PtypePriceValue.Text = Form.PtypePriceValue.Text == "" ? "0" : Form.PtypePriceValue.Text;
            Form.PtypePriceValue.LostFocus += (sender, e) =>
            {
                if (Form.PtypePriceValue.Text == "")
                {
                    Form.PtypePriceValue.Text = "0";
                }
            };

            Form.PtypeTaxRateValue.DecimalScale = DitDefInfo.DitTax;//税率小数位数
            Form.PtypeTaxRateValue.Text = Form.PtypeTaxRateValue.Text == "" ? "0" : Form.PtypeTaxRateValue.Text;
            Form.PtypeTaxRateValue.LostFocus += (sender, e) =>
            {
                if (Form.PtypeTaxRateValue.Text == "")
                {
                    Form.PtypeTaxRateValue.Text = "0";
                }
            };


            Form.PtypeDiscountValue.Text = Form.PtypeDiscountValue.Text == "" ? "0" : Form.PtypeDiscountValue.Text;
            Form.PtypeDiscountValue.LostFocus += (sender, e) =>
            {
                if (Form.PtypeDiscountValue.Text == "")
                {
                    Form.PtypeDiscountValue.Text = "0";
                }
            };
            // The ServerContext values are read through ToString; bool.Parse throws unless
            // IsSaveData reads as "True" or "False".
            Form.BeginDate.Text = ServerContext["BeginDate"].ToString();
            Form.EndDate.Text = ServerContext["EndDate"].ToString();
            Form.SaveData.IsChecked = bool.Parse(ServerContext["IsSaveData"].ToString()); 


            // Sets the value boxes from the selectors as loaded; DoVchChange below reruns the same
            // three rules after it recomputes the selectors' IsEnabled.
            DoPriceChange(new object(),new EventArgs());//单价
            DoDiscountChange(new object(), new EventArgs());//折扣
            DoTaxRateChange(new object(), new EventArgs());//税率
            // Later changes to Vtype rerun DoVchChange; the direct call after it sets the initial
            // state.
            Form.Vtype.Change += new EventHandler(DoVchChange);
            DoVchChange(new object(),new EventArgs());//初始各组件的可用性
        }


        //下单时选择的单价情况下，数值是否可用
        internal void DoPriceChange(object sender, EventArgs e)
        {
            // The box is enabled only when the selector is past its first item and is itself
            // enabled; index 0 disables the box whatever else holds.
            Form.PtypePriceValue.IsEnabled = Form.PtypePrice.SelectedIndex != 0 && Form.PtypePrice.IsEnabled;
        }
        //下单时选择的折扣比例情况下，数值是否可用
        internal void DoDiscountChange(object sender, EventArgs e)
        {
            Form.PtypeDiscountValue.IsEnabled = Form.PtypeDiscount.SelectedIndex != 0 && Form.PtypeDiscount.IsEnabled;
        }
        //下单时选择的税率情况下，数值是否可用
        internal void DoTaxRateChange(object sender, EventArgs e)
        {
            Form.PtypeTaxRateValue.IsEnabled = Form.PtypeTaxRate.SelectedIndex != 0 && Form.PtypeTaxRate.IsEnabled;
        }

        //查看单据
        internal void DoOk(object sender, EventArgs e)
        {
            // CheckError is given the failing condition and the message to show when it is true.
            UIUtils.CheckError(Form.BeginDate.Date == null, "请输入开始时间！");
            UIUtils.CheckError(Form.EndDate.Date == null, "请输入结束时间！");
            if (Form.SerchTime.IsVisible)//要求开始时间和结束时间连带时分秒的比较
            {
                // With SerchTime visible but unchecked, the range covers whole days, so a begin
                // and end on the same day compare as 00:00:00 against 23:59:59 and pass.
                string begintime = Form.SerchTime.IsChecked ? Form.BeginTime.Text : "00:00:00";
                string endtime = Form.SerchTime.IsChecked ? Form.EndTime.Text : "23:59:59";
                // Convert.ToDateTime parses the joined "date time" text and throws if it cannot be
                // parsed.
                DateTime time1 = Convert.ToDateTime(Form.BeginDate.Text + " " + begintime);
                DateTime time2 = Convert.ToDateTime(Form.EndDate.Text + " " + endtime);
                UIUtils.CheckError((DateTime.Compare(time1, time2) > 0), "开始时间不能大于结束时间！");
            }
            else//只比较日期
            {
                // With SerchTime hidden, only the date parts are compared, so equal dates pass.
                UIUtils.CheckError(Form.BeginDate.Date > Form.EndDate.Date, "开始时间不能大于结束时间！");
            }
            string openWitch = PageParams.GetValue<string>("openWitch");
            // Any other openWitch value passes the date checks but opens nothing.
            switch (openWitch)
            {
                case "CourseManageReport":
                    this.CourseManageReportShow();
                    break;
                case "BusinessDraftReport":
                    this.BusinessDraftReport();
                    break;
                default:
                    break;
            }
        }

        //根据单据类型调整各组件的可用性
        internal void DoVchChange(object sender, EventArgs e)
        {
            // Blank type text turns all five selectors back on.
            if (Form.Vtype.Text.Trim() == "")
            {
                Form.VipCard.IsEnabled = true;
                Form.Preferential.IsEnabled = true;
                Form.PtypePrice.IsEnabled = true;
                Form.PtypeDiscount.IsEnabled = true;
                Form.PtypeTaxRate.IsEnabled = true;

            }
            else
            {
                // A vtypeid of 0 leaves the selectors' current IsEnabled states as they were.
                int vtypeid = Form.SaveData().GetValue<int>("vtypeid");
                if (vtypeid != 0)
                {
                    Form.VipCard.IsEnabled = VchTypeHelper.VIPVchTypes((VchType)vtypeid);
                    Form.Preferential.IsEnabled = VchTypeHelper.PreferentialVchTypes((VchType)vtypeid);
                    Form.PtypePrice.IsEnabled = VchTypeHelper.GoodsVchtypes((VchType)vtypeid);
                    Form.PtypeDiscount.IsEnabled = VchTypeHelper.Discount_VchTypes((VchType)vtypeid);
                    Form.PtypeTaxRate.IsEnabled = VchTypeHelper.TaxRate_VchTypes((VchType)vtypeid);
                }
                // A selector that has just been disabled is put back on its first item, so a
                // disabled selector never keeps a choice.
                if (!Form.VipCard.IsEnabled)
                    Form.VipCard.SelectedIndex = 0;//不能使用会员卡
                if (!Form.Preferential.IsEnabled)
                    Form.Preferential.SelectedIndex = 0;//不能用优惠
            }
            // Rerun so that each value box follows its selector's new state; a disabled selector
            // disables its box.
            DoPriceChange(new object(), new EventArgs());
            DoDiscountChange(new object(), new EventArgs());
            DoTaxRateChange(new object(), new EventArgs());
        }

        //查课程考勤情况
        public void CourseManageReportShow()
        {
            // The data is taken before SavaData is called and handed to the report inside the
            // callback.
            Carpa.Collections.IHashObject data = Form.SaveData();
            Service.SavaData(this.Form.SaveData.IsChecked, UserInfo.UserID, Form.BeginDate.Text, Form.EndDate.Text, delegate()
            {
                // When "search" is present, no new report opens and only Form.DoOk runs.
                if (!PageParams.ContainsKey("search"))
                {
                    CourseManageReport form = new CourseManageReport();
                    form.PageParams["data"] = data;

                    form.PageParams["serchtime"] = Form.SerchTime.IsChecked;
                    form.PageParams["searchtype"] = 1;
                    form.PageParams["operatorid"] = UserInfo.UserID;//操作员ID
                    // 1 when LimitUtils.Limit grants the ScLookTrade right, else 0.
                    form.PageParams["lpower"] = Common.LimitUtils.Limit((int)GoodsLimit.ScLookTrade_Base, OperatorLimit.ScLookTrade, (int)OperatorLimit.Base) ? 1 : 0;

                    form.PageParams["mode"] = 2;//mode=2万能查询

                    form.PageParams["begindate"] = Form.BeginDate.Text;
                    form.PageParams["enddate"] = Form.EndDate.Text;
                    // These are the same fallback times DoOk validated, so the report gets the
                    // range that was checked.
                    form.PageParams["begintime"] = Form.SerchTime.IsChecked ? Form.BeginTime.Text : "00:00:00";
                    form.PageParams["endtime"] = Form.SerchTime.IsChecked ? Form.EndTime.Text : "23:59:59";

                    form.PageParams["headbilltype"] = 0;
                    form.PageParams["headvchtype"] = 0;
                    form.PageParams["headredword"] = 0;
                    form.ExecuteMDI();
                }
                Form.DoOk();
            });
        }

        public void BusinessDraftReport()
        {
            Carpa.Collections.IHashObject data = Form.SaveData();
            Service.SavaData(this.Form.SaveData.IsChecked, UserInfo.UserID, Form.BeginDate.Text, Form.EndDate.Text, delegate()
            {
                if (!PageParams.ContainsKey("search"))
                {
                    BusinessDraftReport action = new BusinessDraftReport();
                    action.PageParams["data"] = data;
                    action.PageParams["operatorid"] = UserInfo.UserID;//操作员ID
                    action.PageParams["lpower"] = Common.LimitUtils.Limit((int)GoodsLimit.ScLookTrade_Base, OperatorLimit.ScLookTrade, (int)OperatorLimit.Base) ? 1 : 0;  //查成本

                    // Mode depends on VchInAudit: true gives 3, false gives 1; ExecuteMDI runs
                    // inside this callback, so the page opens only after the result arrives.
                    action.Service.VchInAudit(result =>
                    {
                        action.PageParams["mode"] = result ? 3 : 1;
                        action.PageParams["detailcond"] = "";
                        action.PageParams["isselectall"] = false;
                        action.ExecuteMDI();
                    });
                }
                // Runs whether or not a report was opened.
                Form.DoOk();
            });
        }

        internal void DoReSet(object sender, EventArgs e)
        {

            // Both Text and Value are cleared for these controls; the Vtype value and the text
            // boxes follow.
            Form.Btype.Text = "";
            Form.Etype.Text = "";
            Form.Ptype.Text = "";
            Form.Ktype.Text = "";
            Form.Dtype.Text = "";
            Form.Atype.Text = "";
            Form.Etype2.Text = "";

            Form.Btype.Value = "";
            Form.Etype.Value = "";
            Form.Ptype.Value = "";
            Form.Ktype.Value = "";
            Form.Dtype.Value = "";
            Form.Atype.Value = "";
            Form.Vtype.Value = "";
            Form.Etype2.Value = "";
            Form.Number.Text = "";
            Form.Vtype.Text = "";
            Form.Summary.Text = "";
            Form.Comment.Text = "";
            Form.Memo.Text = "";

            string beginDate = SysData.StartDate;
            // An empty SysData.StartDate falls back to the login date.
            Form.BeginDate.Text = beginDate == "" ? CarpaClient.UserInfo.LoginDate : beginDate;
            string endDate = SysData.EndDate;
            // The end date becomes the login date when SysData.EndDate is empty or earlier than
            // the login date; because of short-circuiting, endDate is parsed only when it is not
            // empty.
            Form.EndDate.Text = endDate == "" || DateTime.Parse(CarpaClient.UserInfo.LoginDate) > DateTime.Parse(endDate) ? CarpaClient.UserInfo.LoginDate : endDate;
            Form.BeginTime.Text = "00:00:00";
            Form.EndTime.Text = "23:59:59";
            // Each selector goes to index 0 before its rule runs, so all three value boxes end
            // disabled.
            Form.PtypePrice.SelectedIndex = 0;
            DoPriceChange(new object(), new EventArgs());
            Form.PtypeDiscount.SelectedIndex = 0;
            DoDiscountChange(new object(), new EventArgs());
            Form.PtypeTaxRate.SelectedIndex = 0;
            DoTaxRateChange(new object(), new EventArgs());

            Form.PtypePriceValue.Text = "0";
            Form.PtypeDiscountValue.Text = "0";
            Form.PtypeTaxRateValue.Text = "0";
            Form.VipCard.SelectedIndex = 0;
            Form.Preferential.SelectedIndex = 0;
            // Selectors are enabled last; the value boxes stay disabled because their rules
            // already ran with index 0.
            Form.VipCard.IsEnabled = true;
            Form.Preferential.IsEnabled = true;
            Form.PtypePrice.IsEnabled = true;
            Form.PtypeDiscount.IsEnabled = true;
            Form.PtypeTaxRate.IsEnabled = true;


        }

        internal void DoCancel(object sender, EventArgs e)
        {
           
        }

        internal void DoHelp(object sender, EventArgs e)
        {
            CarpaClient.HelpOcx help = new CarpaClient.HelpOcx();
            // Opens the help topic named by this string.
            help.UseHelpChm("单据万能查询");
        }

        internal void DoSerchTimeChange(object sender, EventArgs e)
        {
            // Visibility follows the checkbox; checking resets the range to the full day, and
            // unchecking leaves the old text in place.
            Form.BeginTime.IsVisible = Form.SerchTime.IsChecked;
            Form.EndTime.IsVisible = Form.SerchTime.IsChecked;
            if (Form.SerchTime.IsChecked)
            {
                Form.BeginTime.Text = "00:00:00";
                Form.EndTime.Text = "23:59:59";
            }
        }

        /// <summary>
        /// Passes an existing form to the base page action.
        /// </summary>
        public CourseManageUniversalInputAction(CourseManageUniversalInputForm form)
            : base(form)
        { }

        public CourseManageUniversalInputAction()
        { }

        protected override CourseManageUniversalInputForm CreateForm()
        {
            // Builds the form from the gaml file at this relative path.
            return GamlReader.LoadForm<CourseManageUniversalInputForm>("Report/CourseManageUniversalInput.gaml");
        }

        /// <summary>
        /// Applies the same empty-to-"0" rule as the LostFocus handlers in Initialize; the tax and
        /// discount versions below do the same.
        /// </summary>
        private void DoPriceText(object sender, EventArgs e)
        {
            if (Form.PtypePriceValue.Text == "")
            {
                Form.PtypePriceValue.Text = "0";
            }
        }

        private void DoTaxRateText(object sender, EventArgs e)
        {
            if (Form.PtypeTaxRateValue.Text == "")
            {
                Form.PtypeTaxRateValue.Text = "0";
            }
        }

        private void DoDiscountText(object sender, EventArgs e)
        {
            if (Form.PtypeDiscountValue.Text == "")
            {
                Form.PtypeDiscountValue.Text = "0";
            }
        }
    }
}
