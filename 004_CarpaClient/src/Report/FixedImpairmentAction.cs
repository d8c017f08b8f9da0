/*
 * Drives a form that records an impairment provision against a fixed asset: it loads the asset or
 * an existing impairment record, lets the user pick an offsetting subject, checks the input,
 * saves, and can show the resulting voucher or subject totals. PageParams carry the mode and IDs
 * in, while PVchcode and FDate hold the loaded record's voucher code and date for saving and
 * viewing. Initialize must run first: it sets up controls, calls InitData to fill the form, then
 * attaches the selector and text handlers. Saving goes through CheckSave, then the service save,
 * then the voucher counter update, which finally closes the form.
 */
namespace CarpaClient.Report {
    using CarpaClient;
    using System;
    using System.Collections;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaServer.Report.Proxy;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using System.Windows.Controls;
    using CarpaClient.Tc;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Common.Proxy;
    using CarpaClient.Utils;
    using CarpaClient.Common;
    using CarpaClient.Vch;


#pragma warning disable 628
    
    
    /// <summary>
    /// Page action bound to FixedImpairmentForm; its Service property is the
    /// FixedImpairmentServiceProxy used for every server call below.
    /// </summary>
    public class FixedImpairmentAction : PageAction<FixedImpairmentForm, FixedImpairmentServiceProxy> {
        
        /// <summary>
        /// Voucher code of the loaded impairment record. It is filled from "pvchcode" in modes "M"
        /// and "V", and set to 0 in mode "A" and when the asset code is cleared. DoShowVoucher
        /// passes it to GetAccountDetail.
        /// </summary>
        private int PVchcode;
        
        /// <summary>
        /// Record date sent with the save and parsed by Convert.ToDateTime afterwards. It is the
        /// login date in mode "A", and the record's "date" (falling back to the login date) in
        /// modes "M" and "V".
        /// </summary>
        private string FDate;
        
        /// <summary>
        /// Page mode taken from PageParams, or an empty string when absent. The code branches on
        /// "A", "M" and "V"; any other value loads nothing in InitData.
        /// </summary>
        public string mode {
            get {
                return FormatData.GetHashObject(PageParams, @"Mode", string.Empty);
            }
        }
        
        /// <summary>
        /// The only one of these parameters with a setter. Writing it stores the value back into
        /// PageParams, so later reads, including Save, see the selected asset.
        /// </summary>
        public int FixedAssetsID {
            get {
                return FormatData.GetHashObject(PageParams, @"FixedAssetsID", 0);
            }
            set {
                PageParams[@"FixedAssetsID"] = value;
            }
        }
        
        public int FixedImpairmentID {
            get {
                return FormatData.GetHashObject(PageParams, @"FixedImpairmentID", 0);
            }
        }
        
        /// <summary>
        /// A nonzero value hides the ShowVoucher button even in mode "V".
        /// </summary>
        public int NoViewVoucher {
            get {
                return FormatData.GetHashObject(PageParams, @"NoViewVoucher", 0);
            }
        }
        
        /// <summary>
        /// Ordering matters here. Controls are configured and InitData fills them before the
        /// handlers are attached. TextChanged is registered last, so text assigned synchronously
        /// during InitData does not reach DoFixedAssetsCodeTextChanged.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            // Precision is ten digits more than the scale. With DitTotal = 2, Impairment allows 12
            // digits, 2 of them after the point.
            Form.Impairment.DecimalPrecision = (10 + DitDefInfo.DitTotal);
            Form.Impairment.DecimalScale = DitDefInfo.DitTotal;
            Form.ShowVoucher.Text = (SysData.FINANCE ? "调阅凭证" : "科目详情");
            // The voucher button appears only in mode "V", and only when NoViewVoucher is 0.
            Form.ShowVoucher.IsVisible = ((mode == "V") 
                        && (NoViewVoucher == 0));
            Form.Atype.IsVisible = (SysData.FINANCE == false);
            Form.Ftype.IsVisible = SysData.FINANCE;
            Form.FixedAssetsName.IsEnabled = false;
            Form.OriginalValue.IsEnabled = false;
            Form.AccumulateDepreciation.IsEnabled = false;
            Form.Netvalue.IsEnabled = false;
            Form.Residual.IsEnabled = false;
            Form.Netvalue.IsEnabled = false;
            Form.ImpairmentTotal.IsEnabled = false;
            // Mode "V" makes every editable input read-only and hides Submit, so nothing can be
            // saved from that view.
            if ((mode == "V")) {
                Form.FixedAssetsCode.IsEnabled = false;
                Form.Impairment.IsEnabled = false;
                Form.Ftype.IsEnabled = false;
                Form.Atype.IsEnabled = false;
                Form.Comment.IsEnabled = false;
                Form.Submit.IsVisible = false;
            }
            // InitControl must precede InitData so the selector modes are set before the values
            // are filled.
            InitControl();
            InitData();
            GraspSelector _tempSelectorXWFixedAssetsCode = ((GraspSelector)(Form.FixedAssetsCode.Selector));
            // Delegate.Combine appends to any bindDataSelf delegate already present rather than
            // replacing it. The Atype and Ftype selectors below are wired the same way.
            _tempSelectorXWFixedAssetsCode.bindDataSelf = ((GraspSelector.BindDataSelf)(System.Delegate.Combine(_tempSelectorXWFixedAssetsCode.bindDataSelf, new GraspSelector.BindDataSelf(DoBindDataSelf))));
            GraspSelector _tempSelectorXWAtype = ((GraspSelector)(Form.Atype.Selector));
            _tempSelectorXWAtype.bindDataSelf = ((GraspSelector.BindDataSelf)(System.Delegate.Combine(_tempSelectorXWAtype.bindDataSelf, new GraspSelector.BindDataSelf(DoATcSelectorSelected))));
            GraspSelector _tempSelectorXWFtype = ((GraspSelector)(Form.Ftype.Selector));
            _tempSelectorXWFtype.bindDataSelf = ((GraspSelector.BindDataSelf)(System.Delegate.Combine(_tempSelectorXWFtype.bindDataSelf, new GraspSelector.BindDataSelf(DoFTcSelectorSelected))));
            Form.FixedAssetsCode.TextChanged += new System.EventHandler(DoFixedAssetsCodeTextChanged);
        }
        
        /// <summary>
        /// Acts only when the asset code text becomes empty. It clears the asset ID in PageParams,
        /// the voucher code and every value field, so a stale asset cannot be saved. Non-empty text
        /// changes nothing; asset values arrive only through DoBindDataSelf.
        /// </summary>
        private void DoFixedAssetsCodeTextChanged(object sender, EventArgs e) {
            string fixedassetscode = Form.FixedAssetsCode.Text;
            if (string.IsNullOrEmpty(fixedassetscode)) {
                Form.FixedAssetsCode.Value = string.Empty;
                Form.FixedAssetsCode.Text = string.Empty;
                FixedAssetsID = 0;
                PVchcode = 0;
                Form.FixedAssetsName.Text = string.Empty;
                Form.OriginalValue.Value = 0;
                Form.AccumulateDepreciation.Value = 0;
                Form.Residual.Value = 0;
                Form.ImpairmentTotal.Value = 0;
                Form.Netvalue.Value = 0;
                Form.Impairment.Value = 0;
                Form.Impairment.Text = string.Empty;
            }
        }
        
        /// <summary>
        /// Selector callback for the asset code. It uses only the first row and ignores isSelected.
        /// The row's ID and code go into the editor and its data controller, FixedAssetsID is
        /// updated, and the read-only value fields are filled. Focus then moves to the Impairment
        /// input.
        /// </summary>
        public void DoBindDataSelf(GraspControls.GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected) {
            // An empty list or a null first row leaves the form untouched.
            if ((list.Count == 0) 
                        || (list[0] == null)) {
                return;
            }
            IHashObject item = list[0];
            edit.Value = item.GetValue<string>("fixedassetsid", string.Empty);
            edit.Text = item.GetValue<string>("fixedassetscode", string.Empty);
            edit.Form.DataController.SetValue(edit.DisplayField, item.GetValue<string>("fixedassetscode", string.Empty));
            edit.Form.DataController.SetValue(edit.DataField, item.GetValue<string>("fixedassetsid", string.Empty));
            FixedAssetsID = item.GetValue<int>("fixedassetsid", 0);
            Form.FixedAssetsCode.Text = item.GetValue<string>("fixedassetscode", string.Empty);
            Form.FixedAssetsName.Text = item.GetValue<string>("fixedassetsname", string.Empty);
            Form.OriginalValue.Text = item.GetValue<string>("originalvalue", string.Empty);
            Form.AccumulateDepreciation.Text = item.GetValue<string>("accumulatedepreciation", string.Empty);
            Form.Residual.Text = item.GetValue<string>("residual", string.Empty);
            Form.Netvalue.Text = item.GetValue<string>("netvalue", string.Empty);
            // The asset row's "impairment" column holds the asset's impairment so far and fills
            // ImpairmentTotal, not the new Impairment input.
            Form.ImpairmentTotal.Text = item.GetValue<string>("impairment", string.Empty);
            Form.Impairment.Focus(true);
        }
        
        /// <summary>
        /// Selector callback for Atype. The chosen subject is checked with AtypeCanUseIt first. On
        /// rejection an alert is shown, focus returns to Atype, and the editor keeps its previous
        /// value.
        /// </summary>
        public void DoATcSelectorSelected(GraspControls.GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected) {
            if ((list.Count == 0) 
                        || (list[0] == null)) {
                return;
            }
            IHashObject item = list[0];
            string atypeid = item.GetValue<string>("atypeid", string.Empty);
            if (!(AtypeCanUseIt(atypeid))) {
                UIUtils.CheckAlert(true, "所选的科目不能在此使用！");
                Form.Atype.Focus(true);
                return;
            }
            edit.Value = item.GetValue<string>("atypeid", string.Empty);
            edit.Text = item.GetValue<string>("afullname", string.Empty);
            edit.Form.DataController.SetValue(edit.DisplayField, item.GetValue<string>("atypeid", string.Empty));
            edit.Form.DataController.SetValue(edit.DataField, item.GetValue<string>("afullname", string.Empty));
        }
        
        /// <summary>
        /// Selector callback for Ftype. The ftype is accepted only if the server maps it to an
        /// atype and that atype passes AtypeCanUseIt. Each failure alerts and refocuses Ftype
        /// without changing the editor.
        /// </summary>
        public void DoFTcSelectorSelected(GraspControls.GraspXWSelectorEdit edit, IHashObjectList list, bool isSelected) {
            if ((list.Count == 0) 
                        || (list[0] == null)) {
                return;
            }
            IHashObject item = list[0];
            string ftypeid = item.GetValue<string>("ftypeid", string.Empty);
            // Synchronous lookup of the atype mapped to the chosen ftype. An empty result means no
            // mapping exists.
            string atypeid = Service.LoadAtypeRelate(ftypeid);
            if (string.IsNullOrEmpty(atypeid)) {
                UIUtils.CheckAlert(true, "所选科目未找到科目对照关系！");
                Form.Ftype.Focus(true);
                return;
            }
            if (!(AtypeCanUseIt(atypeid))) {
                UIUtils.CheckAlert(true, "所选的科目不能在此使用！");
                Form.Ftype.Focus(true);
                return;
            }
            edit.Value = item.GetValue<string>("ftypeid", string.Empty);
            edit.Text = item.GetValue<string>("ffullname", string.Empty);
            edit.Form.DataController.SetValue(edit.DisplayField, item.GetValue<string>("atypeid", string.Empty));
            edit.Form.DataController.SetValue(edit.DataField, item.GetValue<string>("afullname", string.Empty));
        }
        
        /// <summary>
        /// Returns false for a fixed set of exact IDs, for IDs starting with either of two
        /// five-character prefixes, and for IDs whose first ten characters equal one listed code.
        /// For example, "0000600003" fails on its "00006" prefix, and "0000100002001" fails on its
        /// first ten characters. "0000100003" passes every test and returns true.
        /// </summary>
        private bool AtypeCanUseIt(string atypeid) {
            if ((atypeid == "0000100001") 
                        || ((atypeid == "0000100006") 
                        || ((atypeid == "0000200002") 
                        || ((atypeid == "0000500002") 
                        || ((atypeid == "000060000100001") 
                        || ((atypeid == "0000100011") 
                        || ((atypeid == "0000100009") 
                        || ((atypeid == "0000200005") 
                        || ((atypeid == "0000200006") 
                        || ((atypeid == "0000100005") || (atypeid == "0000200001"))))))))))) {
                return false;
            }
            // The length guards keep Substring from throwing on short IDs. An empty or very short
            // ID skips both prefix tests.
            if ((atypeid.Length 
                        >= 5)) {
                if (((atypeid.Substring(0, 5) == "00006") 
                            || (atypeid.Substring(0, 5) == "00005"))) {
                    return false;
                }
            }
            if (((atypeid.Length 
                        >= 10) 
                        && (atypeid.Substring(0, 10) == "0000100002"))) {
                return false;
            }
            // Anything not excluded above, including an empty string, is accepted.
            return true;
        }
        
        /// <summary>
        /// Fills the form according to mode. Read-only fields are disabled again here regardless of
        /// what Initialize did.
        /// </summary>
        private void InitData() {
            IHashObject criteria;
            Form.FixedAssetsName.IsEnabled = false;
            Form.OriginalValue.IsEnabled = false;
            Form.AccumulateDepreciation.IsEnabled = false;
            Form.Residual.IsEnabled = false;
            Form.Netvalue.IsEnabled = false;
            Form.ImpairmentTotal.IsEnabled = false;
            if ((mode == "A")) {
                // With no asset preselected, add mode clears the value fields, dates the record
                // with the login date and returns.
                if ((FixedAssetsID == 0)) {
                    FDate = UserInfo.LoginDate;
                    Form.FixedAssetsCode.Text = "";
                    Form.FixedAssetsName.Text = "";
                    Form.OriginalValue.Value = 0;
                    Form.AccumulateDepreciation.Value = 0;
                    Form.Residual.Value = 0;
                    Form.Netvalue.Value = 0;
                    Form.ImpairmentTotal.Value = 0;
                    return;
                }
                // With an asset preselected through PageParams, its current values are requested
                // by fixed asset ID, with "mode" set to 2.
                criteria = new HashObject();
                criteria["mode"] = 2;
                criteria["fixedassetsid"] = FixedAssetsID;
                // The success handler reads the first returned row and copies the asset's ID,
                // code, name and values into the form, again mapping the asset's "impairment" to
                // ImpairmentTotal.
                Service.LoadFixedAssets(criteria, new WebServiceSucceedEventHandler<System.Collections.IList>((System.Collections.IList LoadFixedAssets) => {
                            IHashObject item = ((IHashObject)(LoadFixedAssets[0]));
                            FixedAssetsID = item.GetValue<int>("fixedassetsid", 0);
                            Form.FixedAssetsCode.Value = FixedAssetsID;
                            Form.FixedAssetsCode.Text = item.GetValue<string>("fixedassetscode", string.Empty);
                            Form.FixedAssetsName.Text = item.GetValue<string>("fixedassetsname", string.Empty);
                            Form.OriginalValue.Text = item.GetValue<string>("originalvalue", string.Empty);
                            Form.AccumulateDepreciation.Text = item.GetValue<string>("accumulatedepreciation", string.Empty);
                            Form.Residual.Text = item.GetValue<string>("residual", string.Empty);
                            Form.Netvalue.Text = item.GetValue<string>("netvalue", string.Empty);
                            Form.ImpairmentTotal.Text = item.GetValue<string>("impairment", string.Empty);
                        }));
                // The new record starts with no voucher code, the login date, and empty subject,
                // impairment and comment inputs.
                PVchcode = 0;
                FDate = UserInfo.LoginDate;
                Form.Impairment.Text = string.Empty;
                Form.Ftype.Text = string.Empty;
                Form.Ftype.Value = string.Empty;
                Form.Atype.Text = string.Empty;
                Form.Atype.Value = string.Empty;
                Form.Impairment.Text = string.Empty;
                Form.Comment.Text = string.Empty;
                return;
            }
            // Modes "M" and "V" load the existing impairment record by both the asset ID and the
            // impairment ID from PageParams.
            if ((mode == "M") 
                        || (mode == "V")) {
                criteria = new HashObject();
                criteria["FixedAssetsID"] = FixedAssetsID;
                criteria["FixedImpairmentID"] = FixedImpairmentID;
                Service.LoadFixedImpairment(criteria, new WebServiceSucceedEventHandler<System.Collections.IList>((System.Collections.IList FixedImpairmentList) => {
                            // An empty result leaves the form as it is, with PVchcode and FDate
                            // unchanged.
                            if ((FixedImpairmentList.Count == 0)) {
                                return;
                            }
                            IHashObject item = ((IHashObject)(FixedImpairmentList[0]));
                            FixedAssetsID = item.GetValue<int>("fixedassetsid", 0);
                            PVchcode = FormatData.GetHashObject<int>(item, "pvchcode", 0);
                            FDate = item.GetValue<string>("date", UserInfo.LoginDate);
                            Form.FixedAssetsCode.Value = FixedAssetsID;
                            Form.FixedAssetsCode.Text = item.GetValue<string>("fixedassetscode", string.Empty);
                            Form.FixedAssetsName.Text = item.GetValue<string>("fixedassetsname", string.Empty);
                            string ftypeid = item.GetValue<string>("otherftypeid", string.Empty);
                            Form.Ftype.Value = ftypeid;
                            // Only IDs are stored on the record, so the display names for Ftype
                            // and Atype are looked up in the client base-info cache by ID.
                            Form.Ftype.Text = AppUtilsClient.GetbaseInfoCach("ftype", ftypeid).GetValue<string>("ffullname");
                            string atypeid = item.GetValue<string>("otheratypeid", string.Empty);
                            Form.Atype.Value = atypeid;
                            Form.Atype.Text = AppUtilsClient.GetbaseInfoCach("atype", atypeid).GetValue<string>("afullname");
                            Form.OriginalValue.Text = item.GetValue<string>("originalvalue", string.Empty);
                            Form.AccumulateDepreciation.Text = item.GetValue<string>("accumulatedepreciation", string.Empty);
                            Form.Residual.Text = item.GetValue<string>("residual", string.Empty);
                            Form.Netvalue.Text = item.GetValue<string>("netvalue", string.Empty);
                            // Unlike asset rows, the record keeps the running total in
                            // "impairmenttotal" and this provision's amount in "impairment".
                            Form.ImpairmentTotal.Text = item.GetValue<string>("impairmenttotal", string.Empty);
                            Form.Impairment.Text = item.GetValue<string>("impairment", string.Empty);
                            Form.Comment.Text = item.GetValue<string>("comment", string.Empty);
                        }));
            }
        }
        
        /// <summary>
        /// Removes the Code and HelpCode units from both subject selectors and adds extra units.
        /// Atype gets FullName, Moper, Balance and Dcflag; Ftype gets Moper and Dcflag. Each
        /// selector mode is fetched from GraspSelectorManager by the editor's own type and mode
        /// names.
        /// </summary>
        private void InitControl() {
            GraspControls.GraspXWSelectorEdit atypeedit = Form.FindControl<GraspControls.GraspXWSelectorEdit>("Atype");
            atypeedit.Mode = GraspSelectorManager.FindSelector(atypeedit.TypeName, atypeedit.ModeName);
            atypeedit.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.Code);
            atypeedit.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.HelpCode);
            atypeedit.Mode.Units.Add(GraspControls.Tc.SelectorUnit.FullName);
            atypeedit.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Moper);
            atypeedit.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Balance);
            atypeedit.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Dcflag);
            GraspControls.GraspXWSelectorEdit ftypeedit = Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ftype");
            ftypeedit.Mode = GraspSelectorManager.FindSelector(ftypeedit.TypeName, ftypeedit.ModeName);
            ftypeedit.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.Code);
            ftypeedit.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.HelpCode);
            ftypeedit.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Moper);
            ftypeedit.Mode.Units.Add(GraspControls.Tc.SelectorUnit.Dcflag);
        }
        
        /// <summary>
        /// OK handler; all validation and saving happen in Save.
        /// </summary>
        internal void DoOk(object sender, EventArgs e) {
            Save();
        }
        
        /// <summary>
        /// CheckSave runs before the parameters are built. The voucher code is always sent as "0",
        /// the voucher type as 169, and the user ID as etypeid. Amounts are sent as the controls'
        /// text.
        /// </summary>
        private void Save() {
            CheckSave();
            IHashObject param = new HashObject();
            param["RetMsg"] = string.Empty;
            param["PVchcode"] = "0";
            param["FixedImpairmentID"] = FixedImpairmentID.ToString();
            param["FixedVchtype"] = 169;
            param["FixedAssetsID"] = FixedAssetsID.ToString();
            param["Impairment"] = Form.Impairment.Text;
            param["OtherFtypeid"] = Form.Ftype.Value;
            param["OtherAtypeid"] = Form.Atype.Value;
            param["date"] = FDate;
            param["etypeid"] = UserInfo.UserID;
            param["OriginalValue"] = Form.OriginalValue.Text;
            param["AccumulateDepreciation"] = Form.AccumulateDepreciation.Text;
            param["Residual"] = Form.Residual.Text;
            param["ImpairmentTotal"] = Form.ImpairmentTotal.Text;
            param["comment"] = Form.Comment.Text;
            Service.SaveFixedImpairment(param, new WebServiceSucceedEventHandler<IHashObject>((IHashObject SaveFixedImpairmentData) => {
                        // A negative "result" marks a failed save. The "@retmsg" text is shown if
                        // present, and then the bill error message is shown for that result code
                        // with the impairment ID as vchcode. The form stays open in that case.
                        int result = FormatData.GetHashObject<int>(SaveFixedImpairmentData, "result", 0);
                        if ((result < 0)) {
                            string retmsg = SaveFixedImpairmentData.GetValue<string>("@retmsg", string.Empty);
                            UIUtils.CheckError(!string.IsNullOrEmpty(retmsg), SaveFixedImpairmentData.GetValue<string>("@retmsg", string.Empty));
                            IHashObject billparams = new HashObject();
                            billparams["ptypeid"] = string.Empty;
                            billparams["btypeid"] = string.Empty;
                            billparams["atypeid"] = string.Empty;
                            billparams["ktypeid"] = string.Empty;
                            billparams["vchtype"] = 169;
                            billparams["vchcode"] = FixedImpairmentID;
                            billparams["cmode"] = "S";
                            BusinessComm.ShowBillErrorMessage(result, billparams);
                            return;
                        }
                        // The voucher counter update runs after a successful save, and the form
                        // only closes once that update succeeds. FDate must be parseable by
                        // Convert.ToDateTime or this call throws.
                        Service.UpdateVchCountNumber(FormatData.GetHashObject<int>(SaveFixedImpairmentData, "@pvchcode", 0), System.Convert.ToDateTime(FDate), AppUtilsClient.MacAddress, false, new Carpa.Net.WebServiceSucceedEventHandler(() => {
                                    Form.DoOk();
                                }));
                    }));
        }
        
        /// <summary>
        /// Validation order: impairment present, impairment not the text "0", offsetting subject
        /// present, then net value against residual. In finance mode the Ftype value is required;
        /// otherwise the Atype value is.
        /// </summary>
        private void CheckSave() {
            if (string.IsNullOrEmpty(Form.Impairment.Text)) {
                Form.Impairment.Focus(true);
                UIUtils.CheckError(true, "必须输入本次计提减值准备！");
            }
            if ((Form.Impairment.Text == "0")) {
                Form.Impairment.Focus(true);
                UIUtils.CheckError(true, "本次计提减值准备不能为零！！");
            }
            if (SysData.FINANCE) {
                if (string.IsNullOrEmpty(Form.Ftype.Value.ToString())) {
                    Form.Ftype.Focus(true);
                    UIUtils.CheckError(true, "必须输入对方科目！");
                }
            }
            else {
                if (string.IsNullOrEmpty(Form.Atype.Value.ToString())) {
                    Form.Atype.Focus(true);
                    UIUtils.CheckError(true, "必须输入对方科目！");
                }
            }
            if ((System.Convert.ToDouble(Form.Netvalue.Text) < System.Convert.ToDouble(Form.Residual.Text))) {
                Form.Impairment.Focus(true);
                UIUtils.CheckError(true, "净值不能小于预计净残值！");
            }
        }
        
        /// <summary>
        /// In finance mode it opens the voucher for the impairment ID with voucher type 169.
        /// Otherwise it fetches the subject changes recorded under PVchcode and lists them.
        /// </summary>
        internal void DoShowVoucher(object sender, EventArgs e) {
            if (SysData.FINANCE) {
                VoucherHelp.FixedCallFormVoucher(FixedImpairmentID, 169, false, 1, 1);
                return;
            }
            // The detail table name comes from the bill utilities for the impairment bill type, in
            // the unsaved-bill state, for the last block.
            string dlyname = ClientBillUtils.GetDlyName(BillOpenState.NotSaveBill, VchType.FixedImpairmentBill, BillBlock.Last);
            Service.GetAccountDetail(dlyname, PVchcode, new WebServiceSucceedEventHandler<System.Collections.IList>((System.Collections.IList list) => {
                        string allatypename = string.Empty;
                        if (((list == null) 
                                    || (list.Count == 0))) {
                            UIUtils.CheckError(((list == null) || (list.Count == 0)), "本张单据没有产生会计科目的变化");
                        }
                        // The listing is shown only when the permission check for 403 with
                        // andExamine passes; otherwise it returns silently.
                        if (!(LimitUtils.Limit(403, OperatorLimit.andExamine, 1))) {
                            return;
                        }
                        // Each row adds one line of the form "subject full name：formatted total",
                        // followed by a blank line, and the whole text is shown in a single
                        // message box.
                        foreach (IHashObject item in list) {
                            allatypename = (allatypename + string.Format("{0}：{1}\n\n", AppUtilsClient.GetBaseInfoCacheKeyValue("atype", item.GetValue<string>("atypeid"), "afullname"), FormatData.FormatTotal(item.GetValue<decimal>("total", 0))));
                        }
                        GraspMessageBox.Show(allatypename, "科目");
                    }));
        }
        
        internal void ImpairmentChange(object sender, EventArgs e) {
            // Net value = original value − accumulated depreciation − previous impairments − this
            // impairment. For example, 10000 − 3000 − 500 − 200 gives 6300, formatted through
            // FormatTotal.
            Form.Netvalue.Text = FormatData.FormatTotal((System.Convert.ToDecimal(Form.OriginalValue.Value) - System.Convert.ToDecimal(Form.AccumulateDepreciation.Value) - System.Convert.ToDecimal(Form.ImpairmentTotal.Value) - System.Convert.ToDecimal(Form.Impairment.Value))).ToString();
        }
        
        /// <summary>
        /// Binds the action to an existing form instance.
        /// </summary>
        public FixedImpairmentAction(FixedImpairmentForm form) : 
                base(form) {
        }
        
        /// <summary>
        /// With no form supplied, CreateForm provides one.
        /// </summary>
        public FixedImpairmentAction() {
        }
        
        /// <summary>
        /// Builds the form from the "Report/FixedImpairment.gaml" layout.
        /// </summary>
        protected override FixedImpairmentForm CreateForm() {
            return GamlReader.LoadForm<FixedImpairmentForm>("Report/FixedImpairment.gaml");
        }
    }
}
