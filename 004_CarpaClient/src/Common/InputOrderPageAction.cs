/*
 * Builds a query-condition dialog from an InputMode read from the page parameters, then gathers
 * the user's choices into a shared result hash. Initialize reads the mode, calls CheckModeName and
 * then CreatePage. CreatePage adds one selector per unit in mode.Units, in that order, and adds
 * special controls and labels keyed on mode.Other and mode.CaptionName. DoOnLoaded and
 * DoEnterPress move focus from the first selector through the last and on to the begin-date box.
 * DoOK validates the dates, sends them to the service, and writes ids, display names, labels and
 * bill-type codes into result for the caller to read.
 */
using CarpaClientScheme.Input;
namespace CarpaClient.Common
{
    using System;
    using System.Windows;
    using CarpaServer.Common.Proxy;
    using GraspControls;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using Carpa.Collections;
    using Carpa.Net;
    using CarpaClient.Base;
    using System.Windows.Input;
    using InputMode = CarpaClientScheme.Input.InputMode;
    /// <summary>
    /// Page action that pairs the form loaded from the input-page gaml with its service proxy.
    /// </summary>
    public class InputOrderPageAction : PageAction<InputOrderPageForm, InputOrderPageServiceProxy>
    {
        /// <summary>
        /// Wraps a form that already exists instead of loading one through CreateForm.
        /// </summary>
        public InputOrderPageAction(InputOrderPageForm form) : base(form)
        {

        }
        public InputOrderPageAction()
        {

        }
        /// <summary>
        /// Describes which fields, date inputs and bill choices the page shows. It is set in
        /// Initialize, and every later method reads it.
        /// </summary>
        InputMode mode;
        /// <summary>
        /// Output of DoOK, keyed by strings such as "ptypeid" or "begindate". It is public so the
        /// caller can read the chosen conditions after the page closes. The same instance is
        /// reused, so a second DoOK overwrites keys but keeps any keys it does not set again.
        /// </summary>
        public IHashObject result = new HashObject();
        /// <summary>
        /// Loads the page layout from gaml. BaseTypePanel, DataPanel, the date boxes and the bill
        /// checkboxes used below come from that layout.
        /// </summary>
        protected override InputOrderPageForm CreateForm()
        {
            return GamlReader.LoadForm<InputOrderPageForm>("Common/InputOrderPage.gaml");
        }
        /// <summary>
        /// The base initialization runs first so that PageParams and Form are available. The mode
        /// is read with a null default under the "mode" key.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.mode = this.PageParams.GetValue<InputMode>("mode", null);
            this.CheckModeName();
            this.CreatePage();
        }
        /// <summary>
        /// Applies each entry of mode.ModeName to the matching selector through SetModeName. It
        /// returns at once when the dictionary is empty.
        /// </summary>
        private void CheckModeName()
        {
            if (this.mode.ModeName.Count == 0)
                return;
            foreach (string s in mode.ModeName.Keys)
            {
                SetModeName(s, this.mode.ModeName.GetValue<string>(s));
            }
        }

        /// <summary>
        /// Sets ModeName on the selector named by key s, but only when the mode includes the
        /// matching unit. An empty or null value leaves the selector unchanged. Keys outside the
        /// listed cases are ignored. For example, key "Ptype" with value "x" sets ModeName on the
        /// "Ptype" control only if mode.Units contains PType.
        /// </summary>
        private void SetModeName(string s,string modename){
            if (string.IsNullOrEmpty(modename))
                return;
            switch (s)
            { 
                // The key "Vchtype" differs from the control name "Vtype"; the other keys match
                // their control names exactly.
                case "Vchtype" :
                     if(this.mode.Units.Contains(InputUnit.VchType))
                        base.Form.FindControl<GraspXWSelectorEdit>("Vtype").ModeName=modename;
					 break;
				case "Ptype":
					 if(this.mode.Units.Contains(InputUnit.PType))
                        base.Form.FindControl<GraspXWSelectorEdit>("Ptype").ModeName=modename;
					 break;
				case "Btype":
					 if(this.mode.Units.Contains(InputUnit.BType))
                        base.Form.FindControl<GraspXWSelectorEdit>("Btype").ModeName=modename;
					 break;
				case "Etype":
					 if(this.mode.Units.Contains(InputUnit.EType))
                        base.Form.FindControl<GraspXWSelectorEdit>("Etype").ModeName=modename;
					 break;
				case "Ktype":
					 if(this.mode.Units.Contains(InputUnit.KType))
                        base.Form.FindControl<GraspXWSelectorEdit>("Ktype").ModeName=modename;
					 break;
				case "Ktype2":
					 if(this.mode.Units.Contains(InputUnit.KType2))
                        base.Form.FindControl<GraspXWSelectorEdit>("Ktype2").ModeName=modename;
					 break;
				case "Rtype":
					 if(this.mode.Units.Contains(InputUnit.RType))
                        base.Form.FindControl<GraspXWSelectorEdit>("Rtype").ModeName=modename;
					 break;
				case "Atype":
					 if(this.mode.Units.Contains(InputUnit.AType))
                        base.Form.FindControl<GraspXWSelectorEdit>("Atype").ModeName=modename;
					 break;
				default:
					break;
            }
        }
        #region 创建页面
        public void AddOther()
        {

        }

        /// <summary>
        /// Builds the visible condition controls from mode. Each selector is added both to
        /// Form.Controls and to BaseTypePanel, so panel order follows the order of mode.Units. The
        /// code below depends on that order when it picks the first and last panel item.
        /// </summary>
        public void CreatePage()
        {
            // With no units the whole selector panel is hidden, and later focus handling skips the
            // panel.
            Form.BaseTypePanel.IsVisible = !(mode.Units.Count == 0);
            foreach (InputUnit item in mode.Units)
            {
                switch (item)
                {
                    case InputUnit.VchType:
                        // Each unit reads an optional label from a page parameter ending in
                        // "lable". An empty string, which is also the default, falls back to the
                        // built-in label written in the initializer.
                        string vchlable = base.PageParams.GetValue<string>("vtypelable", "");
                        // DataField names the key under which the selected id is bound. Name is
                        // the key that FindControl, SetModeName and DoOK use to look this control
                        // up again.
                        var vchtype = new GraspXWSelectorEdit { Name = "Vtype", Width = 170, Label = vchlable == "" ? "单据类型" : vchlable, ModeName = "vtype", TypeName = "vtype", DataField = "vtypeid", LabelAlignLength = 4 };
                        vchtype.EnterPress += DoEnterPress;
                        Form.Controls.Add(vchtype);
                        Form.BaseTypePanel.Items.Add(vchtype);
                        break;
                    case InputUnit.PType:
                        string ptypelable = base.PageParams.GetValue<string>("ptypelable", "");
                        var ptype = new GraspXWSelectorEdit { Name = "Ptype", Width = 170, Label = ptypelable == "" ? "商品全名" : ptypelable, ModeName = "palltypemode", TypeName = "ptype", DataField = "ptypeid", DisplayField = "pfullname", LabelAlignLength = 4 };
                        ptype.EnterPress += DoEnterPress;
                        Form.Controls.Add(ptype);
                        Form.BaseTypePanel.Items.Add(ptype);
                        break;
                    case InputUnit.BType:
                        string btypelable = base.PageParams.GetValue<string>("btypelable", "");
                        var btype = new GraspXWSelectorEdit { Name = "Btype", Width = 170, Label = btypelable == "" ? "单位全名" : btypelable, ModeName = "balltypemode", TypeName = "btype", DataField = "btypeid", DisplayField = "bfullname", LabelAlignLength = 4 };
                        btype.EnterPress += DoEnterPress;
                        Form.Controls.Add(btype);
                        Form.BaseTypePanel.Items.Add(btype);
                        break;
                    case InputUnit.EType:
                        string etypelable = base.PageParams.GetValue<string>("etypelable", "");
                        var etype = new GraspXWSelectorEdit { Name = "Etype", Width = 170, Label = etypelable == "" ? "职员全名" : etypelable, ModeName = "ealltypemode", TypeName = "etype", DataField = "etypeid", DisplayField = "efullname", LabelAlignLength = 4 };
                        etype.EnterPress += DoEnterPress;
                        Form.Controls.Add(etype);
                        Form.BaseTypePanel.Items.Add(etype);
                        break;
                    // The second staff selector uses the same type and mode as Etype but is found
                    // under the name "Etype2". DoOK reports it under the keys ending in "2".
                    case InputUnit.EType2:
                        string etypelable2 = base.PageParams.GetValue<string>("etypelable2", "");
                        var etype2 = new GraspXWSelectorEdit { Name = "Etype2", Width = 170, Label = etypelable2 == "" ? "职员全名" : etypelable2, ModeName = "ealltypemode", TypeName = "etype", DataField = "etypeid", DisplayField = "efullname", LabelAlignLength = 4 };
                        etype2.EnterPress += DoEnterPress;
                        Form.Controls.Add(etype2);
                        Form.BaseTypePanel.Items.Add(etype2);
                        break;
                    case InputUnit.KType:
                        string ktypelable = base.PageParams.GetValue<string>("ktypelable", "");
                        var ktype = new GraspXWSelectorEdit { Name = "Ktype", Width = 170, Label = ktypelable == "" ? "仓库全名" : ktypelable, ModeName = "kalltypemode", TypeName = "ktype", DataField = "ktypeid", DisplayField = "kfullname", LabelAlignLength = 4 };
                        ktype.EnterPress += DoEnterPress;
                        Form.Controls.Add(ktype);
                        Form.BaseTypePanel.Items.Add(ktype);
                        break;
                    // The second store selector binds to "ktypeid2" and "kfullname2", which keeps
                    // it apart from the first store selector.
                    case InputUnit.KType2:
                        string ktypelable2 = base.PageParams.GetValue<string>("ktypelable2", "");
                        var ktype2 = new GraspXWSelectorEdit { Name = "Ktype2", Width = 170, Label = ktypelable2 == "" ? "入库仓库" : ktypelable2, ModeName = "kalltypemode", TypeName = "ktype", DataField = "ktypeid2", DisplayField = "kfullname2", LabelAlignLength = 4 };
                        ktype2.EnterPress += DoEnterPress;
                        Form.Controls.Add(ktype2);
                        Form.BaseTypePanel.Items.Add(ktype2);
                        break;
                    case InputUnit.AType:
                        string atypelable = base.PageParams.GetValue<string>("atypelable", "");
                        // Only the account selector sets Subjecttype. The value 20 is passed
                        // through as given.
                        var atype = new GraspXWSelectorEdit { Name = "Atype", Width = 170, Label = atypelable == "" ? "账户" : atypelable, Subjecttype = 20, ModeName = "atype", TypeName = "atype",  DisplayField = "afullname", DataField = "atypeid", LabelAlignLength = 4 };
                        atype.EnterPress += DoEnterPress;
                        Form.Controls.Add(atype);
                        Form.BaseTypePanel.Items.Add(atype);
                        break;
                    case InputUnit.RType:
                        string rtypelable = base.PageParams.GetValue<string>("rtypelable", "");
                        var rtype = new GraspXWSelectorEdit { Name = "Rtype", Width = 170, Label = rtypelable == "" ? "地区" : rtypelable, ModeName = "rtype", TypeName = "rtype", DisplayField = "rfullname", DataField = "rtypeid", LabelAlignLength = 4 };
                        rtype.EnterPress += DoEnterPress;
                        Form.Controls.Add(rtype);
                        Form.BaseTypePanel.Items.Add(rtype);
                        break;
                    default:
                        break;
                }
            }
            #region 销售明细查询增加明细状态
            // Only this mode adds a status drop-down. It is appended after all selectors, so it
            // becomes the last panel item, and DoOnLoaded depends on that.
            if (mode.Other == "sdcxdmxcx")
            {
                // SelectedIndex 0 selects the first item added below, the one with Value 0.
                var status = new GraspDropDownEdit
                {
                    DropDownStyle = DropDownStyle.DropDownList,
                    Name = "Status",
                    Label = "状态",
                    Width = 170,
                    SelectedIndex = 0,
                };
                // Values 0 through 5 follow the order in which the items are added.
                status.Items.Add(new ListItem { Text = "全部", Value = 0 });
                status.Items.Add(new ListItem { Text = "未审核", Value = 1 });
                status.Items.Add(new ListItem { Text = "审核未执行", Value = 2 });
                status.Items.Add(new ListItem { Text = "执行中", Value = 3 });
                status.Items.Add(new ListItem { Text = "终止", Value = 4 });
                status.Items.Add(new ListItem { Text = "完成", Value = 5 });
                Form.Controls.Add(status);
                Form.BaseTypePanel.Items.Add(status);
            }
            #endregion
            // Buy shows only the purchase bill choices and Sale shows only the sales ones. Full
            // and any other bill mode leave both hidden.
            Form.ChoseBuyBill.IsVisible = this.mode.BillMode == InputBillMode.Buy;
            Form.ChoseSaleBill.IsVisible = this.mode.BillMode == InputBillMode.Sale;
            if (this.mode.BillMode == InputBillMode.Full) { Form.ChoseSaleBill.IsVisible = Form.ChoseBuyBill.IsVisible = false; }

            // DateRange shows both date boxes, Date shows only the begin date, and None hides the
            // whole date panel. Any other value leaves the panel as the gaml defined it.
            switch (this.mode.DataMode)
            {
                case InputDataMode.None:
                    Form.DataPanel.IsVisible = false;
                    break;
                case InputDataMode.DateRange:
                    Form.DataPanel.IsVisible = true;
                    Form.BeginDate.IsVisible =Form.EndDate.IsVisible =Form.SaveData.IsVisible=true;
                    break;
                case InputDataMode.Date:
                    Form.DataPanel.IsVisible = true;
                    Form.BeginDate.IsVisible = Form.SaveData.IsVisible=true;
                    Form.EndDate.IsVisible = false;
                    break;
            }
            // This relabels controls created above, so it expects the mode to include both KType
            // and KType2.
            if (this.mode.Other == "PRICE_VCHTYPE")
            {
                Form.FindControl<GraspXWSelectorEdit>("Ktype").Label = "出库仓库";
                Form.FindControl<GraspXWSelectorEdit>("Ktype2").Label = "入库仓库";
            }
            // This relabels the Btype and Ktype selectors, so it expects the mode to include those
            // units.
            if (this.mode.Other == "cuxiao")
            {
                Form.FindControl<GraspXWSelectorEdit>("Btype").Label = "适用客户";
                Form.FindControl<GraspXWSelectorEdit>("Ktype").Label = "适用仓库";
            }
            #region 商品成本表状态控制
            // Both UpManagement variants relabel the Etype selector, so they expect the mode to
            // include EType.
            if (this.mode.Other == "UpManagement" || this.mode.Other == "UpManagement2")
                Form.FindControl<GraspXWSelectorEdit>("Etype").Label = "制定人";
            #endregion
            //特殊条件查询对应的字段名替换
            if (this.mode.CaptionName.Count > 0)
            {
                // CaptionName overrides run after the label changes keyed on mode.Other, so a
                // caption given here replaces them. Each key expects its control to exist, except
                // DateCaption and DateGroupName, which target gaml-defined parts.
                if (this.mode.CaptionName.ContainsKey("DateCaption"))
                {
                    Form.BeginDate.Label = this.mode.CaptionName.GetValue<string>("DateCaption");
                }
                if (this.mode.CaptionName.ContainsKey("PTypeName"))
                {
                    Form.FindControl<GraspXWSelectorEdit>("Ptype").Label = this.mode.CaptionName.GetValue<string>("PTypeName");
                }
                if (this.mode.CaptionName.ContainsKey("BTypeName"))
                {
                    Form.FindControl<GraspXWSelectorEdit>("Btype").Label = this.mode.CaptionName.GetValue<string>("BTypeName");
                }
                if (this.mode.CaptionName.ContainsKey("RTypeName"))
                {
                    Form.FindControl<GraspXWSelectorEdit>("Rtype").Label = this.mode.CaptionName.GetValue<string>("RTypeName");
                }
                if (this.mode.CaptionName.ContainsKey("ETypeName"))
                {
                    Form.FindControl<GraspXWSelectorEdit>("Etype").Label = this.mode.CaptionName.GetValue<string>("ETypeName");
                }
                if (this.mode.CaptionName.ContainsKey("KTypeName"))
                {
                    Form.FindControl<GraspXWSelectorEdit>("Ktype").Label = this.mode.CaptionName.GetValue<string>("KTypeName");
                }
                if (this.mode.CaptionName.ContainsKey("KTypeName2"))
                {
                    Form.FindControl<GraspXWSelectorEdit>("Ktype2").Label = this.mode.CaptionName.GetValue<string>("KTypeName2");
                }
                if (this.mode.CaptionName.ContainsKey("DateGroupName"))
                {
                    Form.DataPanel.Caption = this.mode.CaptionName.GetValue<string>("DateGroupName");
                }
                // The spacer is hidden only when there are no units and at least one caption
                // override is present, because this check sits inside the CaptionName block.
                if (this.mode.Units.Count == 0)
                {
                    this.Form.FirstSpace.IsVisible = false;
                }
            }
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// Enter handler attached to every selector. When Enter is pressed in the selector at panel
        /// index Units.Count - 1, which is the last selector, and the begin date is shown, focus
        /// jumps to the begin date. For example, with units [PType, BType], index 1 is Btype, so
        /// Enter there moves focus to the date box and Enter in Ptype does nothing here. The status
        /// drop-down comes after all selectors, so it never shifts this index.
        /// </summary>
        internal void DoEnterPress(object sender, EnterPressEventArgs e)
        {
            var item = sender as GraspXWSelectorEdit;
            if (item.Name.Equals((Form.BaseTypePanel.Items[mode.Units.Count - 1] as GraspXWSelectorEdit).Name) && Form.BeginDate.IsVisible)
            {
                Form.BeginDate.Focus();
            }
        }

        /// <summary>
        /// Confirms the page. It validates the dates, persists the date choice through the service,
        /// and then fills result.
        /// </summary>
        public void DoOK(object sender, EventArgs e)
        {
            // Each condition is true only for an input that is visible and wrong: a blank begin or
            // end date, or a begin date later than the end date. In the comparison, a missing date
            // on either side makes ">" false, so a blank date is reported only by the earlier
            // checks.
            UIUtils.CheckError(!this.Form.BeginDate.Date.HasValue && this.Form.BeginDate.IsVisible, "请输入开始时间！");
            UIUtils.CheckError(!this.Form.EndDate.Date.HasValue && this.Form.EndDate.IsVisible, "请输入结束时间！");
            UIUtils.CheckError(this.Form.BeginDate.Date > this.Form.EndDate.Date && this.Form.BeginDate.IsVisible && this.Form.EndDate.IsVisible, "开始时间不能大于结束时间！");

            // Sends the save-dates checkbox state, the current user id and both date texts. The
            // completion callback is empty, and result is filled right away without waiting for
            // the reply.
            base.Service.SavaData(this.Form.SaveData.IsChecked, CarpaClient.UserInfo.UserID, this.Form.BeginDate.Text, this.Form.EndDate.Text, 
                delegate {
                });
            // The label, the date mode and the date texts are written whatever units the page has.
            // DateRange writes both dates, Date writes only "begindate", and None writes no date
            // key.
            result["lable"] = this.mode.Lable;
            result["datemode"] = this.mode.DataMode;
            if (this.mode.DataMode == InputDataMode.DateRange)
            {
                result["begindate"] = this.Form.BeginDate.Text;
                result["enddate"] = this.Form.EndDate.Text;
            }
            if (this.mode.DataMode == InputDataMode.Date)
            {
                result["begindate"] = this.Form.BeginDate.Text;
            }
            // For each selector found by name, this writes three keys: the id, the display name
            // and a label. An empty id becomes "00000" and an empty name becomes an "all …" text.
            // For example, a blank product selector gives ptypeid "00000" plus the all-products
            // text. Product, unit, staff and store use fixed label texts. The voucher,
            // second-staff, second-store and account selectors copy the control's current label,
            // so relabels made in CreatePage reach the caller for those four.
            if (this.mode.Units.Count != 0)
            {
                if (Form.FindControl<GraspXWSelectorEdit>("Vtype") != null)
                {
                    result["vtypeid"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Vtype").Value.ToString()) ? "00000" : Form.FindControl<GraspXWSelectorEdit>("Vtype").Value.ToString();
                    result["vfullname"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Vtype").Text) ? "全部单据" : Form.FindControl<GraspXWSelectorEdit>("Vtype").Text;
                    result["vlable"] = Form.FindControl<GraspXWSelectorEdit>("Vtype").Label;
                }
                if (Form.FindControl<GraspXWSelectorEdit>("Ptype") != null)
                {
                    result["ptypeid"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Ptype").Value.ToString()) ? "00000" : Form.FindControl<GraspXWSelectorEdit>("Ptype").Value.ToString();
                    result["pfullname"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Ptype").Text) ? "全部商品" : Form.FindControl<GraspXWSelectorEdit>("Ptype").Text;
                    result["plable"] = "商    品";
                }
                if (Form.FindControl<GraspXWSelectorEdit>("Btype") != null)
                {
                    result["btypeid"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Btype").Value.ToString()) ? "00000" : Form.FindControl<GraspXWSelectorEdit>("Btype").Value.ToString();
                    result["bfullname"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Btype").Text) ? "全部单位" : Form.FindControl<GraspXWSelectorEdit>("Btype").Text;
                    result["blable"] = "往来单位";
                }
                if (Form.FindControl<GraspXWSelectorEdit>("Etype") != null)
                {
                    result["etypeid"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Etype").Value.ToString()) ? "00000" : Form.FindControl<GraspXWSelectorEdit>("Etype").Value.ToString();
                    result["efullname"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Etype").Text) ? "全部职员" : Form.FindControl<GraspXWSelectorEdit>("Etype").Text;
                    result["elable"] = "内部职员";
                }
                if (Form.FindControl<GraspXWSelectorEdit>("Etype2") != null)
                {
                    result["etypeid2"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Etype2").Value.ToString()) ? "00000" : Form.FindControl<GraspXWSelectorEdit>("Etype2").Value.ToString();
                    result["efullname2"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Etype2").Text) ? "全部职员" : Form.FindControl<GraspXWSelectorEdit>("Etype2").Text;
                    result["elable2"] = Form.FindControl<GraspXWSelectorEdit>("Etype2").Label;
                }
                if (Form.FindControl<GraspXWSelectorEdit>("Ktype") != null)
                {
                    result["ktypeid"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Ktype").Value.ToString()) ? "00000" : Form.FindControl<GraspXWSelectorEdit>("Ktype").Value.ToString();
                    result["kfullname"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Ktype").Text) ? "全部仓库" : Form.FindControl<GraspXWSelectorEdit>("Ktype").Text;
                    result["klable"] = "仓    库";
                }
                if (Form.FindControl<GraspXWSelectorEdit>("Ktype2") != null)
                {
                    result["ktypeid2"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Ktype2").Value.ToString()) ? "00000" : Form.FindControl<GraspXWSelectorEdit>("Ktype2").Value.ToString();
                    result["kfullname2"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Ktype2").Text) ? "全部仓库" : Form.FindControl<GraspXWSelectorEdit>("Ktype2").Text;
                    result["klable2"] = Form.FindControl<GraspXWSelectorEdit>("Ktype2").Label;
                }
                if (Form.FindControl<GraspXWSelectorEdit>("Atype") != null)
                {
                    result["atypeid"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Atype").Value.ToString()) ? "00000" : Form.FindControl<GraspXWSelectorEdit>("Atype").Value.ToString();
                    result["afullname"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Atype").Text) ? "全部科目" : Form.FindControl<GraspXWSelectorEdit>("Atype").Text;
                    result["alable"] = Form.FindControl<GraspXWSelectorEdit>("Atype").Label;
                }
            }

            // Each of the five checkboxes maps to one slot. A checked box writes its fixed numeric
            // code and an unchecked one writes -1. Sale mode fills the same five keys with its own
            // codes. Full mode writes none of these keys.
            if (this.mode.BillMode == InputBillMode.Buy)
            {
                result["firstVchType"] = Form.BillBuy.IsChecked ? 34 : -1;
                result["secondVchType"] = Form.BillBuySale.IsChecked ? 6 : -1;
                result["thirdVchType"] = Form.BillBuySwitch.IsChecked ? 143 : -1;
                result["fourthVchType"] = Form.BillBorrowBuy.IsChecked ? 73 : -1;
                result["fifthVchType"] = Form.BillEntrustedBuy.IsChecked ? 28 : -1;
            }
            if (this.mode.BillMode == InputBillMode.Sale)
            {
                result["firstVchType"] = Form.BillSale.IsChecked ? 11 : -1;
                result["secondVchType"] = Form.BillSaleSale.IsChecked ? 45 : -1;
                result["thirdVchType"] = Form.BillSaleSwitch.IsChecked ? 142 : -1;
                result["fourthVchType"] = Form.BillBorrowSale.IsChecked ? 89 : -1;
                result["fifthVchType"] = Form.BillEntrustedSale.IsChecked ? 26 : -1;
            }
        }

        /// <summary>
        /// Runs when the form has loaded. It sets the first focus and hooks the last panel item so
        /// that Tab, and for the status mode also Enter, leads to the begin date. BeginInvoke
        /// queues the focus change on the dispatcher, so it runs after the load handler returns.
        /// </summary>
        internal void DoOnLoaded(object sender, EventArgs e)
        {
            // The status mode starts at the Btype selector rather than the first panel item, so it
            // expects that mode to include BType.
            if (mode.Other == "sdcxdmxcx")
            {
                this.Form.Dispatcher.BeginInvoke(delegate
                {
                        this.Form.FindControl<GraspXWSelectorEdit>("Btype").Focus(true);
                });
            }
            else if (this.Form.BaseTypePanel.Items.Count > 0)//不根据OnFocus的先后顺序去判断先激活哪个控件
            {
                this.Form.Dispatcher.BeginInvoke(delegate
                {
                    ((GraspXWSelectorEdit)this.Form.BaseTypePanel.Items[0]).Focus(true);
                });
            }
            // In the status mode the last panel item is the drop-down added in CreatePage. Key
            // codes 9 (Tab) and 13 (Enter) both queue a move to the begin date.
            if (mode.Other == "sdcxdmxcx")
            {
                var lastItem = Form.BaseTypePanel.Items[Form.BaseTypePanel.Items.Count - 1] as GraspDropDownEdit;
                lastItem.KeyDown += delegate(object sender1, KeyEventArgs e1)
                {
                    if (e1.PlatformKeyCode == 9 || e1.PlatformKeyCode == 13)
                        this.Form.Dispatcher.BeginInvoke(delegate
                        {
                            this.Form.BeginDate.Focus();
                        });
                };
            }
            else if (Form.BaseTypePanel.Items.Count > 0)
            {
                var lastItem = Form.BaseTypePanel.Items[Form.BaseTypePanel.Items.Count - 1] as GraspXWSelectorEdit;
                lastItem.KeyDown += delegate(object sender1, KeyEventArgs e1)
                {
                    if (e1.PlatformKeyCode == 9)
                        this.Form.Dispatcher.BeginInvoke(delegate
                        {
                            this.Form.BeginDate.Focus();
                        });
                };
            }
        }
        #endregion
    }
}
