/*
 * Gives report and bill forms a selector that defaults its edit to the user's branch after data
 * binding, chooses the search page and its parameters when the selector button is clicked, and
 * writes the chosen rows back into the form or its grid. DoButtonClick works out a flag from the
 * edit's TypeName and keeps it in the strflag field. DoSelectorSelected and GetRealData later read
 * that same field to pick their handling, so each selection follows the click that set it; before
 * any click the flag is still "B". Values parsed from the edit's Params are cached in instance
 * fields and copied into SelectorPageParams. For the three commission bill types, GetRealData
 * checks every picked item against the grid's current rows, collects messages, and appends or
 * replaces the rows itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.QP.Stat;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    /// <summary>
    /// Concrete selectors must implement RequireData and may override RequirePageName. Setting the
    /// public fl field to true makes the next button click only reset it and leave the page and
    /// parameters as they were.
    /// </summary>
    public abstract class ReportSelector : XWSelector
    {
        protected Galbenia.Windows.Controls.PageAction action;

        /// <summary>
        /// Abstract contract that every concrete selector fills with its own data.
        /// </summary>
        public abstract IHashObject RequireData();

        /// <summary>
        /// Backed by a static field, so one value is shared by every ReportSelector in the process
        /// rather than held per edit.
        /// </summary>
        public static bool IsVisible
        {
            get { return _IsVisible; }
            set { _IsVisible = value; }
        }
        /// <summary>
        /// Fixed label text that Initialize puts on the matching part edits.
        /// </summary>
        public static string SetLabel
        {
            get { return "配      件："; }
        }

        /// <summary>
        /// Makes the label on the three part-type edits consistent, whichever of the two accepted
        /// spellings the edit came with.
        /// </summary>
        protected override void Initialize()
        {
            // Base initialization runs first, and the label test below sees whatever label it
            // leaves.
            base.Initialize();

            // Only these three exact, case-sensitive type names are touched; any other edit keeps
            // its label.
            if (this.OwningEdit.TypeName == "rmptype" ||
                this.OwningEdit.TypeName == "rsptype" ||
                this.OwningEdit.TypeName == "rtptype")
            {
                // The padded label arrives either with or without the trailing full-width colon.
                // Both forms end up as the SetLabel text, so the one without a colon gains it and
                // the one with a colon is rewritten to the same value.
                if (this.OwningEdit.Label == "配      件：" ||
                    this.OwningEdit.Label == "配      件")
                {
                    this.OwningEdit.Label = SetLabel;
                }
            }
        }
        /// <summary> 往来单位报表，选择分支机构后赋默认值 
        /// 
        /// </summary>
        protected override void DoAfterDataBind()
        {
            // The base binding runs first, so the value read below is the freshly bound one.
            base.DoAfterDataBind();
            // Only the four branch-type editors get a default; every other edit returns here with
            // its value and visibility unchanged.
            if (this.OwningEdit.TypeName != "rmstype" && this.OwningEdit.TypeName != "rsstype" && this.OwningEdit.TypeName != "rtstype" && this.OwningEdit.TypeName != "stypecolumns")
                return;

            // Without a DataField there is nothing in the controller to read or default.
            if (this.OwningEdit.DataField == null)
                return;

            // Defaults are applied only when the bound value is null or empty, so a branch already
            // saved on the record is kept. The cast means a non-string value here would throw.
            if (string.IsNullOrEmpty((string)this.OwningEdit.Form.DataController.GetValue(this.OwningEdit.DataField)))
            {
                // A missing schemePanel becomes a blank VPanel whose Tag is not "scheme", so the
                // lookup never fails. When the panel is tagged "scheme", the branch is left empty
                // instead of being defaulted.
                if ("scheme".Equals((this.OwningEdit.Form.FindControl<VPanel>("schemePanel") ?? new VPanel()).Tag))
                {
                    // Clears the id, then the display text, then the edit's own value, so the
                    // controller and the control agree.
                    this.OwningEdit.Form.DataController.SetValue(this.OwningEdit.DataField, "");
                    this.OwningEdit.Form.DataController.SetValue(((Galbenia.Windows.Controls.SelectorEdit)this.OwningEdit).DisplayField, "");
                    OwningEdit.Value = "";
                    return;
                }
                // When the edit has a Tag, the default is skipped only if the tag text is exactly
                // "SelectSaleBill"; the match is case-sensitive.
                if (this.OwningEdit.Tag != null)
                {
                    string tag = ((object)this.OwningEdit.Tag).ToString();
                    if (tag != "SelectSaleBill")
                    {
                        // Fills id, display name and edit value from the logged-in user's branch,
                        // in the same order as the clearing branch.
                        this.OwningEdit.Form.DataController.SetValue(this.OwningEdit.DataField, UserInfo.StypeID);
                        this.OwningEdit.Form.DataController.SetValue(((Galbenia.Windows.Controls.SelectorEdit)this.OwningEdit).DisplayField, UserInfo.SFullName);
                        OwningEdit.Value = UserInfo.StypeID;
                    } 
                }
                else
                {
                    // An edit with no Tag always receives the user's branch as its default.
                    this.OwningEdit.Form.DataController.SetValue(this.OwningEdit.DataField, UserInfo.StypeID);
                    this.OwningEdit.Form.DataController.SetValue(((Galbenia.Windows.Controls.SelectorEdit)this.OwningEdit).DisplayField, UserInfo.SFullName);
                    OwningEdit.Value = UserInfo.StypeID;
                }
            }
            // With SysData.IfSType on, the edit stays visible. Otherwise it is hidden, whether or
            // not a default was just written.
            if (SysData.IfSType)
                return; 
            OwningEdit.IsVisible = false;
        } 
        /// <summary>
        /// Prepares the search page for this edit: it derives strflag, copies Params entries into
        /// SelectorPageParams, overrides durl for particular forms, picks a page path, and finally
        /// passes the path through RequirePageName.
        /// </summary>
        protected override void DoButtonClick()
        {
            // fl works as a one-shot skip. A true value is consumed here, and the click leaves
            // SelectorPage and every parameter from the previous click in place.
            if (fl)
                fl = false;
            else
            {
                XWSelectorEdit edit = OwningEdit;
                // For names of 8 to 11 characters the flag is the name minus its first two and
                // last four characters. For example, "rssktype" has 8 characters, so Substring(2,
                // 2) gives "sk" and the flag becomes "SK".
                if (edit.TypeName.Length == 11)
                    strflag = edit.TypeName.Substring(2, 5).ToUpper();
                else if (edit.TypeName.Length == 10)
                    strflag = edit.TypeName.Substring(2, 4).ToUpper();
                else if (edit.TypeName.Length == 9)
                    strflag = edit.TypeName.Substring(2, 3).ToUpper();
                else if (edit.TypeName.Length == 8)
                    strflag = edit.TypeName.Substring(2, 2).ToUpper();              
                else
                { 
                    //Rmindebttype 应收账款账龄分析表 
                    //Rmincometype 应收账款订货明细表 
                    //Rmincometype 应付账款订货明细表 
                    //Rmincometype 应付账款账龄分析表 
                    //Rmincometype 固定资产统计表 
                    //Rtcarriagetype 费用统计表 
                    if (edit.TypeName.Length >= 12)
                    {
                        // Only these exact names take the six characters after the first two. For
                        // example, "rtcarriagetype" yields "CARRIA", which later selects the
                        // carriage page. A 12-plus character name outside this list leaves strflag
                        // as the previous click left it.
                        string[] strs = new string[]{ "rmindebttype",
				                    "rmincometype",
				                    "rmexpensetype",
				                    "rmassetstype",
				                    "rmgxqtzctype",
				                    "rtcarriagetype"};
                        foreach (string str in strs)
                        {
                            if (edit.TypeName == str)
                            { 
                                strflag = edit.TypeName.Substring(2, 6).ToUpper();
                            }
                        }
                    }
                    // On this path strflag keeps its earlier value unless it is empty or still the
                    // initial "B"; only then does it become the third character upper-cased. For
                    // example, "rmptype" (7 characters) gives "P" on a first click. A TypeName
                    // shorter than three characters would make Substring throw here.
                    if (strflag == null || strflag == "" || strflag == "B")
                    {
                        strflag = edit.TypeName.Substring(2, 1).ToUpper();
                    }
                }
                //如果是会员账户账户就是用档案的SEARCHONE 的页面
                if (edit.TypeName == "vipaccount")
                    strflag = "vipaccount";

                // Every page parameter below comes from this parsed Params hash or from the edit
                // itself.
                IHashObject h = XWSelectorEdit.ParseParams(edit.Params);
                // The typed text becomes the filter only when Enter was pressed after changing it;
                // otherwise the page opens unfiltered.
                if (edit.IsEnterPressed && edit.IsTextChanged)
                    filterstr = edit.Text;
                else
                    filterstr = "";
                // Missing keys fall back to fixed defaults: btypelx "3", durl and dbilltypeflag
                // empty, hClear "1", and showstopk and showstops "1".
                btypelx = h.ContainsKey("btypelx") ? h["btypelx"].ToString() : "3";
                durl = h.ContainsKey("durl") ? h["durl"].ToString() : "";
                dbilltypeflag = h.ContainsKey("dbilltypeflag") ? h["dbilltypeflag"].ToString() : "";
                hClear = h.ContainsKey("hClear") ? h["hClear"].ToString() : "1";
                showStopK = h.GetValue("showstopk", "1");
                showStopS = h.GetValue("showstops", "1");
                // The key's presence alone turns this on; its value is ignored.
                bool showstockstopcheck = h.ContainsKey("showstockstopcheck") ? true : false;

                // iscombination is written only when Params has it. This method never removes an
                // entry put in SelectorPageParams by an earlier click.
                if (h.ContainsKey("iscombination"))
                {
                    edit.SelectorPageParams["iscombination"] = h.GetValue("iscombination", "0");
                }
                // Writes the cached values so the search page receives them; entries already in
                // SelectorPageParams under these keys are overwritten.
                edit.SelectorPageParams["strflag"] = strflag;
                edit.SelectorPageParams["btypelx"] = btypelx;
                edit.SelectorPageParams["durl"] = durl;
                edit.SelectorPageParams["filterstr"] = filterstr;
                edit.SelectorPageParams["dbilltypeflag"] = dbilltypeflag;
                edit.SelectorPageParams["hClear"] = hClear;
                // A null Tag is sent as an empty string so the page always finds the key.
                edit.SelectorPageParams["tag"] = (edit.Tag == null ? "" : edit.Tag);
                edit.SelectorPageParams["showstopk"] = showStopK;
                edit.SelectorPageParams["showstops"] = showStopS;
                // Unlike filterstr, istext always carries the trimmed current text, whether or not
                // Enter was pressed.
                edit.SelectorPageParams["istext"] = this.OwningEdit.Text.Trim();
                edit.SelectorPageParams["showstockstopcheck"] = showstockstopcheck;
                // Exact match on the form title, which adds notcombin = 1 for that one query form.
                if (edit.Form.Title == "积分兑换查询")
                {
                   edit.SelectorPageParams["notcombin"] = 1;
                }
                // This check uses the durl field taken from Params, before any of the action-based
                // overrides below replace the page's durl entry.
                if (durl.Equals("AcBalanceStypeItem.gaml"))
                {
                    this.SetOtherRequestParams(edit.SelectorPageParams);
                }
                // The as-cast yields null when there is no BillType control or when it is another
                // kind of control, and the test below treats both the same.
                HiddenField billTypeConfig = OwningEdit.Form.FindControl("BillType") as HiddenField;

                //有些单据需要单独处理  
                if(billTypeConfig != null && billTypeConfig.Value != null && (billTypeConfig.Value.ToString() == "419" || billTypeConfig.Value.ToString() == "418"))
                {
                    edit.SelectorPageParams["durl"] = "FactStockBill";
                }
                // Each action type test below only overwrites the durl page parameter. If more
                // than one matched, the last one checked would win.
                if (edit.Form.Action is ImportProduceModelAction)
                {
                    edit.SelectorPageParams["durl"] = "ImportProduceModel";
                }
                if (edit.Form.Action is HistoryBjKcXjAction)
                {
                    edit.SelectorPageParams["durl"] = "HistoryBjKcXj";
                }
                if (edit.Form.Action is StatVkInfoAction)
                {
                    edit.SelectorPageParams["durl"] = "StatVkInfo";
                }
                if (edit.Form.Action is StockDistributeAction)
                {
                    edit.SelectorPageParams["durl"] = "StockDistribute";
                }
                if (edit.Form.Action is OldBillAction)
                {
                    edit.SelectorPageParams["durl"] = "OldBill";
                }

                if (edit.Form.Action is LoadOrderBillAction)
                {
                    edit.SelectorPageParams["durl"] = "LoadOrderBill";
                } 
                if (edit.Form.Action is InvoiceSelectBillAction)
                {
                    edit.SelectorPageParams["durl"] = "InvoiceSelectBill";
                }
                //end 
                if (strflag.ToLower() == "exp" || strflag.ToLower() == "com")
                {
                    edit.SelectorPage = "~/Common/SearchExpOrComSingle.gaml"; 
                }
                else if (strflag.ToLower() == "carria")
                {
                    edit.SelectorPage = "~/Common/CarriageUnitSelector.gaml"; 
                }
                else if (edit.TypeName == "vipaccount")//会员账户 
                {
                    // In unified operation a branch must be chosen in the form's Subsite editor
                    // before member accounts can be listed.
                    UIUtils.CheckError(SysData.IfSType && this.OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite").Text == "", "请先选择分支机构！"); //如果统一经营且分支机构为空的话 

                    // Same Enter-and-changed rule as filterstr, kept in a separate local and sent
                    // as the page's filter.
                    string strBalanceType = "";
                    if (edit.IsEnterPressed && edit.IsTextChanged)
                        strBalanceType = edit.Text;
                    else
                        strBalanceType = "";

                    // Fixed bill type and type values for the account page. The company and
                    // currency ids come from the form's saved data, defaulting to "0" and "", and
                    // the branch comes from the Subsite editor's value.
                    edit.SelectorPageParams["billtype"] = "181";
                    edit.SelectorPageParams["type"] = "bank";
                    edit.SelectorPageParams["nparid"] = "";
                    edit.SelectorPageParams["cid"] = edit.Form.SaveData().GetValue("cid", "0");
                    edit.SelectorPageParams["filter"] = strBalanceType;
                    edit.SelectorPageParams["stypeid"] = this.OwningEdit.Form.FindControl<XWSelectorEdit>("Subsite").Value;
                    edit.SelectorPageParams["denominated"] = edit.Form.SaveData().GetValue("btypeid", "");
                    // This page's selection returns through VipPtype, which DoSelectorSelected
                    // picks because strflag was set to "vipaccount".
                    edit.SelectorPage = "~/Common/AtypeSelector.gaml"; 
                }
                else
                {
                    // isallktype is tri-state: 1 for the ktypeid1 field and 0 for ktypeid, both
                    // only when Params is exactly that single durl entry; -1 otherwise. Any extra
                    // Params text falls through to -1.
                    if (((edit.Params ?? "").ToString() == "durl=AllotQueryCondition.gaml") && edit.DataField == "ktypeid1")
                        edit.SelectorPageParams["isallktype"] = 1;
                    else if (((edit.Params ?? "").ToString() == "durl=AllotQueryCondition.gaml") && edit.DataField == "ktypeid")
                        edit.SelectorPageParams["isallktype"] = 0;
                    else
                        edit.SelectorPageParams["isallktype"] = -1;
                    // In unified operation the multi-branch stock report needs the branch from the
                    // form. This branch skips the typename parameter and the page choice further
                    // below.
                    if (SysData.IfSType && edit.TypeName == "rssktype")
                    {
                        IHashObject dataObj = this.OwningEdit.Form.SaveData(true);
                        string stypeid = dataObj.GetValue<string>("stypeid");
                        // Stops with a prompt when the form has no branch yet, so the page never
                        // opens without an stypeid.
                        UIUtils.CheckError(string.IsNullOrEmpty(stypeid), "请先选择分支机构");
                        //获取指定分支机构的库存数据
                        edit.SelectorPageParams["stypeid"] = stypeid;
                        edit.SelectorPage = "~/Common/SearchOneTreeSingle.gaml"; 
                    }
                    else
                    {
                        // Other editors take the branch from the page parameters, which may be
                        // empty.
                        edit.SelectorPageParams["stypeid"] = this.OwningEdit.Form.PageParams.GetValue("stypeid", "");
                        //单据类型 适合于单据功能 
                        edit.SelectorPageParams["typename"] = edit.TypeName;
                        //提成单调整新提成设置 
                        if (this.OwningGrid != null)
                        {
                            HiddenField billTypeLable = (HiddenField)((DataGrid)this.OwningGrid).Form.FindControl("BillType");
                            if (billTypeLable != null)
                                if (billTypeLable.Value != null)
                                    if ((BillType)(billTypeLable.Value) == BillType.DataImportTicheng || (BillType)(billTypeLable.Value) == BillType.FactoryImportTicheng)
                                        edit.SelectorPageParams["newtcbill"] = "yes"; 
                                    else if ((BillType)(billTypeLable.Value) == BillType.BillAddTicheng)
                                        edit.SelectorPageParams["newtcbilldata"] = "yes";
                        } 
                        // The second character of TypeName picks the page. For example, "rmptype"
                        // opens SearchMoreInfo, "rsptype" opens SearchOne, and "rtptype" or a
                        // non-unified "rssktype" opens SearchOneTreeSingle.
                        string SType = edit.TypeName.Substring(1, 1);
                        if (SType == "m")
                            edit.SelectorPage = "~/Common/SearchMoreInfo.gaml";
                        else if (SType == "s" && edit.TypeName != "rssktype")//Rssktype 库存管理报表（多门店） 
                            edit.SelectorPage = "~/Common/SearchOne.gaml";
                        else
                            edit.SelectorPage = "~/Common/SearchOneTreeSingle.gaml";

                        // A flag of exactly "T" replaces whatever page the type character chose.
                        if (strflag == "T")
                            edit.SelectorPage = "~/Common/SearchMoreInfoByNewTC.gaml";
                    } 
                }
                // Every branch's page passes through this hook last, so a subclass can redirect
                // any of them.
                edit.SelectorPage = RequirePageName(edit.SelectorPage);
            }
        }
        /// <summary>
        /// Default hook returns the path unchanged; subclasses override it to substitute their own
        /// page.
        /// </summary>
        public virtual string RequirePageName(string url)
        {
            return url;
        }
        //选择选项data、amount   
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            // strflag still holds the value from the last button click, so a member-account editor
            // hands the whole selection to VipPtype.
            if (strflag.ToLower() == "vipaccount") return VipPtype(e);
            // data is the search page's saved state; its typeid, fullname, usercode and list
            // entries feed everything below.
            IHashObject data = e.Form.SaveData();
            XWSelectorEdit edit = OwningEdit;
            // Without a DisplayField the edit is left untouched and only the page data is
            // returned.
            if (edit.DisplayField != null)
            {
                // For editors inside a grid column, the chosen item is written into the selected
                // grid row or a new one before the edit itself is updated.
                if (edit.Selector.OwningColumn != null)
                {
                    IHashObject row = ((DataGrid)edit.Selector.OwningGrid).SelectedRowData;
                    // Custom columns derive their display field from the DataField. For example,
                    // "costom1" trimmed and cut after six characters gives "1", so the display
                    // field becomes "fullname1". This path returns early and skips the edit and
                    // form updates below.
                    if (row != null && edit.DataField.Contains("costom"))
                    {
                        ((SelectorColumn)edit.Selector.OwningColumn).DisplayField = "fullname" + edit.DataField.Trim().Substring(6);
                        ((Column)edit.Selector.OwningColumn).DataField = edit.DataField;
                        row[((SelectorColumn)edit.Selector.OwningColumn).DisplayField] = data["fullname"];
                        row[((Column)edit.Selector.OwningColumn).DataField] = data.GetValue<string>("typeid", string.Empty);
                        ((DataGrid)edit.Selector.OwningGrid).ModifySelectedRowData(row);
                        return data;
                    }
                    // Commission bills are handled wholly by GetRealData; a non-null result means
                    // the rows were already placed or rejected there.
                    if (row != null)
                    {
                        //如果是库管员报表，选择库管员后应该重新加载相应的品牌 
                        object result = GetRealData(data, edit, e);
                        if (result != null)
                            return result;
                        // The display column gets the chosen full name and the data column gets
                        // its typeid, defaulting to an empty string.
                        row[edit.DisplayField] = data["fullname"];
                        // Code and name editors also copy the serial-number fields so the row
                        // stays consistent with the picked item.
                        if (edit.DisplayField == "usercode" || edit.DisplayField == "fullname")
                        {
                            row["usercode"] = data["usercode"];
                            row["fullname"] = data["fullname"];
                            row["ifserial"] = data["ifserial"];
                            row["serialcount"] = data["serialcount"];
                        }
                        // A stock-name editor also carries the item's branch id and branch name
                        // into the row.
                        if (edit.DisplayField == "kfullname")
                        {
                            row["stypeid"] = data["stypeid"];
                            row["sfullname"] = data["sfullname"];
                        }

                        row[edit.DataField] = data.GetValue<string>("typeid", "");
                        ((DataGrid)edit.Selector.OwningGrid).ModifySelectedRowData(row);
                    }
                    else
                    {
                        //如果是库管员报表，选择库管员后应该重新加载相应的品牌 
                        object result = GetRealData(data, edit, e);
                        if (result != null)
                            return result;
                        // With no row selected, the item goes into a fresh row, appended after
                        // CheckCanAppend is called.
                        row = new HashObject();
                        ((DataGrid)edit.Selector.OwningGrid).CheckCanAppend();
                        row[edit.DisplayField] = data["fullname"];
                        if (edit.DisplayField == "usercode" || edit.DisplayField == "fullname")
                        {
                            row["usercode"] = data["usercode"];
                            row["fullname"] = data["fullname"];
                            row["ifserial"] = data["ifserial"];
                            row["serialcount"] = data["serialcount"];
                        }
                        if (edit.DisplayField == "kfullname")
                        {
                            row["stypeid"] = data["stypeid"];
                            row["sfullname"] = data["sfullname"];
                        }
                        row[edit.DataField] = data.GetValue<string>("typeid", "");
                        ((DataGrid)edit.Selector.OwningGrid).AppendRowData(row);
                    }

                    // After either grid path, the edit's form gets the display name and the
                    // showstockstop flag, which defaults to false when the page omits it.
                    edit.Form.DataController.SetValue(edit.DisplayField, data["fullname"].ToString());
                    //统一经营需求，单据报表从页面中取出是否启用库位 (分支机构的折叠统一在这里捕捉) 
                    edit.Form.DataController.SetValue("showstockstop", ((IHashObject)data).GetValue<bool>("showstockstop", false));

                }
                // Every path that reaches here sets the edit's value to the chosen typeid.
                edit.Value = data.GetValue<string>("typeid");

                // A Tag of exactly "selectsalebill" in lower case shows the user code; any other
                // tag shows the full name. With no Tag the text is left as it was.
                if (edit.Tag != null)
                    if (((object)edit.Tag).ToString() == "selectsalebill")
                        edit.Text = data.GetValue<string>("usercode"); 
                    else
                        edit.Text = data.GetValue<string>("fullname");

                // A phone field stores the full name as both value and text, replacing the typeid
                // set above.
                if (edit.DataField == "tel")
                {
                    edit.Value = data.GetValue<string>("fullname");
                    edit.Text = data.GetValue<string>("fullname"); 
                }

                if (edit.DisplayField != null)
                {
                    e.Form.DataController.SetValue(edit.DisplayField, edit.Text);
                }

                if (edit.DataField != null)
                    e.Form.DataController.SetValue(edit.DataField, edit.Value);
            }
            // The page's data is returned whether or not a grid row was touched.
            return data; 
        }

        /// <summary>
        /// Takes over selection only for grid editors on the three commission bill types and then
        /// always returns data. In every other case it returns null so DoSelectorSelected does its
        /// normal row handling. Hard problems raise an alert, set FocusNext to false and return at
        /// once; softer ones are collected in msg and shown together at the end.
        /// </summary>
        private object GetRealData(IHashObject data, XWSelectorEdit edit, SelectorSelectedEventArgs e) 
        {
            if (this.OwningGrid != null)
            {
                // msg gathers the soft messages, one per line. list holds typeids already
                // reported, so each item is reported once and is never written into the grid.
                string msg = string.Empty;
                ArrayList list = new ArrayList();
                HiddenField BillTypeBill = (HiddenField)((DataGrid)this.OwningGrid).Form.FindControl("BillType");
                //增加新的提成单据录入方式设置 
                if (BillTypeBill != null)
                    if (BillTypeBill.Value != null)
                        if ((BillType)(BillTypeBill.Value) == BillType.DataImportTicheng || (BillType)(BillTypeBill.Value) == BillType.FactoryImportTicheng || (BillType)(BillTypeBill.Value) == BillType.BillAddTicheng)
                        {
                            DropDownEdit TcModes = (DropDownEdit)((DataGrid)this.OwningGrid).Form.FindControl("TcModes");
                            // For product flags, when TcBase holds one of the two values named in
                            // the inline comment, the pick must be a single item whose typeid is
                            // "00000". More than one item, or a different id, stops the selection.
                            if (strflag.ToLower() == "p")
                            {
                                DropDownEdit TcBase = (DropDownEdit)((DataGrid)this.OwningGrid).Form.FindControl("TcBase");
                                if (TcBase != null)
                                    if (TcBase.Value.ToString() == "5" || TcBase.Value.ToString() == "6")  //提成基准=回款额(本位币)或者维修费 
                                    {
                                        IList plist = data.GetValue<IList>("list");
                                        if (plist.Count > 1)
                                        {
                                            UIUtils.CheckAlert(true, "【提成基准=回款额(本位币)或者维修费】时，【商品明细】页签下商品信息只能全选！");
                                            e.FocusNext = false;
                                            return data;
                                        }
                                        else
                                        {
                                            if (((IHashObject)plist[0]).GetValue<string>("typeid", "") != "00000")
                                            {
                                                UIUtils.CheckAlert(true, "【提成基准=回款额(本位币)或者维修费】时，【商品明细】页签下商品信息只能全选！");
                                                e.FocusNext = false;
                                                return data;
                                            }
                                        }
                                    }
                            }


                            //获取列表信息 
                            IList list2 = ((DataGrid)this.OwningGrid).SaveData();
                            // The existing ids are joined into a comma-wrapped string so
                            // Contains(",id,") matches whole ids only. For example, rows "001" and
                            // "00101" give ",001,00101,", and a search for ",001," finds only the
                            // first.
                            string savelist = ",";
                            // The same ids are kept in a list for exact membership tests; rows
                            // with no typeid add an empty entry.
                            ArrayList savelist1 = new ArrayList();
                            list2 = ((DataGrid)this.OwningGrid).SaveData();
                            if (list2 != null && list2.Count != 0)
                            {
                                foreach (IHashObject ho in list2)
                                {
                                    if (ho == null)
                                        continue;
                                    savelist += ho.GetValue<string>("typeid", "") + ",";
                                    savelist1.Add(ho.GetValue<string>("typeid", ""));
                                }
                            }

                            //遍历新选择的行 
                            int count = data.GetValue<IList>("list").Count;
                            int a = 1;
                            foreach (IHashObject item in data.GetValue<IList>("list"))//选中的行 
                            {
                                IHashObject aa = (IHashObject)item.Clone();

                                //这里只能选子节点 
                                if ((BillType)(BillTypeBill.Value) == BillType.FactoryImportTicheng || (BillType)(BillTypeBill.Value) == BillType.DataImportTicheng || (BillType)(BillTypeBill.Value) == BillType.BillAddTicheng)//选择商品 
                                {
                                    // Items with children (sonnum > 0) are refused unless the flag
                                    // is "t". The data import bill also lets the "00000" id
                                    // through.
                                    if ((BillType)(BillTypeBill.Value) == BillType.DataImportTicheng)
                                    {
                                        if (aa.GetValue<int>("sonnum") > 0 && aa.GetValue<string>("typeid") != "00000" && strflag.ToLower() != "t")
                                        {
                                            UIUtils.CheckAlert(true, "不能选择大类！");
                                            e.FocusNext = false;
                                            return data;
                                        }
                                    }
                                    else
                                    {
                                        if (aa.GetValue<int>("sonnum") > 0 && strflag.ToLower() != "t")
                                        {
                                            UIUtils.CheckAlert(true, "不能选择大类！");
                                            e.FocusNext = false;
                                            return data;
                                        }
                                    }
                                }

                                //遍历已经选择的行 
                                foreach (IHashObject item2 in list2)
                                {
                                    IHashObject cc = (IHashObject)item2;
                                    if (cc == null)
                                        continue;
                                    //判断新选中的节点是不是已经选中的节点的父节点(这里判断不充分，只要是一个节点是另一个节点的父节点就不允许选择了，这样就会出现他的兄弟节点不允许选择而增加的，但是对于机经来说影响不大) 
                                    if (strflag.ToLower() == "e")
                                    {
                                        if (aa.GetValue<string>("typeid") == "00001")
                                        {
                                            UIUtils.CheckAlert(true, aa.GetValue<string>("fullname") + "提成人不能选择超级用户！");
                                            e.FocusNext = false;
                                            return data;
                                        }
                                    }


                                    // The new item is an ancestor of an existing row when that
                                    // row's id is longer and its parid starts with the new id. For
                                    // example, new "001" against an existing "00101" whose parid
                                    // is "001". Employee and product picks are reported;
                                    // commission user picks are allowed.
                                    if (cc.GetValue<string>("typeid", "").Length > aa.GetValue<string>("typeid", "").Length && cc.GetValue<string>("parid") != null && cc.GetValue<string>("parid").StartsWith(aa.GetValue<string>("typeid")))
                                    {
                                        if (strflag.ToLower() == "e")
                                        {
                                            if (!(list.Contains(aa.GetValue<string>("typeid"))))
                                            {
                                                if (msg.Length > 0)
                                                    msg += "\n" + aa.GetValue<string>("fullname") + "提成人为父节点请先清空其子节点！";
                                                else
                                                    msg += aa.GetValue<string>("fullname") + "提成人为父节点请先清空其子节点！";
                                                list.Add(aa.GetValue<string>("typeid"));
                                            }
                                        }
                                        else if (strflag.ToLower() == "p")
                                        {
                                            if (!(list.Contains(aa.GetValue<string>("typeid"))))
                                            {
                                                if (msg.Length > 0)
                                                    msg += "\n" + aa.GetValue<string>("fullname") + "商品为父节点请先清空其子节点！";
                                                else
                                                    msg += aa.GetValue<string>("fullname") + "商品为父节点请先清空其子节点！";
                                                list.Add(aa.GetValue<string>("typeid"));
                                            }
                                        }
                                        else if (strflag.ToLower() == "t")
                                        {
                                            //提成单用户提成允许选择父节点 
                                        }
                                    }
                                    //判断已经选中的节点是不是新选中的节点的父节点 
                                    if (aa.GetValue<string>("typeid") == "00000" && cc.GetValue<string>("fullname", "").Length > 0 && aa.GetValue<string>("typeid") != cc.GetValue<string>("typeid"))
                                    {
                                        if (strflag.ToLower() == "e")
                                        {
                                            if (!(list.Contains(aa.GetValue<string>("typeid"))))
                                            {
                                                if (msg.Length > 0)
                                                    msg += "\n" + aa.GetValue<string>("fullname") + "提成人为父节点请先清空其子节点！";
                                                else
                                                    msg += aa.GetValue<string>("fullname") + "提成人为父节点请先清空其子节点！";
                                                list.Add(aa.GetValue<string>("typeid"));
                                            }
                                        }
                                        else if (strflag.ToLower() == "p")
                                        {
                                            if (!(list.Contains(aa.GetValue<string>("typeid"))))
                                            {
                                                if (msg.Length > 0)
                                                    msg += "\n" + aa.GetValue<string>("fullname") + "商品为父节点请先清空其子节点！";
                                                else
                                                    msg += aa.GetValue<string>("fullname") + "商品为父节点请先清空其子节点！";
                                                list.Add(aa.GetValue<string>("typeid"));
                                            }
                                        }
                                        else if (strflag.ToLower() == "t")
                                        {
                                            UIUtils.CheckAlert(true, aa.GetValue<string>("fullname") + "为父节点请先清空其子节点！");
                                            e.FocusNext = false;
                                            return data;
                                        }
                                    }
                                }
                                if (strflag.ToLower() == "e")
                                    if (aa.GetValue<string>("typeid", "") == "00001")
                                    {
                                        UIUtils.CheckAlert(true, aa.GetValue<string>("fullname") + "提成人不能选择超级用户！");
                                        e.FocusNext = false;
                                        return data;
                                    }

                                //判断新增的行是否已经存在 
                                if (savelist.Contains(string.Format(",{0},", aa.GetValue<string>("typeid", ""))))
                                {
                                    if (strflag.ToLower() == "p")
                                    {
                                        if (!(list.Contains(aa.GetValue<string>("typeid"))))
                                        {
                                            if (msg.Length > 0)
                                                msg += "\n" + aa.GetValue<string>("fullname") + "商品已经存在！";
                                            else
                                                msg += aa.GetValue<string>("fullname") + "商品已经存在！";
                                            list.Add(aa.GetValue<string>("typeid"));
                                        }
                                    }
                                    else if (strflag.ToLower() == "e")
                                    {
                                        if (!(list.Contains(aa.GetValue<string>("typeid"))))
                                        {
                                            if (msg.Length > 0)
                                                msg += "\n" + aa.GetValue<string>("fullname") + "提成人已经存在！";
                                            else
                                                msg += aa.GetValue<string>("fullname") + "提成人已经存在！";
                                            list.Add(aa.GetValue<string>("typeid"));
                                        }
                                    }
                                    else if (strflag.ToLower() == "t")
                                    {
                                        //提成单 用户提成允许相同的用户存在 
                                        if (((object)TcModes.Value).ToString() == "2")
                                        {
                                        }
                                        else
                                        {
                                            UIUtils.CheckAlert(true, aa.GetValue<string>("fullname") + "已经存在！");
                                            e.FocusNext = false;
                                            return data;
                                        }
                                    }
                                }

                                //判断新增的行的父节点是否已经存在 
                                if (savelist.Contains(string.Format(",{0},", aa.GetValue<string>("parid", ""))))
                                {
                                    if (strflag.ToLower() == "p")
                                    {
                                        UIUtils.CheckAlert(true, aa.GetValue<string>("fullname") + "商品的父节点已经存在！");
                                        e.FocusNext = false;
                                        return data;
                                    }
                                    else if (strflag.ToLower() == "e")
                                    {
                                        UIUtils.CheckAlert(true, aa.GetValue<string>("fullname") + "提成人的父节点已经存在！");
                                        e.FocusNext = false;
                                        return data;
                                    }
                                    else if (strflag.ToLower() == "t")
                                    {
                                        if (savelist.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length == 1 && savelist.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0] == "00000")
                                        {
                                            UIUtils.CheckAlert(true, aa.GetValue<string>("fullname") + "的父节点已经存在！");
                                            e.FocusNext = false;
                                            return data;
                                        }
                                    }
                                }
                                // When the grid already holds "00000", employee and product picks
                                // are reported. For the commission flag, a single-row grid stops
                                // unless TcModes is "2". With several rows, any mode but "2"
                                // stops, and mode "2" still stops unless the new item is itself
                                // "00000".
                                if ((strflag.ToLower() == "e" || strflag.ToLower() == "p" || strflag.ToLower() == "t") && savelist1.Contains("00000"))
                                {
                                    if (strflag.ToLower() == "e")
                                    {
                                        if (!(list.Contains(aa.GetValue<string>("typeid"))))
                                        {
                                            if (msg.Length > 0)
                                                msg += "\n" + aa.GetValue<string>("fullname") + "提成人的父节点已经存在！";
                                            else
                                                msg += aa.GetValue<string>("fullname") + "提成人的父节点已经存在！";
                                            list.Add(aa.GetValue<string>("typeid"));
                                        }
                                    }
                                    else if (strflag.ToLower() == "p")
                                    {
                                        if (!(list.Contains(aa.GetValue<string>("typeid"))))
                                        {
                                            if (msg.Length > 0)
                                                msg += "\n" + aa.GetValue<string>("fullname") + "商品的父节点已经存在！";
                                            else
                                                msg += aa.GetValue<string>("fullname") + "商品的父节点已经存在！";
                                            list.Add(aa.GetValue<string>("typeid"));
                                        }
                                    }
                                    if (strflag.ToLower() == "t")
                                    {
                                        if (savelist.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length == 1)
                                        {
                                            if (savelist.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0] != "00000")
                                            {
                                                UIUtils.CheckAlert(true, aa.GetValue<string>("fullname") + "的父节点已经存在！");
                                                e.FocusNext = false;
                                                return data;
                                            }
                                            else if (savelist.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0] == "00000" && ((object)TcModes.Value).ToString() != "2")
                                            {
                                                UIUtils.CheckAlert(true, aa.GetValue<string>("fullname") + "的父节点已经存在！");
                                                e.FocusNext = false;
                                                return data;
                                            }
                                        }
                                        else
                                        {
                                            if (((object)TcModes.Value).ToString() != "2")
                                            {
                                                UIUtils.CheckAlert(true, aa.GetValue<string>("fullname") + "的父节点已经存在！");
                                                e.FocusNext = false;
                                                return data;
                                            }
                                            else if (aa.GetValue<string>("typeid") != "00000" && savelist.Contains("00000"))
                                            {
                                                UIUtils.CheckAlert(true, aa.GetValue<string>("fullname") + "的父节点已经存在！");
                                                e.FocusNext = false;
                                                return data;
                                            }
                                        }
                                    }
                                }

                                // An empty or id-less current row is filled or a new row appended;
                                // a current row that has a typeid is overwritten instead.
                                IHashObject selectedInfo = ((DataGrid)edit.Selector.OwningGrid).SelectedRowData;
                                if (selectedInfo == null || selectedInfo.Count == 0 || selectedInfo.GetValue<string>("typeid", "") == "" || selectedInfo.GetValue<string>("typeid", "") == null)
                                {
                                    //增加提成人设置 
                                    if (((DataGrid)edit.Selector.OwningGrid).DataField == "tcptypelist")
                                    {
                                        HiddenField Etypeobj = (HiddenField)((DataGrid)edit.Selector.OwningGrid).Form.FindControl("Etypeobj");
                                        if (Etypeobj != null)
                                        {
                                            if (Etypeobj.Value == null)
                                            {
                                                UIUtils.CheckAlert(true, "请先选择对应的提成人否则填写的商品设置无效！");
                                                ((DataGrid)edit.Selector.OwningGrid).Clear();
                                                e.FocusNext = false;
                                                return data;
                                            }
                                        }
                                    }
                                    // With nothing selected the item is appended, after
                                    // CheckCanAppend; with an empty selected row the item replaces
                                    // it. Reported items are skipped either way.
                                    if (selectedInfo == null)
                                    {
                                        //区分是重复的那么就不处理重复的行 
                                        if (!(list.Contains(aa.GetValue<string>("typeid"))))
                                        {
                                            ((DataGrid)edit.Selector.OwningGrid).CheckCanAppend();
                                            ((DataGrid)edit.Selector.OwningGrid).AppendRowData(aa);
                                        }

                                    }
                                    else if (selectedInfo.Count == 0 || selectedInfo.GetValue<string>("typeid", "") == "" || selectedInfo.GetValue<string>("typeid", "") == null)
                                    {
                                        if (!(list.Contains(aa.GetValue<string>("typeid"))))
                                            ((DataGrid)edit.Selector.OwningGrid).ModifySelectedRowData(aa);
                                    }
                                    // Only the last item sets the final focus. The commission flag
                                    // goes to proportion unless tcmode is "1", where it goes to
                                    // maxregion. Products go by tcetype and the display field.
                                    // Anything else goes to the typeid column.
                                    if (a == count)
                                    {
                                        IHashObject backData = ((DataGrid)edit.Selector.OwningGrid).Form.SaveData();
                                        if (strflag.ToLower() == "t")
                                        {
                                            //选择完成全后对应到 
                                            if (backData.GetValue<string>("tcmode") != "1")
                                                ((DataGrid)edit.Selector.OwningGrid).FocusSelectedRowColumn("proportion");
                                            else
                                                ((DataGrid)edit.Selector.OwningGrid).FocusSelectedRowColumn("maxregion");
                                        }
                                        else if (strflag.ToLower() == "p")
                                        {
                                            if (backData.GetValue<string>("tcetype") != "1")
                                            {
                                                //如果选择商品的话 
                                                if (((SelectorEdit)edit.Selector.OwningEdit).DisplayField == "fullname")
                                                    ((DataGrid)edit.Selector.OwningGrid).FocusSelectedRowColumn("proportion");
                                                else
                                                    ((DataGrid)edit.Selector.OwningGrid).FocusSelectedRowColumn("fullname");
                                            }
                                            else
                                            {
                                                if (((SelectorEdit)edit.Selector.OwningEdit).DisplayField == "usercode")
                                                    ((DataGrid)edit.Selector.OwningGrid).FocusSelectedRowColumn("fullname");
                                                else
                                                    ((DataGrid)edit.Selector.OwningGrid).FocusNextRowFirstColumn();
                                            }


                                        }
                                        else
                                            ((DataGrid)edit.Selector.OwningGrid).FocusSelectedRowColumn("typeid");
                                    }
                                    else
                                    {
                                        ((DataGrid)edit.Selector.OwningGrid).FocusNextRowFirstColumn();
                                    }
                                }
                                else
                                {
                                    //区分是重复的那么就不处理重复的行 
                                    if (!(list.Contains(aa.GetValue<string>("typeid"))))
                                        ((DataGrid)edit.Selector.OwningGrid).ModifySelectedRowData(aa);

                                }
                                a++;
                            }
                            // Soft messages are shown once, after every item has been processed,
                            // and only if at least one was recorded.
                            if (list.Count > 0)
                            {
                                Galbenia.Windows.Common.MessageBox.Show(msg);
                            }
                            //不管选中对应的数据什么都直接返回处理 
                            return data;
                        }
            }
            // null tells DoSelectorSelected to carry on with its own row handling.
            return null;
        }


        /// <summary>
        /// Takes the name and typeid from the new-account action's returned row rather than from
        /// the page data. The display name is written to both the edit's form and the page's form.
        /// </summary>
        private object DoNew(SelectorSelectedEventArgs e)
        {
            IHashObject data = e.Form.SaveData();
            XWSelectorEdit edit = OwningEdit;
            IHashObject bb = (e.Form.Action as NewAtypeSelectorAction).ReturnRowData;
            if (edit.DisplayField != null)
                edit.Form.DataController.SetValue(edit.DisplayField, bb["fullname"].ToString());
            edit.Text = bb["fullname"].ToString();
            edit.Value = bb["typeid"].ToString();
            if (edit.DisplayField != null)
                e.Form.DataController.SetValue(edit.DisplayField, edit.Text);

            if (edit.DataField != null)
                e.Form.DataController.SetValue(edit.DataField, edit.Value);
            return data;
        }
        /// <summary>
        /// Member-account version of the same write-back. The value comes from the returned row's
        /// nid, because the AtypeSelector page opened for vipaccount returns that row through its
        /// action.
        /// </summary>
        private object VipPtype(SelectorSelectedEventArgs e)
        {
            IHashObject data = e.Form.SaveData();
            XWSelectorEdit edit = OwningEdit;
            IHashObject bb = (e.Form.Action as AtypeSelectorAction).ReturnRowData;
            if (edit.DisplayField != null)
                edit.Form.DataController.SetValue(edit.DisplayField, bb["fullname"].ToString());
            edit.Text = bb["fullname"].ToString();
            edit.Value = bb["nid"].ToString();
            if (edit.DisplayField != null)
                e.Form.DataController.SetValue(edit.DisplayField, edit.Text);

            if (edit.DataField != null)
                e.Form.DataController.SetValue(edit.DataField, edit.Value);
            return data;
        }
        /// <summary>  
        /// Passes the branch of the form to the selector page.
        /// </summary>
        /// <param name="Params"></param>
        protected void SetOtherRequestParams(IHashObject Params)
        {
            // Each of the three branches writes the same value, so the result depends only on
            // whether the saved data has an stypeid key. A null stypeid becomes an empty string,
            // and no key leaves the parameters unchanged.
            IHashObject Data = OwningEdit.Form.SaveData(true);
            if (Data.ContainsKey("stypeid") && Data.GetValue<string>("ascidname", string.Empty).Equals("分支机构"))
            {
                Params["accountassiststype"] = Data["stypeid"] != null ? Data["stypeid"].ToString() : string.Empty;
            }
            else if (Data.ContainsKey("stypeid") && Data.GetValue<string>("aacategoryfullname", string.Empty).Equals("分支机构"))
            {
                Params["accountassiststype"] = Data["stypeid"] != null ? Data["stypeid"].ToString() : string.Empty;
            }
            else if (Data.ContainsKey("stypeid"))
            {
                Params["accountassiststype"] = Data["stypeid"] != null ? Data["stypeid"].ToString() : string.Empty;
            }
        }
        /// <summary>
        /// Starts as "B", which the single-character path in DoButtonClick treats as not yet set.
        /// </summary>
        private string strflag = "B";
        /// <summary>
        /// The cached values below keep their last click's values between clicks and are
        /// overwritten from Params each time.
        /// </summary>
        private string btypelx = "3";
        private string durl = string.Empty;
        private string filterstr = string.Empty;
        private string dbilltypeflag = "0";
        private string hClear = "1";
        private string showStopK = "1";
        private string showStopS = "1";
        /// <summary>
        /// Public one-shot switch: a true value makes the next DoButtonClick reset it and do
        /// nothing else.
        /// </summary>
        public bool fl = false;
        /// <summary>
        /// Static, so every instance reads and writes the same value through IsVisible.
        /// </summary>
        private static bool _IsVisible = false;
    }

} 
