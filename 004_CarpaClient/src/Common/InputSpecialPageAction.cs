/*
 * Builds a configurable query-condition dialog and turns the user's choices into a key/value
 * result. Initialize reads an InputMode and an integer type from PageParams, applies mode-supplied
 * selector mode names, then has CreatePage show, hide and label controls by those two values.
 * Initialize and InitData then adjust the layout further from SysData flags and service lookups.
 * Two handlers link the warehouse selector to the SLtype selector, and a third fills the XJtype
 * selector from a typed number. DoOK validates the dates and bill choices, saves the entered dates
 * through the service, and writes the selections into the public result map.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;


using CarpaClient;

using CarpaServer.Common.Proxy;
using Carpa.Net;
using Newtonsoft.Json.Linq;
using CarpaClientScheme.Input;

namespace CarpaClient.Common
{
    /// <summary>
    /// 通用输入条件
    /// </summary>
    public class InputSpecialPageAction : PageAction<InputSpecialPageForm, InputSpecialPageServiceProxy>
    {
        #region Field

        /// <summary>
        /// Configuration read once in Initialize. Its Units decide which selectors appear and are
        /// returned, its BillMode and DataMode pick the bill and date panels, and its ModeName,
        /// CaptionName and Other values rename selectors and labels.
        /// </summary>
        private InputMode mode;

        #endregion

        #region Property

        /// <summary>
        /// Page variant number, read from PageParams on every access rather than cached. Throughout
        /// the class, checks of this value such as type == 4 or type == 10 pick which panels,
        /// checks and result keys apply.
        /// </summary>
        private Int32 type
        {
            get
            {
                return PageParams.GetValue<Int32>("type");
            }
        }

        #endregion

        #region Method

        #region 覆盖函数
        /// <summary>
        /// Order matters: CreatePage sets the base visibility from type and mode, and the SysData
        /// blocks and InitData run after it so that they can override it. For example, CreatePage
        /// shows BillIsoSaleOder for type 4, and the TraDevVersion block then hides it again.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // A null default is passed, so a missing "mode" parameter yields null instead of an
            // InputMode.
            mode = PageParams.GetValue<InputMode>("mode", null);       
            // Runs before CreatePage so the selector mode names are already set when the selectors
            // are shown.
            CheckModeName();
            CreatePage();
            // Under the FINANCE flag the borrow bills are hidden and also unchecked, so DoOK
            // returns -1 for their vchtype slots.
            if (SysData.FINANCE)
            {
                Form.BillBorrowBuy.IsVisible = false;
                Form.BillBorrowBuy.IsChecked = false;
                Form.BillBorrowSale.IsVisible = false;
                Form.BillBorrowSale.IsChecked = false;
            }
            // For TraDevVersion 1, 2 or 3, both Iso bill options are hidden and unchecked. This
            // overrides the visibility that CreatePage gave BillIsoSaleOder for type 4.
            if (SysData.TraDevVersion == 2 || SysData.TraDevVersion ==3 || SysData.TraDevVersion == 1)
            {
                Form.BillIsoSale.IsVisible = false;
                Form.BillIsoSale.IsChecked = false;
                Form.BillIsoSaleOder.IsVisible = false;
                Form.BillIsoSaleOder.IsChecked = false;
            }
            // With MenType 2, pages of type 4, 8 or 12 show both JMD bill options already checked.
            // DoOK reads these checks into tenVchType and elevenVchType for types 4 and 12, or
            // into eightVchType and nineVchType for type 8.
            if (SysData.MenType == 2)
            {                
                if (type == 8 || type == 4 || type == 12)
                {
                    Form.BillJMDSale.IsVisible = true;
                    Form.BillJMDSale.IsChecked = true;
                    Form.BillJMDSaleTH.IsVisible = true;
                    Form.BillJMDSaleTH.IsChecked = true;
                }
            }
            InitData();
            // Pressing Enter in the XJ number box triggers the XJtype lookup in
            // DoXJnumberEnterPress.
            Form.XJnumber.EnterPress += new EventHandler<EnterPressEventArgs>(DoXJnumberEnterPress);
            // The warehouse-to-SLtype link is wired only on type 13 pages whose mode includes the
            // SLtype unit.
            if (mode.Units.Contains(InputUnit.SLtype) && type ==13)
            {
                Form.Ktype.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(DoKtypeSelectorSelected);
                Form.Ktype.Change +=new EventHandler(DoKtypeChange);
            }
        }
        /// <summary>
        /// 仓库修改，尺码清空
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoKtypeChange(object sender, EventArgs e)
        {
            // Passes an empty id and an empty name, which clears the SLtype choice so it cannot
            // stay tied to the previously chosen warehouse.
            ReportCommon.SetSelectorEdit(Form.SLtype, "","");   
        }

        /// <summary>
        /// 弹出的仓库指定到尺码条件中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoKtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // An empty warehouse text means nothing was picked, so the SLtype selector is left
            // unchanged.
            string KtypeId = Form.Ktype.Text.Trim();
            if (KtypeId == "")
            {
                return;
            }
            if (Form.Ktype.Value != null && !string.IsNullOrEmpty(Form.Ktype.Value.ToString()))
            {
                // Reloads the SLtype selector's mode from its TypeName and ModeName, then stamps
                // the chosen warehouse id on it. Later SLtype lookups therefore carry the selected
                // KtypeId.
                Form.SLtype.Mode = Tc.GraspSelectorManager.FindSelector(Form.SLtype.TypeName, Form.SLtype.ModeName);
                Form.SLtype.Mode.KtypeId = Form.Ktype.Value.ToString();
            }
        }

        void DoXJnumberEnterPress(object sender, EnterPressEventArgs e)
        {
            // Blank input is ignored, so no service call is made.
            string no = Form.XJnumber.Text.Trim();
            if (no == "")
            {
                return;
            }
            // When the service returns an object, the XJtype selector is set from its "xjtypeid"
            // and "xjfullname" entries, each defaulting to "". A null return leaves the selector
            // unchanged.
            IHashObject rtn = Service.GetXJtype(no);
            if (rtn != null)
            {
                ReportCommon.SetSelectorEdit(Form.XJtype, rtn.GetValue<string>("xjtypeid", ""), rtn.GetValue<string>("xjfullname", ""));
            }
        }
        /// <summary>
        /// Runs after CreatePage and may override it. For example, CreatePage shows Mdtype for type
        /// 11, but this method hides it again when MenType is 1.
        /// </summary>
        private void InitData()
        {
            //档口,查询档口信息
            if (type == 7 || type == 6)
            {
                // For types 6 and 7, a non-empty shop record from the service locks the Mdtype
                // selector and pre-fills it. Otherwise the selector stays as CreatePage left it.
                IHashObject menInfo = Service.GetMenInfo();
                if (menInfo != null && menInfo.Count > 0)
                {
                    Form.Mdtype.IsEnabled = false;
                    ReportCommon.SetSelectorEdit(Form.Mdtype, menInfo.GetValue<string>("menid"), menInfo.GetValue<string>("menname"));
                }
            }
            else
            {                
                // Every other type leaves the Mdtype selector editable.
                Form.Mdtype.IsEnabled = true;
            }

            if (type == 8)
            {
                // The stored day count is loaded here, and DoOK writes the edited value back with
                // SavaBHday.
                Form.BHDays.Text = this.Service.GetBHday().ToString();
            }
            if (type == 10)
            {
                Form.TitleLable.Text = "现金券查询";
            }
            if (type == 11 && SysData.MenType == 1)
            {
                Form.Mdtype.IsVisible = false;
            }
        }
        private void CheckModeName()
        {
            // An empty ModeName map leaves every selector on its default mode.
            if (mode.ModeName.Count == 0)
            {
                return;
            }
            foreach (String item in mode.ModeName.Keys)
            {
                // Each key names a selector, and its value is the mode name to apply to that
                // selector.
                SetModeName(item, mode.ModeName.GetValue<string>(item));
            }
        }
        /// <summary>
        /// Applies a mode name only when the value is non-empty and the mode's Units contain the
        /// matching InputUnit. Any key outside the listed cases, such as "Etype2", is ignored.
        /// </summary>
        private void SetModeName(string s, string modename)
        {
            if (String.IsNullOrEmpty(modename))
            {
                return;
            }
            switch (s)
            {
                case "Vchtype":
                    if (this.mode.Units.Contains(InputUnit.Vchtype))
                    {
                        this.Form.Vtype.ModeName = modename;
                    }
                    break;
                case "Ptype":
                    if (this.mode.Units.Contains(InputUnit.Ptype))
                    {
                        this.Form.Ptype.ModeName = modename;
                    }
                    break;
                case "Btype": 
                    if (this.mode.Units.Contains(InputUnit.Btype))
                    {
                        this.Form.Btype.ModeName = modename;
                    }
                    break;
                case "Etype":
                    if (this.mode.Units.Contains(InputUnit.Etype))
                    {
                        this.Form.Etype.ModeName = modename;
                    }
                    break;
                case "Ktype":
                    if (this.mode.Units.Contains(InputUnit.Ktype))
                    {
                        this.Form.Ktype.ModeName = modename;
                    }
                    break;
                case "Ktype2":
                    if (this.mode.Units.Contains(InputUnit.Ktype2))
                    {
                        this.Form.Ktype2.ModeName = modename;
                    }
                    break;
                case "Rtype": 
                    if (this.mode.Units.Contains(InputUnit.Rtype))
                    {
                        this.Form.Rtype.ModeName = modename;
                    }
                    break;
                case "Atype":
                    if (this.mode.Units.Contains(InputUnit.Atype))
                    {
                        this.Form.Atype.ModeName = modename;
                    }
                    break;
                case "Dtype":
                    if (this.mode.Units.Contains(InputUnit.Dtype))
                    {
                        this.Form.Dtype.ModeName = modename;
                    }
                    break;
                case "SLtype":
                    if (this.mode.Units.Contains(InputUnit.SLtype))
                    {
                        this.Form.SLtype.ModeName = modename;
                    }
                    break;
                default: 
                    break;
            }
        }
        #endregion

        #region 事件处理

        /// <summary>
        /// 创建界面
        /// </summary>
        public void CreatePage()
        {
            // Sets the default caption of the receivable/sales choice. Type 3 pages with
            // Product_Trade 0 or 4 then get a longer text that adds the bundle bill kinds.
            Form.ChooseAtypeS.Text = "销售单、销售退货单、收款单、销售换货单\n、销售订单";
            Form.AtypeType.IsVisible = type == 3;
            if (Form.AtypeType.IsVisible)
            {
                if (SysData.Product_Trade == 0 || SysData.Product_Trade == 4)
                {
                    Form.ChooseAtypeS.Text = "销售单、销售退货单、收款单、销售换货单\n、销售订单、组合套件销售单、组合套件销\n售订单";
                }
            }
            // The chained assignment makes all three bill options visible only on type 4 pages.
            // The next check then reveals BillCollectionSale alone for type 12.
            Form.BillSaleOrder.IsVisible = Form.BillIsoSaleOder.IsVisible = Form.BillCollectionSale.IsVisible = (type == 4);            
            if (type == 12)
            {
                Form.BillCollectionSale.IsVisible =true;
            }                       
            // With no units the whole base-type selector panel is hidden. DoOK likewise skips
            // every selector key and the Mdtype and dateTypeMode keys in that case.
            Form.BaseTypePanel.IsVisible = !(mode.Units.Count == 0);
            Form.DateType.IsVisible = type == 6;
            Form.Mdtype.IsVisible = (type == 5) || (type == 6) || (type == 7) || (type == 11);
            Form.DaysPanel.IsVisible = (type == 8);
            Form.YearMonthPanel.IsVisible = type == 9 ;
            Form.XJJPanel.IsVisible = (type == 10);
            // Each selector is shown exactly when its unit is in mode.Units. DoOK later tests
            // IsVisible to decide which ids to return, so this visibility also controls what ends
            // up in result.
            Form.Vtype.IsVisible =  mode.Units.Contains(InputUnit.Vchtype);
            Form.Ptype.IsVisible = mode.Units.Contains(InputUnit.Ptype);
            Form.Btype.IsVisible = mode.Units.Contains(InputUnit.Btype);
            Form.Etype.IsVisible = mode.Units.Contains(InputUnit.Etype);
            Form.Etype2.IsVisible = mode.Units.Contains(InputUnit.Etype2);
            Form.Ktype.IsVisible = mode.Units.Contains(InputUnit.Ktype);
            Form.Ktype2.IsVisible = mode.Units.Contains(InputUnit.Ktype2);
            Form.Atype.IsVisible = mode.Units.Contains(InputUnit.Atype);
            Form.Rtype.IsVisible = mode.Units.Contains(InputUnit.Rtype);
            Form.Dtype.IsVisible = mode.Units.Contains(InputUnit.Dtype);
            Form.SLtype.IsVisible = mode.Units.Contains(InputUnit.SLtype);

            // Input shows only the purchase bill group and Output shows only the sales group. All
            // hides both groups, and any other value shows neither.
            Form.ChoseBuyBill.IsVisible = mode.BillMode == InputBillMode.Input;
            Form.ChoseSaleBill.IsVisible = mode.BillMode == InputBillMode.Output;
            if (mode.BillMode==InputBillMode.All)
            {
                Form.ChoseSaleBill.IsVisible = Form.ChoseBuyBill.IsVisible = false;
            }
            // DataMode values without a case leave the date panel as the form defines it.
            switch (mode.DataMode)
            {
                case InputDataMode.NoDate:
                    Form.DataPanel.IsVisible = false;
                    break;
                case InputDataMode.BothDate:
                    Form.DataPanel.IsVisible = true;
                    Form.BeginDate.IsVisible = true;
                    Form.EndDate.IsVisible = true;
                    Form.SaveData.IsVisible = true;
                    break;
                case InputDataMode.SingleDate:
                    Form.DataPanel.IsVisible = true;
                    Form.BeginDate.IsVisible = true;
                    Form.EndDate.IsVisible = false;
                    Form.SaveData.IsVisible = true;
                    break;

            }
            // Type 0 pages show the time-segment panel and swap SaveData for SaveData2. DoOK reads
            // SaveData2 on this path when saving.
            if (type == 0)
            {
                Form.TimePanel.IsVisible = true;
                Form.SaveData.IsVisible = false;
                Form.SaveData2.IsVisible = true;
                Form.DataPanel.Caption = "设置日期";
            }
            if (type == 2)
            {
                Form.ChooseList.IsVisible = true;
                Form.Title = "条件选择";
                Form.TitleLable.Text = "条件选择";
            }
            // These Other-based label changes run before the CaptionName overrides, so a matching
            // CaptionName entry replaces them.
            if (mode.Other == "PRICE_VCHTYPE")
            {
                Form.Ktype.Label = "出库仓库";
                Form.Ktype2.Label = "入库仓库";
            }
            if (mode.Other == "cuxiao")
            {
                Form.Btype.Label = "适用客户";
                Form.Ktype.Label = "适用仓库";
            }
            if (mode.Other == "UpManagement" || mode.Other == "UpManagement2")
            {
                Form.Etype.Label = "制定人";
            }
            // The caption overrides change only the on-screen labels. DoOK still writes fixed text
            // for plable, blable, elable, klable and dlable, but copies the current label for
            // alable, rlable and klable2.
            if (mode.CaptionName.Count > 0)
            {
                if (mode.CaptionName.ContainsKey("DateCaption"))
                {
                    Form.BeginDate.Label = mode.CaptionName.GetValue<String>("DateCaption");
                }
                if (mode.CaptionName.ContainsKey("PTypeName"))
                {
                    Form.Ptype.Label = mode.CaptionName.GetValue<String>("PTypeName");
                }
                if (mode.CaptionName.ContainsKey("BTypeName"))
                {
                    Form.Btype.Label = mode.CaptionName.GetValue<String>("BTypeName");
                }
                if (mode.CaptionName.ContainsKey("DTypeName"))
                {
                    Form.Dtype.Label = mode.CaptionName.GetValue<String>("DTypeName");
                }
                if (mode.CaptionName.ContainsKey("RTypeName"))
                {
                    Form.Rtype.Label = mode.CaptionName.GetValue<String>("RTypeName");
                }
                if (mode.CaptionName.ContainsKey("ETypeName"))
                {
                    Form.Etype.Label = mode.CaptionName.GetValue<String>("ETypeName");
                }
                if (mode.CaptionName.ContainsKey("KTypeName"))
                {
                    Form.Ktype.Label = mode.CaptionName.GetValue<String>("KTypeName");
                }
                if (mode.CaptionName.ContainsKey("KTypeName2"))
                {
                    Form.Ktype2.Label = mode.CaptionName.GetValue<String>("KTypeName2");
                }
                if (mode.CaptionName.ContainsKey("DateGroupName"))
                {
                    Form.DataPanel.Caption = mode.CaptionName.GetValue<String>("DateGroupName");
                }
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoOK(Object sender, EventArgs e)
        {
            // Each check pairs a failure condition with its message. Dates are validated only when
            // their controls are visible, so a SingleDate page never compares an end date.
            UIUtils.CheckError((this.Form.BeginDate.Date == null && this.Form.BeginDate.IsVisible), "请输入开始时间！");
            UIUtils.CheckError((this.Form.EndDate.Date == null && this.Form.EndDate.IsVisible), "请输入结束时间！");
            UIUtils.CheckError((this.Form.BeginDate.Date > this.Form.EndDate.Date) && this.Form.BeginDate.IsVisible && this.Form.EndDate.IsVisible, "开始时间不能大于结束时间！");
            if (this.type == 4)
            {
                // Type 4 needs at least one of eleven bill checks. The type 12 list below leaves
                // out BillSaleOrder and BillIsoSaleOder, which CreatePage shows only for type 4.
                UIUtils.CheckError(!Form.BillSale.IsChecked && !Form.BillSaleSale.IsChecked && !Form.BillSaleSwitch.IsChecked && !Form.BillBorrowSale.IsChecked && !Form.BillEntrustedSale.IsChecked && !Form.BillCollectionSale.IsChecked && !Form.BillIsoSale.IsChecked && !Form.BillSaleOrder.IsChecked && !Form.BillIsoSaleOder.IsChecked && !Form.BillJMDSaleTH.IsChecked && !Form.BillJMDSale.IsChecked, "请选择至少一种单据！");
            }
            if (this.type == 12)
            {
                UIUtils.CheckError(!Form.BillSale.IsChecked && !Form.BillSaleSale.IsChecked && !Form.BillSaleSwitch.IsChecked && !Form.BillBorrowSale.IsChecked && !Form.BillEntrustedSale.IsChecked && !Form.BillCollectionSale.IsChecked && !Form.BillIsoSale.IsChecked   && !Form.BillJMDSaleTH.IsChecked && !Form.BillJMDSale.IsChecked, "请选择至少一种单据！");
            }
            if (this.type == 0)
            {
                // Both times get the same fixed date prefix, so only the time of day is compared.
                // For example, a begin of "09:00" against an end of "08:30" fails, and equal times
                // fail as well.
                UIUtils.CheckError(DateTime.Parse("2000-01-01 " + this.Form.BeginTime.Text) >= DateTime.Parse("2000-01-01 " + this.Form.EndTime.Text),"【分段开始时间】不能大于等于【分段结束时间】");
                // Persists dates, segment times and the parsed interval for the current user. The
                // empty callback means nothing here depends on the call's outcome.
                this.Service.SavaDataAndTime(this.Form.SaveData2.IsChecked, UserInfo.UserID, this.Form.BeginDate.Text, this.Form.EndDate.Text, this.Form.BeginTime.Text, this.Form.EndTime.Text, int.Parse(this.Form.TimeInterval.Text)
                    , delegate { return; });
            }
            else
            {
                this.Service.SavaData(this.Form.SaveData.IsChecked, UserInfo.UserID, this.Form.BeginDate.Text, this.Form.EndDate.Text, delegate { return; });
            }

            // Label and date mode are always returned. Date keys are added only for the date modes
            // that show those fields.
            this.result["lable"] = mode.Lable;
            this.result["datemode"] = mode.DataMode;
            if (mode.DataMode == InputDataMode.BothDate)
            {
                this.result["begindate"] = this.Form.BeginDate.Text;
                this.result["enddate"] = this.Form.EndDate.Text;
            }
            if (mode.DataMode == InputDataMode.SingleDate)
            {
                this.result["begindate"] = this.Form.BeginDate.Text;
            }
            if (mode.Units.Count != 0)
            {
                // Decides what an unselected visible selector returns. When it is true, the id and
                // name are both "". When it is false, the id is "00000" and the name is a fixed
                // all-items caption. For example, an empty Ptype gives "00000" and "全部商品".
                var isChoose = mode.NoChooseReturnEnpty;
                if (this.Form.Vtype.IsVisible)//单据
                {
                    this.result["vtypeid"] = String.IsNullOrEmpty(this.Form.Vtype.Value.ToString()) ? (isChoose ? "" : "00000") : this.Form.Vtype.Value.ToString();
                    this.result["vfullname"] = String.IsNullOrEmpty(this.Form.Vtype.Text) ? (isChoose ? "" : "全部单据") : this.Form.Vtype.Text;
                    this.result["vlable"] = this.Form.Vtype.Label;
                }
                if (this.Form.Ptype.IsVisible)
                {
                    this.result["ptypeid"] = String.IsNullOrEmpty(this.Form.Ptype.Value.ToString()) ? (isChoose ? "" : "00000") : this.Form.Ptype.Value.ToString();
                    this.result["pfullname"] = String.IsNullOrEmpty(this.Form.Ptype.Text) ? (isChoose ? "" : "全部商品") : this.Form.Ptype.Text;
                    this.result["plable"] = "商    品";
                }
                if (this.Form.Btype.IsVisible)
                {
                    this.result["btypeid"] = String.IsNullOrEmpty(this.Form.Btype.Value.ToString()) ? (isChoose ? "" : "00000") : this.Form.Btype.Value.ToString();
                    this.result["bfullname"] = String.IsNullOrEmpty(this.Form.Btype.Text) ? (isChoose ? "" : "全部单位") : this.Form.Btype.Text;
                    this.result["blable"] = "往来单位";
                }
                if (this.Form.Etype.IsVisible)
                {
                    this.result["etypeid"] = String.IsNullOrEmpty(this.Form.Etype.Value.ToString()) ? (isChoose ? "" : "00000") : this.Form.Etype.Value.ToString();
                    this.result["efullname"] = String.IsNullOrEmpty(this.Form.Etype.Text) ? (isChoose ? "" : "全部职员") : this.Form.Etype.Text;
                    this.result["elable"] = "内部职员";
                }
                // Type 1 returns the second staff selector whatever its visibility, although it
                // still sits inside the non-empty Units check.
                if (this.type == 1)
                {
                    this.result["etypeid2"] = String.IsNullOrEmpty(this.Form.Etype2.Value.ToString()) ? (isChoose ? "" : "00000"):this.Form.Etype2.Value.ToString();
                    this.result["efullname2"] = String.IsNullOrEmpty(this.Form.Etype2.Text) ? ( isChoose ? "" : "全部职员") : this.Form.Etype2.Text;
                    this.result["elable2"] = this.Form.Etype2.Label;
                }
                if (this.Form.Ktype.IsVisible)
                {
                    this.result["ktypeid"] = String.IsNullOrEmpty(this.Form.Ktype.Value.ToString()) ? (isChoose ? "" : "00000") : this.Form.Ktype.Value.ToString();
                    this.result["kfullname"] = String.IsNullOrEmpty(this.Form.Ktype.Text) ? (isChoose ? "" : "全部仓库") : this.Form.Ktype.Text;
                    this.result["klable"] = "仓    库";
                }
                if (this.Form.Dtype.IsVisible)
                {
                    this.result["dtypeid"] = String.IsNullOrEmpty(this.Form.Dtype.Value.ToString()) ? (isChoose ? "" : "00000") : this.Form.Dtype.Value.ToString();
                    this.result["dfullname"] = String.IsNullOrEmpty(this.Form.Dtype.Text) ? (isChoose ? "" : "全部部门") : this.Form.Dtype.Text;
                    this.result["dlable"] = "部    门";
                }
                if (this.Form.Ktype2.IsVisible)
                {
                    this.result["ktypeid2"] = String.IsNullOrEmpty(this.Form.Ktype2.Value.ToString()) ? (isChoose ? "" : "00000") : this.Form.Ktype2.Value.ToString();
                    this.result["kfullname2"] = String.IsNullOrEmpty(this.Form.Ktype2.Text) ? (isChoose ? "" : "全部仓库") : this.Form.Ktype2.Text;
                    this.result["klable2"] = this.Form.Ktype2.Label;
                }
                if (this.Form.Atype.IsVisible)
                {
                    this.result["atypeid"] = String.IsNullOrEmpty(this.Form.Atype.Value.ToString()) ? (isChoose ? "" : "00000") : this.Form.Atype.Value.ToString(); ;
                    this.result["afullname"] = String.IsNullOrEmpty(this.Form.Atype.Text) ? (isChoose ? "" : "全部科目") : this.Form.Atype.Text;
                    this.result["alable"] = this.Form.Atype.Label;
                }
                if (this.Form.Rtype.IsVisible)
                {
                    this.result["rtypeid"] = String.IsNullOrEmpty(this.Form.Rtype.Value.ToString()) ? (isChoose ? "" : "00000") : this.Form.Rtype.Value.ToString(); ;
                    this.result["rfullname"] = String.IsNullOrEmpty(this.Form.Rtype.Text) ? (isChoose ? "" : "全部地区") : this.Form.Rtype.Text;
                    this.result["rlable"] = this.Form.Rtype.Label;
                }
                if (this.type == 0)
                {
                    this.result["begintime"] = this.Form.BeginTime.Text;
                    this.result["endtime"] = this.Form.EndTime.Text;
                    this.result["interval"] = this.Form.TimeInterval.Text;
                }
                // The shop selector for types 5, 6, 7 and 11 always falls back to "00000" and
                // "全部门店" and ignores NoChooseReturnEnpty. It is written only when mode has units.
                if (this.type == 5 || this.type == 6 || this.type == 7 || this.type == 11)
                {
                    this.result["mdtypeid"] = String.IsNullOrEmpty(this.Form.Mdtype.Value.ToString()) ? "00000" : this.Form.Mdtype.Value.ToString();
                    this.result["mdfullname"] = String.IsNullOrEmpty(this.Form.Mdtype.Text) ? "全部门店" : this.Form.Mdtype.Text;
                    this.result["mdlable"] = this.Form.Mdtype.Label;
                }
                if (this.type == 6)
                {
                    // A checked PayDate returns 1, otherwise 0.
                    this.result["dateTypeMode"] = Form.PayDate.IsChecked ? 1 : 0;
                }
            }
            if (this.type == 3)
            {
                // A checked ChooseAtypeS returns "S", otherwise "R".
                this.result["cmode"] = Form.ChooseAtypeS.IsChecked ? "S" : "R";
            }
            if (this.type == 2)
            {
                // Selected index 0 returns the first fixed id, and any other index returns the
                // second.
                this.result["atypeid"] = (this.Form.ChooseType.SelectedIndex == 0 ? "0000100005" : "0000200001");
            }
            if (this.type == 8)
            {
                this.result["bhday"] = Form.BHDays.Text;
                // Returns the day count and also saves it, so InitData shows this value the next
                // time a type 8 page opens.
                this.Service.SavaBHday(Form.BHDays.Text, delegate { return; });
            }
            if (this.type == 9)
            {
                this.result["year"] = Form.Year.Text;
            }
            if (this.type == 10)
            {
                this.result["xjnumber"] = Form.XJnumber.Text;
                // An unselected XJtype returns "00000". The typed number is returned as entered.
                this.result["xjtypeid"] = String.IsNullOrEmpty(this.Form.XJtype.Value.ToString()) ? "00000" : this.Form.XJtype.Value.ToString();          
            }
            // Each slot holds its bill's vchtype code when that box is checked, and -1 when it is
            // not.
            if (this.mode.BillMode == InputBillMode.Input)
            {
                this.result["firstVchType"] = this.Form.BillBuy.IsChecked ? 34 : -1;//采购单
                this.result["secondVchType"] = this.Form.BillBuySale.IsChecked ? 6 : -1;//采购退货单
                this.result["thirdVchType"] = this.Form.BillBuySwitch.IsChecked ? 143 : -1;//采购换货单
                this.result["fourthVchType"] = this.Form.BillBorrowBuy.IsChecked ? 73 : -1;//采购借货单
                this.result["fifthVchType"] = this.Form.BillEntrustedBuy.IsChecked ? 28 : -1;//采购进代销单					
            }
            if (this.mode.BillMode == InputBillMode.Output)
			{
				this.result["firstVchType"] = this.Form.BillSale.IsChecked ? 11 : -1;//销售单
				this.result["secondVchType"] = this.Form.BillSaleSale.IsChecked ? 45 : -1;
				this.result["thirdVchType"] = this.Form.BillSaleSwitch.IsChecked ? 142 : -1;
				this.result["fourthVchType"] = this.Form.BillBorrowSale.IsChecked ? 89 : -1;//销售借入单					
				this.result["fifthVchType"] = this.Form.BillEntrustedSale.IsChecked ? 26 : -1;//销售出代销单					
                // sixVchType exists only for types 4 and 12. On other pages the key is not written
                // at all.
                if (this.type == 4 || this.type == 12)
                {
                    this.result["sixVchType"] = this.Form.BillCollectionSale.IsChecked ? 4: -1;//收款单
                }
				this.result["sevenVchType"] = this.Form.BillIsoSale.IsChecked ? 161 : -1;
				// Type 4 also gets the order slots eight and nine. Types 4 and 12 get the JMD
				// codes in slots ten and eleven.
				if (this.type == 4 || this.type == 12)
                {
                    if (this.type == 4)
                    {
                        this.result["eightVchType"] = this.Form.BillSaleOrder.IsChecked ? 8 : -1;//销售订单
                        this.result["nineVchType"] = this.Form.BillIsoSaleOder.IsChecked ? 160 : -1;
                    }
                    this.result["tenVchType"] = this.Form.BillJMDSale.IsChecked ? 185 : -1;//销售入档口单
                    this.result["elevenVchType"] = this.Form.BillJMDSaleTH.IsChecked ? 188 : -1;//销售退档口单                        
				}
                // Type 8 never reaches the block above, so the JMD codes use slots eight and nine
                // here. This matches the JMD checks that Initialize shows for type 8 when MenType
                // is 2.
                if (SysData.MenType == 2 && type == 8)
                {
                    this.result["eightVchType"] = this.Form.BillJMDSale.IsChecked ? 185 : -1;//销售入档口单
                    this.result["nineVchType"] = this.Form.BillJMDSaleTH.IsChecked ? 188 : -1;//销售退档口单 
                }
			}

        }

        #endregion

        #endregion

        #region 构造

        public InputSpecialPageAction(InputSpecialPageForm form)
            : base(form)
        {

        }

        public InputSpecialPageAction()
            : base()
        {

        }

        #endregion

        #region 函数

        /// <summary>
        /// Loads the dialog layout from the Common/InputSpecialPage.gaml definition.
        /// </summary>
        protected override InputSpecialPageForm CreateForm()
        {
            return GamlReader.LoadForm<InputSpecialPageForm>("Common/InputSpecialPage.gaml");
        }

        #endregion

        #region  Field
        /// <summary>
        /// Output map that DoOK fills. Which keys appear depends on type, mode.Units, DataMode and
        /// BillMode, so callers must allow for absent keys.
        /// </summary>
        public Carpa.Collections.IHashObject result = new Carpa.Collections.HashObject();
        #endregion  

    }
}
