/*
 * Bill query filter dialog that turns user choices into a parameter table for the caller.
 * Initialize reads the input mode from the page parameters and shows or hides controls by cmode
 * and by system flags. DoOK checks the dates, saves the date settings through the service, and
 * fills the public result with type IDs and names, invoice fields, dates, the operator and an
 * imode list built from the checked bill kinds. DoOnLoaded focuses the first selector, and
 * DoEnterPress moves focus from the last selector to the begin date.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls.Primitives;

using GraspControls;
using CarpaClientScheme.Input;
using InputMode = CarpaClientScheme.Input.InputMode;
using CarpaServer.Proxy;
using CarpaServer.Other.Proxy;

namespace CarpaClient.Other
{
    /// <summary>
    /// Action类命名格式为 窗体名称Action，如StartPageAction
    /// </summary>
    public class frmGoods_BillAction : PageAction<frmGoods_BillForm, frmGoods_BillServiceProxy>
    {
        /// <summary>
        /// Read from the "mode" page parameter, with null as the default. DoEnterPress reads
        /// mode.Units, so a caller that passes no mode makes that handler throw.
        /// </summary>
        private InputMode mode = null;
        public override void Initialize()
        {
            base.Initialize();
            this.mode = base.PageParams.GetValue<InputMode>("mode", null);
            CreatePage();

            // The box is unchecked as well as hidden, so its code cannot reach imode in DoOK.
            if (CarpaClient.SysData.FINANCE)
            {
                this.Form.BillBorrowBuy.IsVisible = false;
                this.Form.BillBorrowBuy.IsChecked = false;
                this.Form.BillBorrowSale.IsVisible = false;
                this.Form.BillBorrowSale.IsChecked = false;
            }
            
            // When TraDevVersion is 2, BillIsoSale is hidden and unchecked the same way.
            if (CarpaClient.SysData.TraDevVersion == 2)
            {
                this.Form.BillIsoSale.IsVisible = false;
                this.Form.BillIsoSale.IsChecked = false;
            }
        }

        public void CreatePage()
        {
            // cmode is uppercased here, so "sk" also shows Ptype. DoOK compares "SK" and "DK" by
            // exact case, so the two can disagree on lowercase input.
            this.Form.Ptype.IsVisible = base.PageParams.GetValue<string>("cmode").ToUpper() == "SK";
            this.Form.DJBH.IsVisible = base.PageParams.GetValue<string>("cmode").ToUpper() == "DK";
            this.Form.FpType.IsVisible = base.PageParams.GetValue<string>("cmode").ToUpper() == "DK";

            // BillIsoSale is taken out of ChoseBuyBill for every TraDevVersion except 0 and 4. The
            // Contains test keeps IndexOf from returning -1 before RemoveAt.
            if (CarpaClient.SysData.TraDevVersion != 0 && CarpaClient.SysData.TraDevVersion != 4
             && this.Form.ChoseBuyBill.Items.Contains(this.Form.FindControl("BillIsoSale")))
            {
                int i = this.Form.ChoseBuyBill.Items.IndexOf(this.Form.FindControl("BillIsoSale"));
                this.Form.ChoseBuyBill.Items.RemoveAt(i);
            }
        }

        internal void DoEnterPress(object sender, EnterPressEventArgs e)
        {
            GraspXWSelectorEdit rc = sender as GraspXWSelectorEdit;
            // The last selector is found at index Units.Count - 1 and matched by name.
            // BaseTypePanel must therefore hold at least as many items as mode has units.
            if (rc.Name.Equals(((GraspXWSelectorEdit)this.Form.BaseTypePanel.Items[this.mode.Units.Count - 1]).Name))
            {
                if (this.Form.BeginDate.IsVisible)
                {
                    this.Form.BeginDate.Focus();
                }
            }
        }

        /// <summary>
        /// Never cleared, so a key set by an earlier DoOK call stays when a later call skips it,
        /// for example when a selector is absent.
        /// </summary>
        public IHashObject result = new HashObject();

        public void DoOK(object sender, EventArgs e)
        {
            // A date is required only while its picker is visible.
            UIUtils.CheckError(!this.Form.BeginDate.Date.HasValue && this.Form.BeginDate.IsVisible, "请输入开始时间！");
            UIUtils.CheckError(!this.Form.EndDate.Date.HasValue && this.Form.EndDate.IsVisible, "请输入结束时间！");
            // The comparison is on nullable dates, so it is false whenever either date is empty,
            // and then no range error is raised.
            UIUtils.CheckError(this.Form.BeginDate.Date > this.Form.EndDate.Date && this.Form.BeginDate.IsVisible && this.Form.EndDate.IsVisible, "开始时间不能大于结束时间！");

            // The callback is empty and the code below does not wait for it, so result is filled
            // whether or not the save finishes.
            Service.SavaData(this.Form.SaveData.IsChecked, CarpaClient.UserInfo.UserID, this.Form.BeginDate.Text, this.Form.EndDate.Text, delegate()
            {
            });
            result["cmode"] = PageParams.GetValue<string>("cmode");
            if (this.Form.FindControl<GraspXWSelectorEdit>("Ptype") != null)
            {
                // An empty selector value becomes "00000" and an empty text becomes the "all"
                // label. The Btype and Etype blocks below follow the same pattern.
                result["ptypeid"] = string.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Ptype").Value.ToString()) ? "00000" : this.Form.FindControl<GraspXWSelectorEdit>("Ptype").Value.ToString();
                result["pfullname"] = string.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Ptype").Text) ? "全部商品" : this.Form.FindControl<GraspXWSelectorEdit>("Ptype").Text;
                result["plable"] = "商品全名";
            }
            if (this.Form.FindControl<GraspXWSelectorEdit>("Btype") != null)
            {
                result["btypeid"] = string.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Btype").Value.ToString()) ? "00000" : this.Form.FindControl<GraspXWSelectorEdit>("Btype").Value.ToString();
                result["bfullname"] = string.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Btype").Text) ? "全部单位" : this.Form.FindControl<GraspXWSelectorEdit>("Btype").Text;
                result["blable"] = "往来单位";
            }
            if (this.Form.FindControl<GraspXWSelectorEdit>("Etype") != null)
            {
                result["etypeid"] = string.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Etype").Value.ToString()) ? "00000" : this.Form.FindControl<GraspXWSelectorEdit>("Etype").Value.ToString();
                result["efullname"] = string.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Etype").Text) ? "全部职员" : this.Form.FindControl<GraspXWSelectorEdit>("Etype").Text;
                result["elable"] = "内部职员";
            }

            // invoicemode is always -1 here. FPH and FpType are used without a null check, so the
            // form must contain both controls.
            result["invoicemode"] = -1;
            result["invoiceno"] = this.Form.FindControl<GraspTextEdit>("FPH").Text.Trim();
            result["invoicetype"] = this.Form.FindControl<GraspDropDownEdit>("FpType").Value;

            result["begindate"] = this.Form.BeginDate.Text;
            result["enddate"] = this.Form.EndDate.Text;
            result["operator"] = CarpaClient.UserInfo.UserID;
            // typesort repeats the raw cmode string.
            result["typesort"] = result["cmode"];

            // For "SK", number takes the ptypeid stored above. For "DK" it takes the bill-number
            // box, and any other cmode gets an empty string.
            if (PageParams.GetValue<string>("cmode") == "SK")
            {
                result["number"] = result["ptypeid"];
            }
            else if (PageParams.GetValue<string>("cmode") == "DK")
            {
                result["number"] = this.Form.FindControl<GraspTextEdit>("DJBH").Text.Trim();
            }
            else
            {
                result["number"] = "";
            }
            // minmode collects codes from BillBuy, BillBuySale, BillBuySwitch, BillBorrowBuy and
            // BillEntrustedBuy in that order. moutmode collects the remaining check boxes. A code
            // is added with a comma only when the list already has content.
            string minmode = "";
            string moutmode = "";
            string minmode_34 = this.Form.BillBuy.IsChecked == true ? "34" : "";
            if (minmode_34 != "")
            {
                minmode = minmode == "" ? minmode + "34" : minmode + "," + "34";
            }
            string moutmode_6 = this.Form.BillBuySale.IsChecked == true ? "6" : "";
            if (moutmode_6 != "")
            {
                minmode = minmode == "" ? minmode + "6" : minmode + "," + "6";
            }
            string minmode_143 = this.Form.BillBuySwitch.IsChecked == true ? "143" : "";
            if (minmode_143 != "")
            {
                minmode = minmode == "" ? minmode + "143" : minmode + "," + "143";
            }
            string minmode_73 = this.Form.BillBorrowBuy.IsChecked == true ? "73" : "";
            if (minmode_73 != "")
            {
                minmode = minmode == "" ? minmode + "73" : minmode + "," + "73";
            }
            string minmode_28 = this.Form.BillEntrustedBuy.IsChecked == true ? "28" : "";
            if (minmode_28 != "")
            {
                minmode = minmode == "" ? minmode + "28" : minmode + "," + "28";
            }

            string moutmode_11 = this.Form.BillSale.IsChecked == true ? "11" : "";
            if (moutmode_11 != "")
            {
                moutmode = moutmode == "" ? moutmode + "11" : moutmode + "," + "11";
            }
            string moutmode_45 = this.Form.BillSaleSale.IsChecked == true ? "45" : "";
            if (moutmode_45 != "")
            {
                moutmode = moutmode == "" ? moutmode + "45" : moutmode + "," + "45";
            }

            string moutmode_142 = this.Form.BillSaleSwitch.IsChecked == true ? "142" : "";
            if (moutmode_142 != "")
            {
                moutmode = moutmode == "" ? moutmode + "142" : moutmode + "," + "142";
            }

            string moutmode_89 = this.Form.BillBorrowSale.IsChecked == true ? "89" : "";
            if (moutmode_89 != "")
            {
                moutmode = moutmode == "" ? moutmode + "89" : moutmode + "," + "89";
            }

            string moutmode_26 = this.Form.BillEntrustedSale.IsChecked == true ? "26" : "";
            if (moutmode_26 != "")
            {
                moutmode = moutmode == "" ? moutmode + "26" : moutmode + "," + "26";
            }

            string moutmode_161 = this.Form.BillIsoSale.IsChecked == true ? "161" : "";
            if (moutmode_161 != "")
            {
                moutmode = moutmode == "" ? moutmode + "161" : moutmode + "," + "161";
            }

            // Lists that are empty are left out, so no stray comma appears. For example, BillBuy
            // and BillSale checked give "(34,11)", only BillSale gives "(11)", and nothing checked
            // gives "()".
            if (minmode != "" && moutmode != "")
            {
                result["imode"] = "(" + minmode + "," + moutmode + ")";
            }
            else if (minmode != "" && moutmode == "")
            {
                result["imode"] = "(" + minmode + ")";
            }
            else if (minmode == "" && moutmode != "")
            {
                result["imode"] = "(" + moutmode + ")";
            }
            else
            {
                result["imode"] = "()";
            }
        }
        #region 生成器代码

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public frmGoods_BillAction() { }

        public frmGoods_BillAction(frmGoods_BillForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns></returns>
        protected override frmGoods_BillForm CreateForm()
        {
            return GamlReader.LoadForm<frmGoods_BillForm>("Other/frmGoods_Bill.gaml");
        }
        #endregion

        /// <summary>
        /// Only the first item is focused, and only when the panel has at least one selector.
        /// </summary>
        internal void DoOnLoaded(object sender, EventArgs e)
        {
            if (this.Form.BaseTypePanel.Items.Count > 0)
            {
                // The focus call is queued on the dispatcher, so it runs after the current load
                // processing rather than during it.
                this.Form.Dispatcher.BeginInvoke(delegate()
                {
                    ((GraspXWSelectorEdit)this.Form.BaseTypePanel.Items[0]).Focus(true);
                });
            }
        }
    }
}
