/*
 * Selector classes for XWSelectorEdit fields. When the edit's button is clicked, they fill
 * SelectorPageParams and set SelectorPage to the page to open. When that page returns,
 * DoSelectorSelected reads the page's Action and writes the chosen id and name back into the edit.
 * Two of them also resolve typed text on Enter through a service proxy and fill the edit directly
 * when a match comes back. DepmeanSelector keeps the edit in a field during DoButtonClick and
 * reads it in DoSelectorSelected, so a selection must follow a button click.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.Sale;

namespace CarpaClient.Common
{
    #region 部门选择

    public class DepmeanSelector : XWSelector
    {
        /// <summary>
        /// Set in DoButtonClick and read in DoSelectorSelected; it stays null until the button has
        /// been clicked once.
        /// </summary>
        protected XWSelectorEdit edit;
        protected override void DoButtonClick()
        {
            edit = OwningEdit;
            base.DoButtonClick();
            // The page URL is assigned only after base.DoButtonClick has run.
            edit.SelectorPage = "~/Base/DepmeanSelectorPage.gaml";
        }

        /// <summary>
        /// Joins the keys and values of the returned rows into two strings. For example, rows
        /// {5:"A", 7:"B"} give the value "(5,7)" and the text "A,B". No rows give "()" and an empty
        /// text. The order follows the enumeration of returnRowData.
        /// </summary>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            DepmeanSelectorPageAction ActionSelector = e.Form.Action as DepmeanSelectorPageAction;

            IHashObject rtnRowData = ActionSelector.returnRowData;

            string depmeanName = string.Empty;
            string depmeanID = string.Empty;

            depmeanID = "(";
            #region 得到选择出来的id和name，中间用，隔开
            foreach (var kv in rtnRowData)
            {
                depmeanID += kv.Key + ",";
                depmeanName += kv.Value + ",";
            }
            // Trailing commas are trimmed before the closing parenthesis is appended, because
            // after it TrimEnd would no longer reach them. TrimEnd also drops any commas that the
            // last key or name itself ends with.
            depmeanID = depmeanID.TrimEnd(',');
            depmeanName = depmeanName.TrimEnd(',');
            #endregion
            depmeanID += ")";
            // The data controller fields and the edit's own Text and Value all receive the same
            // two strings.
            edit.Form.DataController.SetValue(edit.DataField, depmeanID);
            edit.Form.DataController.SetValue(edit.DisplayField, depmeanName);
            edit.Text = depmeanName;
            edit.Value = depmeanID;
            return null;
        }
    }
    #endregion
    /// <summary>
    /// 区间段银行选择器
    /// </summary>
    public class TEBankSelector : BaseTypeSelector
    {
        public DataGrid Grid { get; set; }

        private string pageUrl
        {
            get
            {
                return "~/Common/Te_BankSelector.gaml";
            }
        }


        public TEBankSelector()
        {
        }

        protected override void DoAfterDataBind()
        {
            base.DoAfterDataBind();
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Typed text is passed as the search only when Enter was pressed and the text changed; a
        /// plain button click opens the page with an empty search.
        /// </summary>
        protected override void DoButtonClick()
        {
            XWSelectorEdit yh = this.OwningEdit;

            string query = string.Empty;
            if (yh.IsEnterPressed && this.OwningEdit.IsTextChanged)
                query = yh.Text;
            else
                query = "";
            yh.SelectorPageParams["search"] = query;
            OwningEdit.SelectorPage = pageUrl;

        }

        /// <summary>
        /// Cancel is always left false. The other selectors here set it true only after filling the
        /// edit from a direct lookup.
        /// </summary>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            e.Cancel = false;
        }

        /// <summary>
        /// Reads id and fullname from the page action's ReturnValue and hands them to
        /// SetSelectorEdit.
        /// </summary>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            var ta = e.Form.Action as CarpaClient.Common.Te_BankSelectorAction;
            IHashObject filter = new HashObject();
            SetSelectorEdit(OwningEdit, ta.ReturnValue["id"], ta.ReturnValue["fullname"].ToString());
            return null;
        }
    }

    #region 辅助核算项明细账选择器
    [WebServiceProxyType(typeof(ReportTypeSeletorServiceProxy))] 
    public class AssistCheckItemsDetail : BaseTypeSelector
    {
        public DataGrid Grid { get; set; }

        private string pageUrl
        {
            get
            {
                return "~/Common/AssistCheckItemsDetailSelector.gaml";
            }
        }

        /// <summary>
        /// One proxy instance per selector, used by DoEnterPress for direct lookups.
        /// </summary>
        private ZalmeZa.Common.Proxy.AssistCheckItemsDetailSelectorServiceProxy Service = new ZalmeZa.Common.Proxy.AssistCheckItemsDetailSelectorServiceProxy();
        public AssistCheckItemsDetail()
        {
        }

        protected override void DoAfterDataBind()
        {
            base.DoAfterDataBind();
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void DoButtonClick()
        {
            XWSelectorEdit yh = this.OwningEdit;

            string query = string.Empty;
            if (yh.IsEnterPressed && this.OwningEdit.IsTextChanged)
                query = yh.Text;
            else
                query = "";
         
            yh.SelectorPageParams["query"] = query;
            // The edit's Tag is passed as the assist parameter. Params must be set, since ToString
            // is called on it below. Only the exact string "type=1" gives type 1; anything else,
            // such as "type=2", gives 2.
            yh.SelectorPageParams["assist"] = this.OwningEdit.Tag;
            //控件定义的时候params="type=1",决定了弹出选择器窗口时类型
            yh.SelectorPageParams["type"] = yh.Params.ToString() == "type=1" ? 1 : 2;
            yh.SelectorPageParams["parid"] = "";
            // parid is always empty here, and the current user's id goes along with the query.
            yh.SelectorPageParams["operatorid"] = UserInfo.UserID;
            OwningEdit.SelectorPage = pageUrl;
        }

        /// <summary>
        /// Builds the same parameters as DoButtonClick, but takes query from the current text
        /// whether or not it changed. An empty text skips the service call. A non-null result fills
        /// DisplayField, Value (typeid) and Text (fullname) and sets Cancel true; otherwise Cancel
        /// stays false.
        /// </summary>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            XWSelectorEdit yh = this.OwningEdit;
            IHashObject info = new HashObject();
            info["query"] = OwningEdit.Text;
            info["assist"] = OwningEdit.Tag;
            info["parid"] = "";
            info["operatorid"] = UserInfo.UserID;
            info["type"] = yh.Params.ToString() == "type=1" ? 1 : 2; 
            var iptInfo = String.IsNullOrEmpty(OwningEdit.Text) ? null : Service.GetQueyData(info);

            if (iptInfo != null)
            {
                OwningEdit.Form.DataController.SetValue(OwningEdit.DisplayField, iptInfo["fullname"].ToString());
                OwningEdit.Value = iptInfo["typeid"].ToString();
                OwningEdit.Text = iptInfo["fullname"].ToString();
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }

        }

        /// <summary>
        /// Copies typeid and fullname from the action's ReturnData into the edit through
        /// SetSelectorEdit.
        /// </summary>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            var ta = e.Form.Action as AssistCheckItemsDetailSelectorAction;
            SetSelectorEdit(OwningEdit, ta.ReturnData["typeid"], ta.ReturnData["fullname"].ToString());
            return null;
        }
    }
    #endregion

    #region 优惠券类型选择器
    [WebServiceProxyType(typeof(ReportTypeSeletorServiceProxy))] 
    public class CouponTypeInfoSelector : BaseTypeSelector
    {
        private string pageUrl
        {
            get
            {
                return "~/Coupon/CouponSelector.gaml";
            }
        }

        public CouponTypeInfoSelector()
        {
        }

        protected override void DoAfterDataBind()
        {
            base.DoAfterDataBind();
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void DoButtonClick()
        {
            XWSelectorEdit yh = this.OwningEdit;

            string query = string.Empty;
            if (yh.IsEnterPressed && this.OwningEdit.IsTextChanged)
                query = yh.Text;
            else
                query = "";

            yh.SelectorPageParams["filter"] = query;
            // ismul is read from the edit's Params, defaults to 0, and becomes true only when it
            // equals 1.
            IHashObject param = XWSelectorEdit.ParseParams(yh.Params);
            var ismul = param.GetValue<int>("ismul", 0);
            yh.SelectorPageParams["ismul"] = (ismul == 1);

            // Each checked box among ckCouponType1 to ckCouponType3 appends its number and a
            // comma, so boxes 1 and 3 give "1,3,". None checked, or boxes missing from the form,
            // give an empty string. The trailing comma is kept.
            var couponType = "";
            CheckBox ct = this.OwningEdit.Form.FindControl<CheckBox>("ckCouponType1");
            if (ct != null && ct.IsChecked)
            {
                couponType += ("1,");
            }
            ct = this.OwningEdit.Form.FindControl<CheckBox>("ckCouponType2");
            if (ct != null && ct.IsChecked)
            {
                couponType += ("2,");
            }
            ct = this.OwningEdit.Form.FindControl<CheckBox>("ckCouponType3");
            if (ct != null && ct.IsChecked)
            {
                couponType += ("3,");
            }
            yh.SelectorPageParams["coupontype"] = couponType;
            OwningEdit.SelectorPage = pageUrl;
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            XWSelectorEdit yh = this.OwningEdit;

            // Builds the same coupon type string as DoButtonClick; the two copies must change
            // together.
            var couponType = "";
            CheckBox ct = this.OwningEdit.Form.FindControl<CheckBox>("ckCouponType1");
            if (ct != null && ct.IsChecked)
            {
                couponType += ("1,");
            }
            ct = this.OwningEdit.Form.FindControl<CheckBox>("ckCouponType2");
            if (ct != null && ct.IsChecked)
            {
                couponType += ("2,");
            }
            ct = this.OwningEdit.Form.FindControl<CheckBox>("ckCouponType3");
            if (ct != null && ct.IsChecked)
            {
                couponType += ("3,");
            }
            // doFilter runs only for non-empty text. A null result leaves Cancel false. A match
            // fills DisplayField, sets Value to couponid and Text to fullname, and sets Cancel
            // true.
            var result = String.IsNullOrEmpty(OwningEdit.Text) ? null : new CarpaServer.Coupon.Proxy.CouponSelectorServiceProxy().doFilter(OwningEdit.Text, couponType);

            if (result != null)
            {
                OwningEdit.Form.DataController.SetValue(OwningEdit.DisplayField, result["fullname"].ToString());
                OwningEdit.Value = result.GetValue<string>("couponid");
                OwningEdit.Text = result.GetValue<string>("fullname");
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }

        }

        /// <summary>
        /// Takes couponid and fullname from the coupon page action's ReturnValue.
        /// </summary>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            var ta = e.Form.Action as CarpaClient.Coupon.CouponSelectorAction;
            SetSelectorEdit(OwningEdit, ta.ReturnValue["couponid"], ta.ReturnValue["fullname"].ToString());
            return null;
        }
    }
    #endregion
}
