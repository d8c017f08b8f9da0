/*
 * Builds and reads a query-condition page whose visible inputs are chosen at run time by an
 * InputMode passed in the page parameters under "mode". Initialize reads that mode, applies
 * selector mode names, builds the selector controls with CreatePage, and then adjusts the goods
 * selector. CreatePage adds one selector per listed unit and shows or hides the bill group and
 * date panel. DoEnterPress and DoOnLoaded move keyboard focus through the page. DoOK validates the
 * dates and writes every chosen condition into the shared result map, so it must run after
 * CreatePage has created the controls it looks up by name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CarpaServer.Common.Proxy;
using GraspControls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Tc;
using Galbenia.Windows.Common;
using CarpaClientScheme.Input;
using InputMode = CarpaClientScheme.Input.InputMode;

namespace CarpaClient.Common {
    /// <summary>
    /// Page action for the condition page; all state lives in the form, the mode read in Initialize
    /// and the result map filled by DoOK.
    /// </summary>
    public class TBrCondSaleAnalyAction : PageAction<TBrCondSaleAnalyForm,TBrCondSaleAnalyServiceProxy> {
        /// <summary>
        /// Output map that DoOK fills with ids, names, labels, dates and bill codes; nothing in
        /// this class reads it back, and one instance is reused across DoOK calls.
        /// </summary>
        public IHashObject result = new HashObject();
        public TBrCondSaleAnalyAction(TBrCondSaleAnalyForm form)
            : base(form) {
        }

        public TBrCondSaleAnalyAction() { }

        /// <summary>
        /// Loads the page layout from the gaml resource path; the controls this class uses by
        /// property, such as BaseTypePanel, DataPanel and the bill check boxes, come from that
        /// layout.
        /// </summary>
        protected override TBrCondSaleAnalyForm CreateForm() {
            return GamlReader.LoadForm<TBrCondSaleAnalyForm>("Common/TBrCondSaleAnaly.gaml");
        }
        
        /// <summary>
        /// Set once in Initialize and read by every later step, so a page opened without a "mode"
        /// parameter leaves it null and CheckModeName fails on its first access.
        /// </summary>
        private InputMode mode = null;
        /// <summary>
        /// The order matters: the mode must be read before anything else, and initSelector runs
        /// after CreatePage because it looks up the "Ptype" control that CreatePage adds.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            this.mode = this.PageParams.GetValue<InputMode>("mode", null);
            CheckModeName();
            CreatePage();
            initSelector();

        }
        /// <summary>
        /// 设置商品选择框
        /// </summary>
        private void initSelector() {
            // Only the pair vchmode "ask" with SysData.MenType 1 changes anything; any other
            // vchmode, including the empty default, leaves the goods selector as CreatePage built
            // it.
            var vchmode = this.PageParams.GetValue<string>("vchmode", string.Empty); //用来表示是要货分析窗口
            if (vchmode == "ask" && CarpaClient.SysData.MenType == 1) {
                // FindControl returns null for an absent control, as DoOK's null checks rely on,
                // so this branch needs a PType unit in the mode or the next line fails.
                var etypeSelector = this.Form.FindControl<GraspXWSelectorEdit>("Ptype");
                // The selector mode is fetched by the control's TypeName and ModeName, given the
                // extra "mentype" parameter, and assigned back to the same control.
                var selectorMode = GraspSelectorManager.FindSelector(etypeSelector.TypeName, etypeSelector.ModeName);
                selectorMode.Param["mentype"] = 1;
                this.Form.FindControl<GraspXWSelectorEdit>("Ptype").Mode = selectorMode;
            }
        }

        /// <summary>
        /// 设置选择框的模式名
        /// </summary>
        private void CheckModeName() {
            // An empty ModeName map means no selector mode names are overridden.
            if (mode.ModeName.Count == 0) {
                return;
            }
            // Each key names a selector and its value is the mode name to give it; SetModeName
            // ignores keys it does not know and empty values.
            foreach (String key in this.mode.ModeName.Keys) {
                SetModeName(key, mode.ModeName.GetValue<String>(key));
            }
        }

        /// <summary>
        /// Sets the ModeName of one selector, but only when the mode's Units also list the matching
        /// unit, so a name for a unit that is not shown is skipped rather than applied to a missing
        /// control.
        /// </summary>
        private void SetModeName(String s, string modename) {
            if (String.IsNullOrEmpty(modename)) {
                return;
            }
            // Keys are matched exactly and case-sensitively; there is no "Etype2" key, so the
            // second staff selector cannot be renamed this way.
            switch (s) {
                case "Vchtype":
                    if (mode.Units.Contains(InputUnit.VchType)) {
                        Form.FindControl<GraspXWSelectorEdit>("Vtype").ModeName = modename;
                    }
                    break;
                case "Ptype":
                    if (mode.Units.Contains(InputUnit.PType)) {
                        Form.FindControl<GraspXWSelectorEdit>("Ptype").ModeName = modename;
                    }
                    break;
                case "Btype":
                    if (mode.Units.Contains(InputUnit.BType)) {
                        Form.FindControl<GraspXWSelectorEdit>("Btype").ModeName = modename;
                    }
                    break;
                case "Etype":
                    if (mode.Units.Contains(InputUnit.EType)) {
                        Form.FindControl<GraspXWSelectorEdit>("Etype").ModeName = modename;
                    }
                    break;
                case "Ktype":
                    if (mode.Units.Contains(InputUnit.KType)) {
                        Form.FindControl<GraspXWSelectorEdit>("Ktype").ModeName = modename;
                    }
                    break;
                case "Ktype2":
                    if (mode.Units.Contains(InputUnit.KType2)) {
                        Form.FindControl<GraspXWSelectorEdit>("Ktype2").ModeName = modename;
                    }
                    break;
                case "Rtype":
                    if (mode.Units.Contains(InputUnit.RType)) {
                        Form.FindControl<GraspXWSelectorEdit>("Rtype").ModeName = modename;
                    }
                    break;
                case "Atype":
                    if (mode.Units.Contains(InputUnit.AType)) {
                        Form.FindControl<GraspXWSelectorEdit>("Atype").ModeName = modename;
                    }
                    break;

            }


        }

        /// <summary>
        /// Hides the base-type panel when the mode has no units, then adds one selector for each
        /// unit in list order, so the panel's item order follows mode.Units.
        /// </summary>
        public void CreatePage() {
            Form.BaseTypePanel.IsVisible = !(mode.Units.Count == 0);
            // Each case reads an optional label from its own page parameter and falls back to a
            // built-in label when the parameter is absent or empty; a unit listed twice adds two
            // controls with the same Name.
            foreach (InputUnit unit in mode.Units) {
                switch (unit) {
                    case InputUnit.VchType: {
                            string vchtypelable = this.PageParams.GetValue<string>("vtypelable", "");
                            const int vcnt = 4;
                            // LabelAlignLength is 4 for every selector so their labels line up;
                            // DataField and DisplayField name the fields the selector binds to.
                            GraspXWSelectorEdit vtype = new GraspXWSelectorEdit() { Name = "Vtype", Width = 170, Label = vchtypelable == "" ? "单据类型" : vchtypelable, ModeName = "vtype", TypeName = "vtype", DataField = "vtypeid", LabelAlignLength = vcnt };
                            // Every selector shares DoEnterPress, which only acts on the last one
                            // in the panel.
                            vtype.EnterPress += this.DoEnterPress;
                            // The control is added both to Form.Controls and to the panel; DoOK
                            // and the later label changes find it by Name through
                            // Form.FindControl.
                            Form.Controls.Add(vtype);
                            Form.BaseTypePanel.Items.Add(vtype);
                            break;
                        }
                    case InputUnit.PType: {
                            string ptylelable = this.PageParams.GetValue<string>("ptypelable", "");
                            const int vcnt = 4;
                            GraspXWSelectorEdit ptype = new GraspXWSelectorEdit() { Name = "Ptype", Width = 170, Label = ptylelable == "" ? "商品全名" : ptylelable, ModeName = "palltypemode", TypeName = "ptype", DataField = "ptypeid", DisplayField = "pfullname", LabelAlignLength = vcnt };
                            ptype.EnterPress += this.DoEnterPress;
                            Form.Controls.Add(ptype);
                            Form.BaseTypePanel.Items.Add(ptype);
                            break;
                        }
                    case InputUnit.BType: {
                            string btylelable = this.PageParams.GetValue<string>("btypelable", "");
                            const int vcnt = 4;
                            GraspXWSelectorEdit btype = new GraspXWSelectorEdit() { Name = "Btype", Width = 170, Label = btylelable == "" ? "单位全名" : btylelable, ModeName = "balltypemode", TypeName = "btype", DataField = "btypeid", DisplayField = "bfullname", LabelAlignLength = vcnt };
                            btype.EnterPress += this.DoEnterPress;
                            Form.Controls.Add(btype);
                            Form.BaseTypePanel.Items.Add(btype);
                            break;
                        }
                    case InputUnit.EType: {
                            string etylelable = this.PageParams.GetValue<string>("etypelable", "");
                            const int vcnt = 4;
                            GraspXWSelectorEdit etype = new GraspXWSelectorEdit() { Name = "Etype", Width = 170, Label = etylelable == "" ? "职员全名" : etylelable, ModeName = "ealltypemode", TypeName = "etype", DataField = "etypeid", DisplayField = "efullname", LabelAlignLength = vcnt };
                            etype.EnterPress += this.DoEnterPress;
                            Form.Controls.Add(etype);
                            Form.BaseTypePanel.Items.Add(etype);
                            break;
                        }
                    case InputUnit.EType2: {
                            // The second staff selector uses the same type and mode as Etype but
                            // its own label parameter, "etypelable2", and the Name "Etype2", which
                            // DoOK reads into the keys ending in 2.
                            string etylelable = this.PageParams.GetValue<string>("etypelable2", "");
                            const int vcnt = 4;
                            GraspXWSelectorEdit etype = new GraspXWSelectorEdit() { Name = "Etype2", Width = 170, Label = etylelable == "" ? "职员全名" : etylelable, ModeName = "ealltypemode", TypeName = "etype", DataField = "etypeid", DisplayField = "efullname", LabelAlignLength = vcnt };
                            etype.EnterPress += this.DoEnterPress;
                            Form.Controls.Add(etype);
                            Form.BaseTypePanel.Items.Add(etype);
                            break;
                        }
                    case InputUnit.KType: {
                            string ktylelable = this.PageParams.GetValue<string>("ktypelable", "");
                            const int vcnt = 4;
                            GraspXWSelectorEdit ktype = new GraspXWSelectorEdit() { Name = "Ktype", Width = 170, Label = ktylelable == "" ? "仓库全名" : ktylelable, ModeName = "kalltypemode", TypeName = "ktype", DataField = "ktypeid", DisplayField = "kfullname", LabelAlignLength = vcnt };
                            ktype.EnterPress += this.DoEnterPress;
                            Form.Controls.Add(ktype);
                            Form.BaseTypePanel.Items.Add(ktype);
                            break;
                        }
                    case InputUnit.KType2: {
                            string ktylelable = this.PageParams.GetValue<string>("ktypelable2", "");
                            const int vcnt = 4;
                            // The second stock selector binds to "ktypeid2" and "kfullname2" so
                            // its choice stays apart from the first Ktype selector.
                            GraspXWSelectorEdit ktype = new GraspXWSelectorEdit() { Name = "Ktype2", Width = 170, Label = ktylelable == "" ? "入库仓库" : ktylelable, ModeName = "kalltypemode", TypeName = "ktype", DataField = "ktypeid2", DisplayField = "kfullname2", LabelAlignLength = vcnt };
                            ktype.EnterPress += this.DoEnterPress;
                            Form.Controls.Add(ktype);
                            Form.BaseTypePanel.Items.Add(ktype);
                            break;
                        }
                    case InputUnit.AType: {
                            string atypelable = this.PageParams.GetValue<string>("atypelable", "");
                            const int vcnt = 4;
                            // Subjecttype 20 is passed to the account selector along with its type
                            // and mode names.
                            GraspXWSelectorEdit atype = new GraspXWSelectorEdit() { Name = "Atype", Width = 170, Label = atypelable == "" ? "账户" : atypelable, Subjecttype=20, ModeName = "atype", TypeName = "atype", DisplayField = "afullname", DataField = "atypeid", LabelAlignLength = vcnt };
                            atype.EnterPress += this.DoEnterPress;
                            Form.Controls.Add(atype);
                            Form.BaseTypePanel.Items.Add(atype);
                            break;
                        }
                    case InputUnit.RType: {
                            string rtylelable = this.PageParams.GetValue<string>("rtypelable", "");
                            const int vcnt = 4;
                            GraspXWSelectorEdit rtype = new GraspXWSelectorEdit() { Name = "Rtype", Width = 170, Label = rtylelable == "" ? "地区" : rtylelable, ModeName = "rtype", TypeName = "rtype", DisplayField = "rfullname", DataField = "rtypeid", LabelAlignLength = vcnt };
                            rtype.EnterPress += this.DoEnterPress;
                            Form.Controls.Add(rtype);
                            Form.BaseTypePanel.Items.Add(rtype);
                            break;
                        }
                }
            }

            #region 单据组
                    // BuyBill shows only the purchase bill group and SaleBill shows only the sales
                    // group; None, or any other value, shows neither.
                    this.Form.ChoseBuyBill.IsVisible = (mode.BillMode == InputBillMode.BuyBill);
                    this.Form.ChoseSaleBill.IsVisible = (mode.BillMode == InputBillMode.SaleBill);
                    if (mode.BillMode == InputBillMode.None) {
                        this.Form.ChoseSaleBill.IsVisible = this.Form.ChoseBuyBill.IsVisible = false;
                    }
            #endregion

            #region 日期
            // The date mode is compared as an int; a value that matches none of the three cases
            // leaves DataPanel as the layout defines it.
            switch ((int)mode.DataMode) {
                case (int)InputDataMode.None: {
                        Form.DataPanel.IsVisible = false;
                        break;
                    }
                // DateRange shows both dates and DateSingle hides EndDate, so DoOK's end-date
                // checks only apply in range mode.
                case (int)InputDataMode.DateRange: {
                        Form.DataPanel.IsVisible = true;
                        Form.BeginDate.IsVisible = true;
                        Form.EndDate.IsVisible = true;
                        Form.SaveData.IsVisible = true;
                        break;
                    }
                case (int)InputDataMode.DateSingle: {
                        Form.DataPanel.IsVisible = true;
                        Form.BeginDate.IsVisible = true;
                        Form.EndDate.IsVisible = false;
                        Form.SaveData.IsVisible = true;
                        break;
                    }
            }
            // SaveData is hidden after the switch, which overrides the visibility the date cases
            // set, so it is hidden in every date mode.
            this.Form.SaveData.IsVisible = false;
            #endregion 日期

            #region 特殊情况
            // These Other values relabel selectors by name, so the mode must also list the
            // matching units; for example "PRICE_VCHTYPE" needs both KType and KType2, or
            // FindControl returns null and setting Label fails.
            if (mode.Other == "PRICE_VCHTYPE") {
                Form.FindControl<GraspXWSelectorEdit>("Ktype").Label = "出库仓库";
                Form.FindControl<GraspXWSelectorEdit>("Ktype2").Label = "入库仓库";
            }
            if (mode.Other == "cuxiao") {
                Form.FindControl<GraspXWSelectorEdit>("Btype").Label = "适用客户";
                Form.FindControl<GraspXWSelectorEdit>("Ktype").Label = "适用仓库";
            }
            if (mode.Other == "UpManagement" || mode.Other=="UpManagement2") {
                Form.FindControl<GraspXWSelectorEdit>("Etype").Label = "制定人";
            }
            #endregion 特殊情况

            #region 自定义标签
            // Custom captions are applied after the special cases, so a caption such as
            // "KTypeName" replaces a label set by Other. Each caption key likewise needs its
            // selector to exist; there are no caption keys for the Vtype, Etype2 and Atype
            // selectors.
            if (mode.CaptionName.Count > 0) {
                if (mode.CaptionName.ContainsKey("DateCaption")) {
                    Form.BeginDate.Label = mode.CaptionName.GetValue<String>("DateCaption");
                }
                if (mode.CaptionName.ContainsKey("PTypeName")) {
                    Form.FindControl<GraspXWSelectorEdit>("Ptype").Label = mode.CaptionName.GetValue<String>("PTypeName");
                }
                if (mode.CaptionName.ContainsKey("BTypeName")) {
                    Form.FindControl<GraspXWSelectorEdit>("Btype").Label = mode.CaptionName.GetValue<String>("BTypeName");
                }
                if (mode.CaptionName.ContainsKey("RTypeName")) {
                    Form.FindControl<GraspXWSelectorEdit>("Rtype").Label = mode.CaptionName.GetValue<String>("RTypeName");
                }
                if (mode.CaptionName.ContainsKey("ETypeName")) {
                    Form.FindControl<GraspXWSelectorEdit>("Etype").Label = mode.CaptionName.GetValue<String>("ETypeName");
                }
                if (mode.CaptionName.ContainsKey("KTypeName")) {
                    Form.FindControl<GraspXWSelectorEdit>("Ktype").Label = mode.CaptionName.GetValue<String>("KTypeName");
                }
                if (mode.CaptionName.ContainsKey("KTypeName2")) {
                    Form.FindControl<GraspXWSelectorEdit>("Ktype2").Label = mode.CaptionName.GetValue<String>("KTypeName2");
                }
                // DateGroupName renames the whole date panel rather than a single date field.
                if (mode.CaptionName.ContainsKey("DateGroupName")) {
                    Form.DataPanel.Caption = mode.CaptionName.GetValue<String>("DateGroupName");
                }
            }
            #endregion

        }
        
        /// <summary>
        /// Pressing Enter in the last selector moves focus to BeginDate when the date is visible;
        /// Enter in any other selector does nothing here.
        /// </summary>
        internal void DoEnterPress(object sender, EnterPressEventArgs e) {
            GraspXWSelectorEdit txt=sender as GraspXWSelectorEdit;
            // The last selector is taken as the panel item at index Units.Count - 1, which is the
            // last one CreatePage added when the panel started empty. For example, with units
            // PType and BType it is item 1, "Btype".
            if (txt.Name.Equals(((GraspXWSelectorEdit)Form.BaseTypePanel.Items[mode.Units.Count-1]).Name) && Form.BeginDate.IsVisible) {
                Form.BeginDate.Focus();
            }
        }

        /// <summary>
        /// Validates the visible dates and then records the conditions into result; the checks run
        /// first so that a failed check stops before result is written.
        /// </summary>
        public void DoOK(object sender, EventArgs e) {
            // Each check is given a condition that is true when the input is invalid, together
            // with its message. The dates are only required when their controls are visible, so a
            // DateSingle page never asks for an end date.
            UIUtils.CheckError((Form.BeginDate.Date == null && Form.BeginDate.IsVisible), "请输入开始时间！");
            UIUtils.CheckError((Form.EndDate.Date == null && Form.EndDate.IsVisible), "请输入结束时间！");
            // The order test only applies when both dates are shown; the null checks come first,
            // so both dates are set by the time they are compared.
            UIUtils.CheckError((Form.BeginDate.Date > Form.EndDate.Date) && (Form.BeginDate.IsVisible) && (Form.EndDate.IsVisible), "开始时间不能大于结束时间！");
            // The second date pair is only checked when DataPanel2 is visible; this class never
            // changes that panel's visibility, so it follows the layout or other code.
            if (Form.DataPanel2.IsVisible) {
                UIUtils.CheckError((Form.BeginDate2.Date == null && Form.BeginDate2.IsVisible), "请输入开始时间！");
                UIUtils.CheckError((Form.EndDate2.Date == null && Form.EndDate2.IsVisible), "请输入结束时间！");
                UIUtils.CheckError((Form.BeginDate2.Date > Form.EndDate2.Date) && (Form.BeginDate2.IsVisible) && (Form.EndDate2.IsVisible), "开始时间不能大于结束时间！");
            }
            // The label and date mode are always written; the dates are stored as the controls'
            // Text, not their Date values.
            result["lable"] = mode.Lable;
            result["datemode"] = mode.DataMode;
            if ((mode.DataMode == InputDataMode.DateRange)) {
                result["begindate"] = this.Form.BeginDate.Text;
                result["enddate"] = this.Form.EndDate.Text;
            }
            if ((mode.DataMode == InputDataMode.DateSingle)) {
                result["begindate"] = this.Form.BeginDate.Text;
            }
            // Selector values are recorded only when the mode has units, and the second date pair
            // is also recorded inside this block, so with no units it is never written even if
            // DataPanel2 is visible.
            if (mode.Units.Count != 0) {
                if (this.Form.FindControl<GraspXWSelectorEdit>("Vtype") != null) {
                    // An empty selection is stored as "00000" for the id and an "all" text for the
                    // name. For example, a Vtype left blank gives vtypeid "00000" and vfullname
                    // "全部单据".
                    result["vtypeid"] = String.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Vtype").Value.ToString()) ? "00000" : this.Form.FindControl<GraspXWSelectorEdit>("Vtype").Value.ToString();
                    result["vfullname"] = String.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Vtype").Text) ? "全部单据" : this.Form.FindControl<GraspXWSelectorEdit>("Vtype").Text;
                    result["vlable"] = this.Form.FindControl<GraspXWSelectorEdit>("Vtype").Label;
                }
                if (this.Form.FindControl<GraspXWSelectorEdit>("Ptype") != null) {
                    result["ptypeid"] = String.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Ptype").Value.ToString()) ? "00000" : this.Form.FindControl<GraspXWSelectorEdit>("Ptype").Value.ToString();
                    result["pfullname"] = String.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Ptype").Text) ? "全部商品" : this.Form.FindControl<GraspXWSelectorEdit>("Ptype").Text;
                    // The goods, unit, staff and stock entries store fixed label texts, so a
                    // custom caption set through PTypeName and the like does not reach result;
                    // Vtype, Etype2, Ktype2 and Atype store the control's current Label instead.
                    result["plable"] = "商    品";
                }
                if (this.Form.FindControl<GraspXWSelectorEdit>("Btype") != null) {
                    result["btypeid"] = String.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Btype").Value.ToString()) ? "00000" : this.Form.FindControl<GraspXWSelectorEdit>("Btype").Value.ToString();
                    result["bfullname"] = String.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Btype").Text) ? "全部单位" : this.Form.FindControl<GraspXWSelectorEdit>("Btype").Text;
                    result["blable"] = "往来单位";
                }
                if (this.Form.FindControl<GraspXWSelectorEdit>("Etype") != null) {
                    result["etypeid"] = String.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Etype").Value.ToString()) ? "00000" : this.Form.FindControl<GraspXWSelectorEdit>("Etype").Value.ToString();
                    result["efullname"] = String.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Etype").Text) ? "全部职员" : this.Form.FindControl<GraspXWSelectorEdit>("Etype").Text;
                    result["elable"] = "内部职员";
                }
                // The keys for the second staff selector and the second stock selector end in 2,
                // so they do not overwrite those of the first.
                if (this.Form.FindControl<GraspXWSelectorEdit>("Etype2") != null) {
                    result["etypeid2"] = String.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Etype2").Value.ToString()) ? "00000" : this.Form.FindControl<GraspXWSelectorEdit>("Etype2").Value.ToString();
                    result["efullname2"] = String.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Etype2").Text) ? "全部职员" : this.Form.FindControl<GraspXWSelectorEdit>("Etype2").Text;
                    result["elable2"] = this.Form.FindControl<GraspXWSelectorEdit>("Etype2").Label;
                }
                if (this.Form.FindControl<GraspXWSelectorEdit>("Ktype") != null) {
                    result["ktypeid"] = String.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Ktype").Value.ToString()) ? "00000" : this.Form.FindControl<GraspXWSelectorEdit>("Ktype").Value.ToString();
                    result["kfullname"] = String.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Ktype").Text) ? "全部仓库" : this.Form.FindControl<GraspXWSelectorEdit>("Ktype").Text;
                    result["klable"] = "仓    库";
                }
                if (this.Form.FindControl<GraspXWSelectorEdit>("Ktype2") != null) {
                    result["ktypeid2"] = String.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Ktype2").Value.ToString()) ? "00000" : this.Form.FindControl<GraspXWSelectorEdit>("Ktype2").Value.ToString();
                    result["kfullname2"] = String.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Ktype2").Text) ? "全部仓库" : this.Form.FindControl<GraspXWSelectorEdit>("Ktype2").Text;
                    result["klable2"] = this.Form.FindControl<GraspXWSelectorEdit>("Ktype2").Label;
                }
                if (this.Form.FindControl<GraspXWSelectorEdit>("Atype") != null) {
                    result["atypeid"] = String.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Atype").Value.ToString()) ? "00000" : this.Form.FindControl<GraspXWSelectorEdit>("Atype").Value.ToString();
                    result["afullname"] = String.IsNullOrEmpty(this.Form.FindControl<GraspXWSelectorEdit>("Atype").Text) ? "全部科目" : this.Form.FindControl<GraspXWSelectorEdit>("Atype").Text;
                    result["alable"] = this.Form.FindControl<GraspXWSelectorEdit>("Atype").Label;
                }
                if (Form.DataPanel2.IsVisible) {
                    result["dbstardate"] = this.Form.BeginDate2.Text;
                    result["dbenddate"] = this.Form.EndDate2.Text;
                }
            }


            // Each of the five bill check boxes fills its own slot with a fixed code when checked
            // and with -1 when not. For example, in SaleBill mode with only BillSale checked,
            // firstVchType is 11 and the other four slots are -1. In None mode no slot is written.
            if (mode.BillMode == InputBillMode.BuyBill) {
                result["firstVchType"] = Form.BillBuy.IsChecked ? 34 : -1;
                result["secondVchType"] = Form.BillBuySale.IsChecked ? 6 : -1;
                result["thirdVchType"] = Form.BillBuySwitch.IsChecked ? 143 : -1;
                result["fourthVchType"] = Form.BillBorrowBuy.IsChecked ? 73 : -1;
                result["fifthVchType"] = Form.BillEntrustedBuy.IsChecked ? 28 : -1;
            }
            // The sale slots use the same five keys as the buy slots; only one of the two blocks
            // runs, because the bill mode has a single value.
            if (mode.BillMode == InputBillMode.SaleBill) {
                result["firstVchType"] = Form.BillSale.IsChecked ? 11 : -1;
                result["secondVchType"] = Form.BillSaleSale.IsChecked ? 45 :-1;
                result["thirdVchType"] = Form.BillSaleSwitch.IsChecked ? 142 : -1;
                result["fourthVchType"] = Form.BillBorrowSale.IsChecked ? 89 : -1;
                result["fifthVchType"] = Form.BillEntrustedSale.IsChecked ? 26 : -1;
            }
        }

        /// <summary>
        /// Focuses the first selector once the page has loaded; an empty panel, as when the mode
        /// has no units, is skipped. The focus call is queued on the form's dispatcher rather than
        /// run at once.
        /// </summary>
        internal void DoOnLoaded(object sender, EventArgs e) {
            if (Form.BaseTypePanel.Items.Count > 0) {
                Form.Dispatcher.BeginInvoke(() => {
                    ((GraspXWSelectorEdit)Form.BaseTypePanel.Items[0]).Focus(true);
                });
            }
        }


    }
}
