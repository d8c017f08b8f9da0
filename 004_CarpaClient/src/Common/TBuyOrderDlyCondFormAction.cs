/*
 * Drives a query-condition dialog whose layout comes from an InputMode passed in the page
 * parameters under "mode". Initialize reads that mode, applies per-unit mode names, then shows or
 * hides the selectors, the bill-type check boxes and the date panel, and relabels them. On
 * confirm, DoOK checks the visible dates, hands the date choice to the service and writes the
 * chosen values into the public result hash. Which keys reach result depends on what CreatePage
 * made visible, so the two methods must stay in step.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient;
using CarpaServer.Common.Proxy;


using GraspControls;
using CarpaClientScheme.Input;

namespace CarpaClient.Common
{
    public class TBuyOrderDlyCondFormAction : PageAction<TBuyOrderDlyCondFormForm,TBuyOrderDlyCondFormServiceProxy>
    {
        /// <summary>
        /// Filled only by DoOK. A key is absent when its control was hidden or its section was not
        /// enabled by the mode.
        /// </summary>
        public IHashObject result = new HashObject();

        /// <summary>
        /// Read once in Initialize and used by every later step without a null check, so a mode
        /// must be supplied in the page parameters.
        /// </summary>
        private InputMode mode;

        public override void Initialize()
        {
            base.Initialize();

            mode = PageParams.GetValue<InputMode>("mode", null);

            // Mode names are applied before CreatePage sets visibility, and both only affect
            // controls whose unit is listed in mode.Units.
            CheckModeName();

            CreatePage();
        }

        /// <summary>
        /// 检查修改的类型名称
        /// </summary>
        private void CheckModeName()
        {
            if (mode.ModeName.Count == 0) return;

            // Each key of ModeName names a selector. Keys that no case in SetModeName matches are
            // ignored.
            foreach (var key in mode.ModeName.Keys)
            {
                SetModeName(key, mode.ModeName.GetValue<string>(key));
            }
        }


        /// <summary>
        /// 修改名称,显示修改后的类型
        /// </summary>
        /// <param name="s"></param>
        /// <param name="modename"></param>
        private void SetModeName(string s, string modename)
        {
            // An empty name keeps the control's existing mode name.
            if (string.IsNullOrEmpty(modename)) return;

            // A name is applied only if its unit is also in mode.Units. For example, key "Ktype2"
            // is ignored unless Units contains InputUnit.Ktype2. Keys match case-sensitively.
            switch (s)
            {
                case "Vchtype": if (mode.Units.Contains(InputUnit.Vchtype)) { Form.Vtype.ModeName = modename; } break;
                case "Ptype": if (mode.Units.Contains(InputUnit.Ptype)) { Form.Ptype.ModeName = modename; } break;
                case "Btype": if (mode.Units.Contains(InputUnit.Btype)) { Form.Btype.ModeName = modename; } break;
                case "Etype": if (mode.Units.Contains(InputUnit.Etype)) { Form.Etype.ModeName = modename; } break;
                case "Ktype": if (mode.Units.Contains(InputUnit.Ktype)) { Form.Ktype.ModeName = modename; } break;
                case "Ktype2": if (mode.Units.Contains(InputUnit.Ktype2)) { Form.Ktype2.ModeName = modename; } break;
                case "Rtype": if (mode.Units.Contains(InputUnit.Rtype)) { Form.Rtype.ModeName = modename; } break;
                case "Atype": if (mode.Units.Contains(InputUnit.Atype)) { Form.Atype.ModeName = modename; } break;
                    
            }
        }

        public void CreatePage()
        {
            // Visibility set here decides which entries DoOK writes to result, because DoOK tests
            // IsVisible rather than mode.Units.
            Form.Vtype.IsVisible = mode.Units.Contains(InputUnit.Vchtype);
            Form.Ptype.IsVisible = mode.Units.Contains(InputUnit.Ptype);
            Form.Btype.IsVisible = mode.Units.Contains(InputUnit.Btype);
            Form.Etype.IsVisible = mode.Units.Contains(InputUnit.Etype);
            Form.Ktype.IsVisible = mode.Units.Contains(InputUnit.Ktype);
            Form.Ktype2.IsVisible = mode.Units.Contains(InputUnit.Ktype2);
            Form.Atype.IsVisible = mode.Units.Contains(InputUnit.Atype);

            Form.Rtype.IsVisible = mode.Units.Contains(InputUnit.Rtype);

            Form.ChoseBuyBill.IsVisible = (mode.BillMode == InputBillMode.BuyBill);
            Form.ChoseSaleBill.IsVisible = (mode.BillMode == InputBillMode.SaleBill);

            if (mode.BillMode == InputBillMode.None) { Form.ChoseSaleBill.IsVisible = Form.ChoseBuyBill.IsVisible = false; }

            // BoundDateRange hides the whole date panel, DurDate shows both dates, and ArgeDate
            // shows only the begin date, so DoOK then skips the end-date and range checks. Any
            // other value leaves the panel as loaded.
            switch (mode.DataMode)
            {
                case InputDataMode.BoundDateRange:
                    {
                        Form.DataPanel.IsVisible = false;
                        break;
                    }
                case InputDataMode.DurDate:
                    {
                        Form.DataPanel.IsVisible = true;
                        Form.BeginDate.IsVisible = true;
                        Form.EndDate.IsVisible = true;
                        Form.SaveData.IsVisible = true;
                        break;
                    }
                case InputDataMode.ArgeDate:
                    {
                        Form.DataPanel.IsVisible = true;
                        Form.BeginDate.IsVisible = true;
                        Form.EndDate.IsVisible = false;
                        Form.SaveData.IsVisible = true;
                        break;
                    }
            }
            // These Other-based relabels run before the CaptionName overrides below, so a caption
            // key wins. For example, with Other "cuxiao" and a KTypeName entry, Ktype shows the
            // KTypeName text.
            if (mode.Other == "PRICE_VCHTYPE") { Form.Ktype.Label = "出库仓库"; Form.Ktype2.Label = "入库仓库"; }//价格对比分析特调
            if (mode.Other == "cuxiao") { Form.Btype.Label = "适用客户";Form.Ktype.Label = "适用仓库"; }
            if (mode.Other == "UpManagement" || mode.Other == "UpManagement2") { Form.Etype.Label = "制定人"; }
            if (mode.CaptionName.Count > 0)
            {
                if (mode.CaptionName.ContainsKey("DateCaption")) { Form.BeginDate.Label = mode.CaptionName.GetValue<string> ("DateCaption"); }
                if (mode.CaptionName.ContainsKey("PTypeName")) { Form.Ptype.Label = mode.CaptionName.GetValue<string>("PTypeName"); }
                if (mode.CaptionName.ContainsKey("BTypeName")) { Form.Btype.Label = mode.CaptionName.GetValue<string>("BTypeName"); }
                if (mode.CaptionName.ContainsKey("RTypeName")) { Form.Rtype.Label = mode.CaptionName.GetValue<string>("RTypeName"); }
                if (mode.CaptionName.ContainsKey("ETypeName")) { Form.Etype.Label = mode.CaptionName.GetValue<string>("ETypeName"); }
                if (mode.CaptionName.ContainsKey("KTypeName")) { Form.Ktype.Label = mode.CaptionName.GetValue<string>("KTypeName"); }
                if (mode.CaptionName.ContainsKey("KTypeName2")) { Form.Ktype2.Label = mode.CaptionName.GetValue<string>("KTypeName2"); }
                if (mode.CaptionName.ContainsKey("DateGroupName")) { Form.DataPanel.Caption = mode.CaptionName.GetValue<string>("DateGroupName"); }
            }
        }

        public void DoOK(object sender, EventArgs e)
        {

            #region 单据检查

            // Each check receives a condition that holds when the input is wrong, and a hidden
            // date is never required.
            UIUtils.CheckError(Form.BeginDate.Date == null && Form.BeginDate.IsVisible, "请输入开始时间！");
            UIUtils.CheckError(Form.EndDate.Date == null && Form.EndDate.IsVisible, "请输入结束时间！");
            // The dates are compared only when both are visible, which is the DurDate layout.
            UIUtils.CheckError(Form.BeginDate.Date > Form.EndDate.Date && Form.BeginDate.IsVisible && Form.EndDate.IsVisible,"开始时间不能大于结束时间！");

            #endregion

            // The dates are sent as their display text. The completion callback is empty, and
            // result is filled regardless of it.
            Service.SavaData(Form.SaveData.IsChecked, UserInfo.UserID, Form.BeginDate.Text, Form.EndDate.Text, () =>
                                                                                           {
                                                                                           });

            result["lable"] = mode.Lable;
            result["datemode"] = mode.DataMode;
            // The date keys follow the data mode: DurDate writes begindate and enddate, ArgeDate
            // writes only begindate, and BoundDateRange writes neither.
            if (mode.DataMode == InputDataMode.DurDate)
            {
                result["begindate"] = Form.BeginDate.Text;
                result["enddate"]=Form.EndDate.Text;
            }
            if (mode.DataMode == InputDataMode.ArgeDate)
            {
                result["begindate"] = Form.BeginDate.Text;
            }
            // The whole selector block, including the "mode" key, is skipped when no units are
            // configured.
            if (mode.Units.Count != 0)
            {
                if (Form.Vtype.IsVisible ) 
                {
                    // An empty selection is stored as id "00000" with a fixed display name, so
                    // every visible selector yields an id and a name.
                    result["vtypeid"] = string.IsNullOrEmpty(Form.Vtype.Value.ToString()) ? "00000" : Form.Vtype.Value.ToString();
                    result["vfullname"] = string.IsNullOrEmpty(Form.Vtype.Text) ? "全部单据" : Form.Vtype.Text;
                    result["vlable"] = Form.Vtype.Label;
                }
                if (Form.Ptype.IsVisible )
                {
                    result["ptypeid"] = string.IsNullOrEmpty(Form.Ptype.Value.ToString()) ? "00000" : Form.Ptype.Value.ToString();
                    result["pfullname"] = string.IsNullOrEmpty(Form.Ptype.Text) ? "全部商品" : Form.Ptype.Text;
                    // Unlike vlable, klable2, alable and rlable, this label and those for Btype,
                    // Etype and Ktype are fixed texts, so captions set in CreatePage do not reach
                    // them.
                    result["plable"] = "商        品";
                }
                if (Form.Btype.IsVisible )
                {
                    result["btypeid"] = string.IsNullOrEmpty(Form.Btype.Value.ToString()) ? "00000" : Form.Btype.Value.ToString();
                    result["bfullname"] = string.IsNullOrEmpty(Form.Btype.Text) ? "全部单位" : Form.Btype.Text;
                    result["blable"] = "往来单位";
                }
                if (Form.Etype.IsVisible)
                {
                    result["etypeid"] = string.IsNullOrEmpty(Form.Etype.Value.ToString()) ? "00000" : Form.Etype.Value.ToString();
                    result["efullname"] = string.IsNullOrEmpty(Form.Etype.Text) ? "全部职员" : Form.Etype.Text;
                    result["elable"] = "内部职员";
                }
                if (Form.Ktype.IsVisible)
                {
                    result["ktypeid"] = string.IsNullOrEmpty(Form.Ktype.Value.ToString()) ? "00000" : Form.Ktype.Value.ToString();
                    result["kfullname"] = string.IsNullOrEmpty(Form.Ktype.Text) ? "全部仓库" : Form.Ktype.Text;
                    result["klable"] = "仓        库";
                }
                if (Form.Ktype2.IsVisible)
                {
                    result["ktypeid2"] = string.IsNullOrEmpty(Form.Ktype2.Value.ToString()) ? "00000" : Form.Ktype2.Value.ToString();
                    result["kfullname2"] = string.IsNullOrEmpty(Form.Ktype2.Text) ? "全部仓库" : Form.Ktype2.Text;
                    result["klable2"] = Form.Ktype2.Label;
                }
                if (Form.Atype.IsVisible)
                {
                    result["atypeid"] = string.IsNullOrEmpty(Form.Atype.Value.ToString()) ? "00000" : Form.Atype.Value.ToString();
                    result["afullname"] = string.IsNullOrEmpty(Form.Atype.Text) ? "全部科目" : Form.Atype.Text;
                    result["alable"] = Form.Atype.Label;
                }
                
                if (Form.Rtype.IsVisible)
                {
                    result["rtypeid"] = string.IsNullOrEmpty(Form.Rtype.Value.ToString()) ? "00000" : Form.Rtype.Value.ToString();
                    result["rfullname"] = string.IsNullOrEmpty(Form.Rtype.Text) ? "全部地区" : Form.Rtype.Text;
                    result["rlable"] = Form.Rtype.Label;
                }
                result["mode"] = Form.ListType.Value;
            }

            if (mode.BillMode == InputBillMode.BuyBill)
            {
                // Each checked box contributes its fixed code and each unchecked box contributes
                // -1. For example, with only BillBuy checked, firstVchType is 34 and the other
                // four are -1. All five keys are written in this mode.
                result["firstVchType"] = (Form.BillBuy.IsChecked == true) ? 34 : -1 ;
                result["secondVchType"] = (Form.BillBuySale.IsChecked == true) ? 6 : -1 ;
                result["thirdVchType"] = (Form.BillBuySwitch.IsChecked == true) ? 143 : -1 ;
                result["fourthVchType"] = (Form.BillBorrowBuy.IsChecked == true) ? 73 : -1 ;
                result["fifthVchType"] = (Form.BillEntrustedBuy.IsChecked == true) ? 28 : -1 ;
            }

            // This follows the same scheme with the sale boxes and codes. With BillMode None, none
            // of these keys are written.
            if (mode.BillMode == InputBillMode.SaleBill)
            {
                result["firstVchType"] = (Form.BillSale.IsChecked == true) ? 11 : -1;
                result["secondVchType"] = (Form.BillSaleSale.IsChecked == true) ? 45 : -1;
                result["thirdVchType"] = (Form.BillSaleSwitch.IsChecked == true) ? 142 : -1;
                result["fourthVchType"] = (Form.BillBorrowSale.IsChecked == true) ? 89 : -1;
                result["fifthVchType"] = (Form.BillEntrustedSale.IsChecked == true) ? 26 : -1;
            }

        }

        internal void ListTypeChange(object sender, EventArgs e)
        {
            // "TE" disables Ptype, Btype, Etype and Ktype, and any other value re-enables them.
            // Vtype, Ktype2, Atype and Rtype are not touched. Disabled selectors stay visible, so
            // DoOK still writes their entries.
            if (Form.ListType.Value.ToString() == "TE")
            {
                Form.Ptype.IsEnabled = false;
                Form.Btype.IsEnabled = false;
                Form.Etype.IsEnabled = false;
                Form.Ktype.IsEnabled = false;
            }
            else
            {
                Form.Ptype.IsEnabled = true;
                Form.Btype.IsEnabled = true;
                Form.Etype.IsEnabled = true;
                Form.Ktype.IsEnabled = true;
            }
        }
        public void DoFormLoaded(object sender, EventArgs e)
        {
            // Every item in BaseTypePanel is cast to GraspXWSelectorEdit, so each must be one.
            // Focus is posted through the dispatcher so it runs after the current load handling,
            // and the loop stops at the first visible selector.
            foreach (GraspXWSelectorEdit item in Form.BaseTypePanel.Items)
            {
                if (item.IsVisible)
                {
                    Form.Dispatcher.BeginInvoke(() =>
                    {
                        item.Focus(true);
                    });//让焦点落到列表的第一个编辑框上
                    break;
                }
            }
        }

        public TBuyOrderDlyCondFormAction(TBuyOrderDlyCondFormForm form)
            : base(form)
        {
        }

        public TBuyOrderDlyCondFormAction()
        {
        }

        protected override TBuyOrderDlyCondFormForm CreateForm()
        {
            // The control names used throughout this class must exist in this gaml layout.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<TBuyOrderDlyCondFormForm>("Common/TBuyOrderDlyCondForm.gaml");
        }

    }

}
