/*
 * Drives the fixed-asset card form through opening, copying, viewing and change entry. Page
 * parameters "cMode" and "Mode" decide which fields are editable, which record is loaded and which
 * save path runs. Initialize sets up the controls and starts an asynchronous load of the record.
 * Field-change handlers then keep net value, residual and the depreciation figures in step as the
 * user edits. DoOk checks the form, saves the card or change record, then the equipment grid, then
 * the voucher count, with each call started from the previous callback. PVchcode,
 * OldOriginalValue, OldDepreciationMethodIndex and CopyFixedAssetsID carry state from loading to
 * saving.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaServer.Report.Proxy;
using GraspControls;
using SelectorUnit = GraspControls.Tc.SelectorUnit;
using CarpaClient.Utils;
using Carpa.Net;
using CarpaClient.Vch;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Report
{
    public class FixedAssetsAction : PageAction<FixedAssetsForm, FixedAssetsServiceProxy>
    {
        #region 属性

        /// <summary>
        /// Page parameter "cMode", default 0. The code tests the values 0, 1, 2 and 4. A value of 0
        /// makes IsBegin 1. A value of 1 adds the posting-date check in DoSave. A value of 2 asks
        /// for confirmation and saves through SaveFixedChange. A value of 4 loads by change ID and
        /// switches FixedVchtype.
        /// </summary>
        public int cmode
        {
            get
            {
                return PageParams.GetHashObject<int>("cMode", 0);
            }
        }

        /// <summary>
        /// Page parameter "Mode", default empty. The code compares it with "A", "C", "V" and "M".
        /// "A" starts from a blank card, "C" copies an existing card, and "V" makes the form
        /// read-only.
        /// </summary>
        public string mode
        {
            get
            {
                return PageParams.GetHashObject<string>("Mode", string.Empty);
            }
        }

        /// <summary>
        /// Page parameter "NoViewVoucher". Any nonzero value hides the ShowVoucher button in
        /// Initialize.
        /// </summary>
        public int NoViewVoucher
        {
            get
            {
                return PageParams.GetHashObject<int>("NoViewVoucher", 0);
            }
        }
        private int PVchcode = 0;

        /// <summary>
        /// 1 only when cmode is 0, otherwise 0. It is sent as "IsBegin" on a card save and decides
        /// whether Impairment starts out editable.
        /// </summary>
        private int IsBegin
        {
            get
            {
                return ((cmode == 0) ? 1 : 0);
            }

        }
        /// <summary>
        /// Captured in Initialize before LoadFixedAssets clears the "FixedAssetsID" page parameter
        /// in copy mode. This lets the reload after a copy save still fetch the source card.
        /// </summary>
        public int CopyFixedAssetsID = 0;

        /// <summary>
        /// 固定资产ID
        /// </summary>
        public int FixedAssetsID
        {
            // Reads the page parameter on every access, so it returns 0 once copy mode has cleared
            // the parameter. Saves made after that send FixedAssetsID 0.
            get { return PageParams.GetHashObject<int>("FixedAssetsID", 0); }
        }

        /// <summary>
        /// Worked cases: cmode 2 with mode "M" gives 170, cmode 4 gives 170 in any mode, and cmode
        /// 2 with mode "V" or any other cmode gives 167.
        /// </summary>
        public int FixedVchtype
        {
            get
            {
                if ((this.cmode == 2 && this.mode == "M") || this.cmode == 4)
                {
                    return 170;
                }
                return 167;
            }
        }

        public int FixedChangeID
        {
            get { return PageParams.GetHashObject<int>("FixedChangeID", 0); }
        }

        // 折旧方式是按工作量法
        private bool IsWorkType
        {
            // True when the fifth entry (index 4) of DepreciationMethod is selected. This decides
            // whether ExpectedUse1/Accrued1 or ExpectedUse/Accrued hold the expected-use and
            // accrued figures, both in the calculations and in the save parameters.
            get { return (Form.DepreciationMethod.SelectedIndex == 4); }
        }
        #endregion
        /// <summary>
        /// Original value as it was loaded, or 0 for a new card. DoOk compares it with the current
        /// value in change mode to tell whether the original value was edited.
        /// </summary>
        decimal OldOriginalValue;
        /// <summary>
        /// The steps must run in this order. CopyFixedAssetsID has to be read before
        /// LoadFixedAssets clears the page parameter. The selector handlers are attached only after
        /// InitControl has assigned each selector's mode. CalcDepreciation runs before the load,
        /// and the load fills the fields later in a callback, so the figures shown after loading
        /// are the stored ones, not recalculated ones.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            CopyFixedAssetsID = PageParams.GetHashObject<int>("FixedAssetsID", 0);
            Form.limit.Value = CarpaServer.Common.Proxy.OperatorLimit.Fixed;
            Form.limittype.Value = CarpaServer.Common.Proxy.OperatorLimit.FixedAssets;
            // The finance flag picks the button caption ("view voucher" or "subject details").
            // DoShowVoucher branches on the same flag.
            Form.ShowVoucher.Text = SysData.FINANCE ? "调阅凭证" : "科目详情";

            // The voucher button shows only in view mode, when it is not suppressed and when the
            // card is not an opening card (cmode 0).
            Form.ShowVoucher.IsVisible = mode == "V" && NoViewVoucher == 0 && cmode != 0;
            // Only one of the two depreciation account selectors is visible, chosen by the finance
            // flag. CheckSave requires a value only in the visible one.
            Form.Atype.IsVisible = !SysData.FINANCE;
            Form.Ftype.IsVisible = SysData.FINANCE;

            Form.NetValue.IsEnabled = false;
            // Impairment is editable only on opening cards. Change modes that are not copies, and
            // view mode, switch it off again below.
            Form.Impairment.IsEnabled = IsBegin == 1;

            // Amount fields share one format: total digits are the configured amount decimals plus
            // 10. For example, with DitTotal 2 the fields get precision 12 and scale 2.
            Form.PerUnitDepreciation.DecimalPrecision =
               Form.MonthDepreciation.DecimalPrecision =
               Form.Residual.DecimalPrecision =
               Form.NetValue.DecimalPrecision =
               Form.Impairment.DecimalPrecision =
               Form.AccumulateDepreciation.DecimalPrecision =
               Form.OriginalValue.DecimalPrecision = 10 + DitDefInfo.DitTotal;
            Form.PerUnitDepreciation.DecimalScale =
                Form.MonthDepreciation.DecimalScale =
                Form.Residual.DecimalScale =
                Form.NetValue.DecimalScale =
                Form.Impairment.DecimalScale =
                Form.AccumulateDepreciation.DecimalScale =
                Form.OriginalValue.DecimalScale = DitDefInfo.DitTotal;

            // Rates and the workload-based expected and accrued fields use a fixed precision of 12
            // and scale of 2.
            Form.MonthDepreciationRate.DecimalPrecision =
                Form.ResidualRate.DecimalPrecision =
                Form.Accrued1.DecimalPrecision =
                Form.ExpectedUse1.DecimalPrecision = 12;
            Form.MonthDepreciationRate.DecimalScale =
                Form.ResidualRate.DecimalScale =
                Form.Accrued1.DecimalScale =
                Form.ExpectedUse1.DecimalScale = 2;
            // In change entry (cmode 2 or 4), identity and history fields are locked unless the
            // card is being copied. Values such as original value, residual and method stay
            // editable.
            if (cmode == 2 || cmode == 4)
            {
                if (mode != "C")
                {
                    Form.FixedAssetsName.IsEnabled =
                    Form.FixedAssetsCode.IsEnabled =
                    Form.FdaName.IsEnabled =
                    Form.FdaNamePy.IsEnabled =
                    Form.Standard.IsEnabled =
                    Form.Location.IsEnabled =
                    Form.Fixedtypeid.IsEnabled =
                    Form.FixedChangeTypeid.IsEnabled =
                    Form.Date.IsEnabled =
                    Form.AccumulateDepreciation.IsEnabled =
                    Form.Impairment.IsEnabled =
                    Form.Accrued1.IsEnabled =
                    Form.Accrued.IsEnabled =
                    Form.Comment.IsEnabled = false;
                }
            }
            // View mode locks every input, hides Submit and makes the equipment grid read-only.
            // SetWorkUnitVisible repeats part of this for the workload fields whenever the layout
            // is switched.
            if (mode == "V")
            {
                Form.FixedAssetsName.IsEnabled =
                Form.FixedAssetsCode.IsEnabled =
                Form.FdaName.IsEnabled =
                Form.FdaNamePy.IsEnabled =
                Form.Standard.IsEnabled =
                Form.Dtype.IsEnabled =
                Form.Location.IsEnabled =
                Form.Fixedtypeid.IsEnabled =
                Form.Fixeduseofid.IsEnabled =
                Form.FixedChangeTypeid.IsEnabled =
                Form.Date.IsEnabled =
                Form.OriginalValue.IsEnabled =
                Form.AccumulateDepreciation.IsEnabled =
                Form.Impairment.IsEnabled =
                Form.ResidualRate.IsEnabled =
                Form.Residual.IsEnabled =
                Form.DepreciationMethod.IsEnabled =
                Form.Ftype.IsEnabled =
                Form.Atype.IsEnabled =
                Form.ExpectedUse.IsEnabled =
                Form.ExpectedUse1.IsEnabled =
                Form.Accrued1.IsEnabled =
                Form.Accrued.IsEnabled =
                Form.Comment.IsEnabled = false;
                Form.Submit.IsVisible = false;
                Form.Grid.IsReadOnly = true;
            }
            // Starts in the month-based layout. Because SetWorkUnitVisible returns at once when
            // WorkUnit visibility already matches, this changes something only if the form was
            // loaded with WorkUnit visible.
            SetWorkUnitVisible(false);
            CalcDepreciation();
            this.Form.FixedAssetsName.Focus();
            // In mode "A" this clears the form at once. In every other mode it only issues the
            // request, and the fields fill in later from the service callback.
            LoadFixedAssets();
            this.InitControl();
            {
                // Both selectors report a picked row through bindDataSelf. The three-argument
                // handlers below check the chosen account before accepting it.
                GraspSelector col = (Form.Atype.Selector as GraspSelector);
                col.bindDataSelf += ATcSelectorSelected;
                GraspSelector day = (Form.Ftype.Selector as GraspSelector);
                day.bindDataSelf += FTcSelectorSelected;
            }
        }
        /// <summary>
        /// Starts at -1. It is set on every load, reset and method change so that
        /// DoDepreciationMethodChange knows which pair of expected and accrued fields held the
        /// values before the switch.
        /// </summary>
        private int OldDepreciationMethodIndex = -1;

        /// <summary>
        /// Mode "A" resets the card to defaults right away. Every other mode asks the service for
        /// one record and copies its first row into the form.
        /// </summary>
        private void LoadFixedAssets()
        {

            if (mode == "A")
            {
                this.PVchcode = 0;
                Form.FixedAssetsName.Text = "";
                Form.FixedAssetsCode.Text = "";
                Form.FdaName.Text = "";
                Form.FdaNamePy.Text = "";
                Form.Standard.Text = "";
                Form.Dtype.Value = "";
                Form.Dtype.Text = "";
                Form.Location.Text = "";
                Form.Fixedtypeid.Value = "";
                Form.Fixedtypeid.Text = "";
                Form.Fixeduseofid.Value = "";
                Form.Fixeduseofid.Text = "";
                Form.FixedChangeTypeid.Value = "";
                Form.FixedChangeTypeid.Text = "";
                // A new card defaults to the login date.
                Form.Date.Text = UserInfo.LoginDate;
                Form.OriginalValue.Text = "0";
                this.OldOriginalValue = 0;
                Form.AccumulateDepreciation.Text = "0";
                Form.Impairment.Text = "0";
                Form.NetValue.Text = "0";
                Form.ResidualRate.Text = "0";
                Form.Residual.Text = "0";
                // A new card defaults to the third depreciation method (index 2, marked as
                // straight-line in CalcDepreciation). The old index is set too, so the next method
                // change starts from there.
                this.OldDepreciationMethodIndex = Form.DepreciationMethod.SelectedIndex = 2;
                Form.Ftype.Value = "";
                Form.Ftype.Text = "";
                Form.Atype.Value = "";
                Form.Ftype.Text = "";
                Form.WorkUnit.Text = "";
                Form.PerUnitDepreciation.Text = "0";
                Form.ExpectedUse.Text = "0";
                Form.ExpectedUse1.Text = "0";
                Form.Accrued.Text = "0";
                Form.Accrued1.Text = "0";
                Form.MonthDepreciationRate.Text = "0";
                Form.MonthDepreciation.Text = "0";
                Form.Comment.Text = "";
            }
            else
            {
                // cmode 4 looks the record up by change ID plus asset ID, under different key
                // spellings. The other modes send only the asset ID.
                IHashObject LoadFixedAssetsParams = new HashObject();
                LoadFixedAssetsParams["mode"] = this.cmode;
                if (this.cmode == 4)
                {
                    LoadFixedAssetsParams["FixedChangeID"] = this.FixedChangeID;
                    LoadFixedAssetsParams["FixedAssetsID"] = this.FixedAssetsID;
                }
                else
                {
                    LoadFixedAssetsParams["fixedassetsid"] = this.FixedAssetsID;
                }
                // The "ShowList" and "IsAll" page parameters are passed through unchanged, with
                // default 0.
                LoadFixedAssetsParams["showlist"] = PageParams.GetHashObject<int>("ShowList", 0);
                LoadFixedAssetsParams["isall"] = PageParams.GetHashObject<int>("IsAll", 0);

                // An empty result leaves the form untouched. Only the first row is used even when
                // more come back.
                this.Service.LoadFixedAssetsInfo(LoadFixedAssetsParams, delegate(IList LoadFixedAssetsList)
                {
                    if (LoadFixedAssetsList.Count == 0) return;
                    IHashObject data = LoadFixedAssetsList[0] as IHashObject;
                    this.PVchcode = data.GetHashObject<int>("pvchcode", 0);
                    Form.FixedAssetsName.Text = data.GetValue<string>("fixedassetsname", string.Empty);
                    Form.FixedAssetsCode.Text = data.GetValue<string>("fixedassetscode", string.Empty);
                    Form.FdaName.Text = data.GetValue<string>("fdaname", string.Empty);
                    Form.FdaNamePy.Text = data.GetValue<string>("fdanamepy", string.Empty);
                    Form.Standard.Text = data.GetValue<string>("standard", string.Empty);
                    string typeid = data.GetValue<string>("dtypeid", string.Empty);
                    Form.Dtype.Value = typeid;
                    // Each reference field stores the raw ID as its Value and shows the full name
                    // looked up in the client base-info cache, keyed by a type name such as
                    // "dtype" or "fdtype".
                    Form.Dtype.Text = AppUtilsClient.GetbaseInfoCach("dtype", typeid).GetValue<string>("dfullname");
                    Form.Location.Text = data.GetValue<string>("location", string.Empty);
                    string Fixedtypeid = data.GetValue<string>("fixedtypeid", string.Empty);
                    Form.Fixedtypeid.Value = Fixedtypeid;
                    Form.Fixedtypeid.Text = AppUtilsClient.GetbaseInfoCach("fdtype", Fixedtypeid).GetValue<string>("fdfullname");
                    string Fixeduseofid = data.GetValue<string>("fixeduseofid", string.Empty);
                    Form.Fixeduseofid.Value = Fixeduseofid;
                    Form.Fixeduseofid.Text = AppUtilsClient.GetbaseInfoCach("fdutype", Fixeduseofid).GetValue<string>("fdufullname");
                    string FixedChangeTypeid = data.GetValue<string>("fixedchangetypeid", string.Empty);
                    Form.FixedChangeTypeid.Value = FixedChangeTypeid;
                    Form.FixedChangeTypeid.Text = AppUtilsClient.GetbaseInfoCach("fdctype", FixedChangeTypeid).GetValue<string>("fdcfullname");
                    Form.Date.Value = data.GetValue<System.DateTime>("date");
                    Form.OriginalValue.Text = data.GetValue<string>("originalvalue", string.Empty);
                    // Recorded after the text is set, so it holds the original value as the
                    // control parses it. DoOk later compares this against the current value.
                    this.OldOriginalValue = Convert.ToDecimal(Form.OriginalValue.Value);
                    Form.AccumulateDepreciation.Text = data.GetValue<string>("accumulatedepreciation", string.Empty);
                    Form.Impairment.Text = data.GetValue<string>("impairment", string.Empty);
                    Form.NetValue.Text = data.GetValue<string>("netvalue", string.Empty);
                    Form.ResidualRate.Text = data.GetValue<string>("residualrate", string.Empty);
                    Form.Residual.Text = data.GetValue<string>("residual", string.Empty);
                    // A missing method comes back as -1. CalcDepreciation then zeroes the figures,
                    // and CheckSave refuses to save until a method is chosen.
                    this.OldDepreciationMethodIndex = Form.DepreciationMethod.SelectedIndex = data.GetHashObject<int>("depreciationmethod", -1);
                    string Ftypeid = data.GetValue<string>("depreciationftypeid", string.Empty);
                    Form.Ftype.Value = Ftypeid;
                    Form.Ftype.Text = AppUtilsClient.GetbaseInfoCach("ftype", Ftypeid).GetValue<string>("ffullname");
                    string Atypeid = data.GetValue<string>("depreciationatypeid", string.Empty);
                    Form.Atype.Value = Atypeid;
                    Form.Atype.Text = AppUtilsClient.GetbaseInfoCach("atype", Atypeid).GetValue<string>("afullname");
                    Form.WorkUnit.Text = data.GetValue<string>("workunit", string.Empty);
                    Form.PerUnitDepreciation.Text = data.GetValue<string>("perunitdepreciation", string.Empty);
                    // IsWorkType reads the index set just above, so the stored expected-use and
                    // accrued values go into the field pair that matches the loaded method.
                    if (IsWorkType)
                    {
                        Form.ExpectedUse1.Text = data.GetValue<string>("expecteduse", string.Empty);
                        Form.Accrued1.Text = data.GetValue<string>("accrued", string.Empty);
                    }
                    else
                    {
                        Form.ExpectedUse.Text = data.GetValue<string>("expecteduse", string.Empty);
                        Form.Accrued.Text = data.GetValue<string>("accrued", string.Empty);
                    }
                    Form.MonthDepreciationRate.Text = data.GetValue<string>("monthdepreciationrate", string.Empty);
                    Form.MonthDepreciation.Text = data.GetValue<string>("monthdepreciation", string.Empty);
                    Form.Comment.Text = data.GetValue<string>("comment", string.Empty);
                    // Switches to the workload layout only when the loaded method is index 4.
                    SetWorkUnitVisible(Form.DepreciationMethod.SelectedIndex == 4);
                    // When copying and the system setting "iniover" is "1", impairment is dropped
                    // and net value becomes original minus accumulated depreciation. For example,
                    // 10000 − 3000 gives 7000, whatever impairment was stored.
                    if (mode == "C" && SysData.GetSysData("iniover").ToString() == "1")
                    {
                        decimal OriginalValue = Convert.ToDecimal(Form.OriginalValue.Value);
                        decimal AccumulateDepreciation = Convert.ToDecimal(Form.AccumulateDepreciation.Value);
                        Form.Impairment.Text = "0";
                        Form.NetValue.Text = (OriginalValue - AccumulateDepreciation).ToString();
                    }
                });
                // This runs right after the request is issued, before its callback. The request
                // already carries the source ID, and from here on FixedAssetsID returns 0, so the
                // save stores a new card.
                if (mode == "C")
                {

                    PageParams["FixedAssetsID"] = 0;
                }
            }

        }

        /// <summary>
        /// Takes the first picked row. If the account is rejected by AtypeCanUseIt, the user is
        /// alerted and focus goes back to the selector without changing its value. Otherwise the ID
        /// and full name are written into the Atype field.
        /// </summary>
        private void ATcSelectorSelected(GraspXWSelectorEdit edit, IHashObjectList data, bool isSelected)
        {

            IHashObjectList dataList = data;
            if (dataList.Count == 0)
                return;

            IHashObject dataObject = dataList[0];
            string atypeid = dataObject.GetValue<string>("atypeid", string.Empty);
            if (!this.AtypeCanUseIt(atypeid))
            {
                UIUtils.CheckAlert(true, "所选的科目不能在此使用！");
                Form.Atype.Focus(true);
            }
            else
            {
                Form.Atype.Value = dataObject.GetValue<string>("atypeid", string.Empty);
                Form.Atype.Text = dataObject.GetValue<string>("afullname", string.Empty);
            }
        }
        /// <summary>
        /// Event-args form of the Atype handler. It reads the picked rows from the selector
        /// window's page action and closes that window before alerting on a rejected account. The
        /// accepted case is the same as the three-argument form.
        /// </summary>
        private void ATcSelectorSelected(object sender, Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            IHashObjectList dataList = (e.Form.Action as TcBasePageAction).ReturnRowDataList;
            if (dataList.Count == 0)
                return;

            IHashObject dataObject = dataList[0];
            string atypeid = dataObject.GetValue<string>("atypeid", string.Empty);
            if (!this.AtypeCanUseIt(atypeid))
            {
                e.Form.Close();
                UIUtils.CheckAlert(true, "所选的科目不能在此使用！");
                Form.Atype.Focus(true);
            }
            else
            {
                Form.Atype.Value = dataObject.GetValue<string>("atypeid", string.Empty);
                Form.Atype.Text = dataObject.GetValue<string>("afullname", string.Empty);
            }
        }
        /// <summary>
        /// A finance account is accepted only if the service maps it to a related subject ID and
        /// that subject passes AtypeCanUseIt. A missing mapping and a rejected subject give
        /// different alerts, and neither changes the Ftype value.
        /// </summary>
        private void FTcSelectorSelected(GraspXWSelectorEdit edit, IHashObjectList data, bool isSelected)
        {

            IHashObjectList dataList = data;
            if (dataList.Count == 0)
                return;

            IHashObject dataObject = dataList[0];
            string ftypeid = dataObject.GetValue<string>("ftypeid", string.Empty);
            // A synchronous service call, run while the selection is being handled.
            string atypeid = Service.LoadAtypeRelate(ftypeid);
            if (string.IsNullOrEmpty(atypeid))
            {
                UIUtils.CheckAlert(true, "所选科目未找到科目对照关系！");
                Form.Ftype.Focus(true);
            }
            else
            {
                if (!this.AtypeCanUseIt(atypeid))
                {
                    UIUtils.CheckAlert(true, "所选的科目不能在此使用！");
                    Form.Ftype.Focus(true);
                }
                else
                {
                    Form.Ftype.Value = dataObject.GetValue<string>("ftypeid", string.Empty);
                    Form.Ftype.Text = dataObject.GetValue<string>("ffullname", string.Empty);
                }
            }
        }
        /// <summary>
        /// Event-args form of the Ftype handler. It closes the selector window before either alert
        /// and otherwise behaves like the three-argument form.
        /// </summary>
        private void FTcSelectorSelected(object sender, Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            IHashObjectList dataList = (e.Form.Action as TcBasePageAction).ReturnRowDataList;
            if (dataList.Count == 0)
                return;

            IHashObject dataObject = dataList[0];
            string ftypeid = dataObject.GetValue<string>("ftypeid", string.Empty);
            string atypeid = Service.LoadAtypeRelate(ftypeid);
            if (string.IsNullOrEmpty(atypeid))
            {
                e.Form.Close();
                UIUtils.CheckAlert(true, "所选科目未找到科目对照关系！");
                Form.Ftype.Focus(true);
            }
            else
            {
                if (!this.AtypeCanUseIt(atypeid))
                {
                    e.Form.Close();
                    UIUtils.CheckAlert(true, "所选的科目不能在此使用！");
                    Form.Ftype.Focus(true);
                }
                else
                {
                    Form.Ftype.Value = dataObject.GetValue<string>("ftypeid", string.Empty);
                    Form.Ftype.Text = dataObject.GetValue<string>("ffullname", string.Empty);
                }
            }
        }
        /// <summary>
        /// Returns false for the listed IDs, for any ID whose first five characters match either
        /// rejected prefix, and for any ID that starts with the rejected ten-character prefix. For
        /// example, "0000100002003" fails the ten-character test, while "0000100003" passes all
        /// three tests. An empty string is not in the list and skips both prefix tests, so it
        /// returns true.
        /// </summary>
        private bool AtypeCanUseIt(string atypeid)
        {
            if (atypeid == "0000100001" || atypeid == "0000100006" || atypeid == "0000200002" || atypeid == "0000500002" ||
                atypeid == "000060000100001" || atypeid == "0000100011" || atypeid == "0000100009" || atypeid == "0000200005" ||
                 atypeid == "0000200006" || atypeid == "0000100005" || atypeid == "0000200001")
            {
                return false;
            }
            // The length guards keep Substring from throwing on IDs shorter than the prefix being
            // compared.
            if (atypeid.Length >= 5)
            {
                if (atypeid.Substring(0, 5) == "00006" || atypeid.Substring(0, 5) == "00005")
                {
                    return false;
                }
            }
            if (atypeid.Length >= 10)
            {
                if (atypeid.Substring(0, 10) == "0000100002")
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Derives the monthly depreciation, its rate and the per-unit depreciation from the
        /// current field values. Remaining life is expected use minus accrued, and the depreciable
        /// amount is net value minus residual. Double-declining with more than 24 months left
        /// ignores residual. Invalid input zeroes and disables the outputs, and the method index
        /// picks the formula. Every field handler that affects these inputs calls this after
        /// updating net value and residual.
        /// </summary>
        private void CalcDepreciation()
        {
            double OriginalValue = Convert.ToDouble(Form.OriginalValue.Value);
            double DepreciableAmount = 0;//折旧金额
            double ExpectedUseTime;
            if (IsWorkType) //折旧方式是按工作量法
            {
                // Worked case: expected 60 and accrued 12 leave 48 remaining periods.
                ExpectedUseTime = Convert.ToDouble(Form.ExpectedUse1.Value) - Convert.ToDouble(Form.Accrued1.Value);
            }
            else
            {
                ExpectedUseTime = Convert.ToDouble(Form.ExpectedUse.Value) - Convert.ToDouble(Form.Accrued.Value);
            }
            // While more than 24 months remain, double-declining depreciates the whole net value.
            // Near the end it falls back to net value minus residual, spread evenly.
            if (Form.DepreciationMethod.SelectedIndex == 3 && !IsWorkType && ExpectedUseTime > 24)
            {
                DepreciableAmount = Convert.ToDouble(Form.NetValue.Value);
            }
            else
            {
                DepreciableAmount = Convert.ToDouble(Form.NetValue.Value) - Convert.ToDouble(Form.Residual.Value);
            }
            if (Form.DepreciationMethod.SelectedIndex < 0 || OriginalValue <= 0 || DepreciableAmount < 0 || ExpectedUseTime <= 0)
            {
                Form.MonthDepreciationRate.IsEnabled = false;
                Form.MonthDepreciation.IsEnabled = false;
                Form.PerUnitDepreciation.IsEnabled = false;

                Form.MonthDepreciation.Value = 0;
                Form.MonthDepreciationRate.Value = 0;
                Form.PerUnitDepreciation.Value = 0;

                if (IsWorkType)
                {
                    if (string.IsNullOrEmpty(Form.ExpectedUse1.Text) || Convert.ToDouble(Form.ExpectedUse1.Text) < 0)
                    {
                        Form.ExpectedUse1.Text = "0";
                    }
                    if (string.IsNullOrEmpty(Form.Accrued1.Text) || Convert.ToDouble(Form.Accrued1.Text) < 0)
                    {
                        Form.Accrued1.Text = "0";
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(Form.ExpectedUse.Text) || Convert.ToDouble(Form.ExpectedUse.Text) < 0)
                    {
                        Form.ExpectedUse.Text = "0";
                    }
                    if (string.IsNullOrEmpty(Form.Accrued.Text) || Convert.ToDouble(Form.Accrued.Text) < 0)
                    {
                        Form.Accrued.Text = "0";
                    }
                }
                return;
            }

            // Past the guard, a blank or negative accrued value is normalised to 0 in whichever
            // pair is active.
            if (IsWorkType)
            {
                if (string.IsNullOrEmpty(Form.Accrued1.Text) || Convert.ToDouble(Form.Accrued1.Value) < 0)
                {
                    Form.Accrued1.Value = 0;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(Form.Accrued.Text) || Convert.ToDouble(Form.Accrued.Value) < 0)
                {
                    Form.Accrued.Value = 0;
                }
            }

            switch (Form.DepreciationMethod.SelectedIndex)
            {
                // Index 0 (no depreciation) and index 1 both report zero for every output.
                case 0://不计提
                    Form.MonthDepreciationRate.IsEnabled = false;
                    Form.MonthDepreciation.IsEnabled = false;

                    Form.MonthDepreciation.Value = 0;
                    Form.MonthDepreciationRate.Value = 0;
                    Form.PerUnitDepreciation.Value = 0;
                    break;
                case 1:
                    Form.MonthDepreciationRate.IsEnabled = false;
                    Form.MonthDepreciation.IsEnabled = false;
                    Form.PerUnitDepreciation.Value = 0;

                    Form.MonthDepreciationRate.Value = 0;
                    Form.PerUnitDepreciation.Value = 0;
                    Form.MonthDepreciation.Value = 0;
                    break;
                case 2://直线法
                    Form.MonthDepreciationRate.IsEnabled = false;
                    Form.MonthDepreciation.IsEnabled = false;
                    Form.PerUnitDepreciation.Value = 0;

                    // Straight-line example: net value 12000, residual 600 and 60 remaining months
                    // give 11400 / 60 = 190 a month.
                    Form.MonthDepreciation.Value = ExpectedUseTime == 0 ? 0 : FormatData.FormatTotal(Convert.ToDecimal(DepreciableAmount / ExpectedUseTime));

                    // The rate is taken against the original value, not the net value. With 190 a
                    // month and an original value of 12000, it is 190 / 12000 × 100 ≈ 1.58 before
                    // FormatCentRate formats it.
                    Form.MonthDepreciationRate.Value = DepreciableAmount == 0 ? 0 : FormatData.FormatCentRate(Convert.ToDecimal(Convert.ToDouble(Form.MonthDepreciation.Value) / OriginalValue * 100));

                    break;
                case 3://双倍余额递减法
                    Form.MonthDepreciationRate.IsEnabled =
                    Form.MonthDepreciation.IsEnabled = false;
                    Form.PerUnitDepreciation.Value = 0;
                    Form.MonthDepreciation.Value = 0;
                    //前两年
                    if (ExpectedUseTime > 24)
                    {
                        Form.MonthDepreciationRate.Value = FormatData.FormatCentRate(Convert.ToDecimal(2 / ExpectedUseTime * 100));
                        Form.MonthDepreciation.Value = FormatData.FormatTotal(Convert.ToDecimal(Form.NetValue.Value) * Convert.ToDecimal(Form.MonthDepreciationRate.Value) / 100);
                    }
                    else
                    {
                        // With 24 or fewer months left, the remaining depreciable amount is spread
                        // evenly, and the rate is derived from the result against the original
                        // value.
                        Form.MonthDepreciation.Value = FormatData.FormatTotal(Convert.ToDecimal(DepreciableAmount / ExpectedUseTime));
                        Form.MonthDepreciationRate.Value = FormatData.FormatCentRate(Convert.ToDecimal(Form.MonthDepreciation.Value) / Convert.ToDecimal(OriginalValue) * 100);
                    }
                    break;
                case 4://工作量法

                    Form.MonthDepreciationRate.IsEnabled = false;
                    Form.MonthDepreciation.IsEnabled = false;
                    Form.PerUnitDepreciation.IsEnabled = false;

                    Form.MonthDepreciation.Value = 0;
                    Form.MonthDepreciationRate.Value = 0;

                    // Workload method: per-unit depreciation is the depreciable amount over the
                    // remaining units. For example, 11400 over 5700 units gives 2. It is formatted
                    // with the rate formatter, and the monthly figures stay 0.
                    Form.PerUnitDepreciation.Value = ExpectedUseTime == 0 ? 0 : FormatData.FormatCentRate(Convert.ToDecimal(DepreciableAmount / ExpectedUseTime));
                    break;
            }
        }

        /// <summary>
        /// Switches between the month layout (ExpectedUse, Accrued, monthly rate and amount) and
        /// the workload layout (ExpectedUse1, Accrued1, WorkUnit, per-unit amount). Name and
        /// comment are widened to 380 in the workload layout. It returns at once when WorkUnit
        /// visibility already matches, so repeated calls with the same flag do nothing, including
        /// the view-mode locking and the re-render.
        /// </summary>
        private void SetWorkUnitVisible(bool view)
        {
            if (Form.WorkUnit.IsVisible == view)
                return;
            Form.ExpectedUse.IsVisible = !view;
            Form.Accrued.IsVisible = !view;
            Form.ExpectedUse1.IsVisible = view;
            Form.Accrued1.IsVisible = view;
            Form.WorkUnit.IsVisible = view;
            Form.PerUnitDepreciation.IsVisible = view;
            Form.MonthDepreciationRate.IsVisible = !view;
            Form.MonthDepreciation.IsVisible = !view;
            Form.FixedAssetsName.Width = (view ? 380 : 332);
            Form.Comment.Width = (view ? 380 : 332);
            if (mode == "V")
            {
                Form.WorkUnit.IsEnabled =
                Form.PerUnitDepreciation.IsEnabled =
                Form.MonthDepreciationRate.IsEnabled =
                Form.MonthDepreciation.IsEnabled = false;
            }
            // The panel is rendered again so the visibility and width changes take effect.
            Form.FixedAssetsPanel.Render();
        }

        /// <summary>
        /// Gives each of the three selector edits its selector mode, looked up by the control's
        /// type and mode names, and then adjusts the unit flags on that mode. Initialize calls this
        /// before attaching the selection handlers. Fixeduseofid loses ShowIncomplete only when the
        /// finance flag is off.
        /// </summary>
        private void InitControl()
        {
            GraspXWSelectorEdit Atype = Form.FindControl<GraspXWSelectorEdit>("Atype");
            Atype.Mode = Tc.GraspSelectorManager.FindSelector(Atype.TypeName, Atype.ModeName);
            Atype.Mode.Units.Remove(SelectorUnit.IsEtype);
            Atype.Mode.Units.Remove(SelectorUnit.IsBusy);
            Atype.Mode.Units.Add(SelectorUnit.ShowIncomplete);
            Atype.Mode.Units.Add(SelectorUnit.IsKtype);
            Atype.Mode.Units.Add(SelectorUnit.IsPtypeAndBtypeLastLevel);
            Atype.Mode.Units.Add(SelectorUnit.IsScope);
            GraspXWSelectorEdit Ftype = Form.FindControl<GraspXWSelectorEdit>("Ftype");
            Ftype.Mode = Tc.GraspSelectorManager.FindSelector(Ftype.TypeName, Ftype.ModeName);
            Ftype.Mode.Units.Remove(SelectorUnit.IsBusy);
            Ftype.Mode.Units.Remove(SelectorUnit.IsEtype);
            Ftype.Mode.Units.Add(SelectorUnit.IsKtype);
            Ftype.Mode.Units.Add(SelectorUnit.IsScope);
            GraspXWSelectorEdit Fixeduseofid = Form.FindControl<GraspXWSelectorEdit>("Fixeduseofid");
            Fixeduseofid.Mode = Tc.GraspSelectorManager.FindSelector(Fixeduseofid.TypeName, Fixeduseofid.ModeName);
            if (!SysData.FINANCE)
            {
                Fixeduseofid.Mode.Units.Remove(SelectorUnit.ShowIncomplete);
            }
        }

        /// <summary>
        /// Builds the equipment grid's columns. Their DataField names ("equipmentname", "standard",
        /// "unit", "qty", "total", "date", "comment") are the keys the save methods read back from
        /// Form.Grid.SaveData. Expression input is switched off for the grid.
        /// </summary>
        internal void DoLoading(object sender, EventArgs e)
        {
            this.Form.Grid.AllowExpression = false;
            GraspTextColumn equipmentnameColumn = new GraspTextColumn()
            {
                Caption = "设备名称",
                DataField = "equipmentname",
                Width = new DataGridLength(120),
                MaxLength = 256,
                IsReadOnly = false,
                IsVisible = true
            };
            // Name edits go through DoEquipmentnameChange, which deletes rows whose name is
            // cleared and rejects duplicate names.
            equipmentnameColumn.Change += DoEquipmentnameChange;
            this.Form.Grid.Columns.Add(equipmentnameColumn);

            this.Form.Grid.Columns.Add(new GraspTextColumn()
            {
                Caption = "规格型号",
                DataField = "standard",
                Width = new DataGridLength(120),
                MaxLength = 120,
                IsReadOnly = false,
                IsVisible = true
            });

            this.Form.Grid.Columns.Add(new GraspTextColumn()
            {
                Caption = "单位",
                DataField = "unit",
                Width = new DataGridLength(120),
                MaxLength = 10,
                IsReadOnly = false,
                IsVisible = true
            });
            // Quantity and amount are capped at ±1,000,000,000, are summed in the column footer
            // and show blank instead of 0.
            this.Form.Grid.Columns.Add(new GraspExpressionTextColumn()
            {
                Caption = "数量",
                DataField = "qty",
                DecimalScale = DitDefInfo.DitQty,
                SummaryKind = ColumnSummaryKind.SumInColumn,
                TextAlign = System.Windows.HorizontalAlignment.Left,
                Width = new DataGridLength(100),
                MaxValue = 1000000000,
                MinValue = -1000000000,
                TypeName = "qty",
                IsReadOnly = false,
                IsVisible = true,
                DisplayEmptyForZero = true
            });
            this.Form.Grid.Columns.Add(new GraspExpressionTextColumn()
            {
                Caption = "金额",
                DataField = "total",
                DecimalScale = DitDefInfo.DitTotal,
                SummaryKind = ColumnSummaryKind.SumInColumn,
                TextAlign = System.Windows.HorizontalAlignment.Right,
                TypeName = "total",
                Width = new DataGridLength(100),
                MaxValue = 1000000000,
                MinValue = -1000000000,
                IsReadOnly = false,
                IsVisible = true,
                DisplayEmptyForZero = true
            });

            // Commissioning dates are limited to the years 1900 through 2500.
            this.Form.Grid.Columns.Add(new DateColumn()
            {
                Caption = "投入日期",
                DataField = "date",
                Width = new DataGridLength(130),
                IsReadOnly = false,
                MaxValue = Convert.ToDateTime("2500-12-31"),
                MinValue = Convert.ToDateTime("1900-01-01")
            });
            this.Form.Grid.Columns.Add(new GraspTextColumn()
            {
                Caption = "备注",
                DataField = "comment",
                Width = new DataGridLength(120),
                MaxLength = 256,
                IsReadOnly = false,
                IsVisible = true
            });
        }
        /// <summary>
        /// Change entry (cmode 2) asks for confirmation first. If the original value still equals
        /// the loaded one, a notice says that no voucher, or no subject-detail change, will be
        /// produced, and saving waits until the notice is dismissed. Every other mode saves
        /// straight away.
        /// </summary>
        internal void DoOk(object sender, EventArgs e)
        {
            if (cmode == 2)
            {
                GraspMessageBox.ConfirmOk("确定要保存变更信息吗？", delegate
                {
                    if (OldOriginalValue == Convert.ToDecimal(Form.OriginalValue.Value))
                    {
                        string message = SysData.FINANCE ? "账面原值未发生变化，将不产生凭证。" : "账面原值未发生变化，将不影响科目详情。";
                        GraspMessageBox.Show(message, delegate
                        {
                            DoSave();
                        });
                        return;
                    }
                    DoSave();
                });
            }
            else
                DoSave();
        }

        /// <summary>
        /// Validation runs first. For cmode 1, a stored last posting date adds two date checks
        /// before saving. Every other case goes straight to SaveDate.
        /// </summary>
        private void DoSave()
        {
            if (!CheckSave()) return;
            if (cmode == 1)
            {

                string lastDate = Service.GetLastDate();
                if (!string.IsNullOrEmpty(lastDate))
                {
                    DateTime Date = Convert.ToDateTime(Form.Date.Text);
                    // Compares calendar years only. For example, an entry date two years later
                    // than the last posting date is rejected whatever the month.
                    UIUtils.CheckError(Date.Year - Convert.ToDateTime(lastDate).Year >= 2, "您的录单日期有严重错误，不能保存！");

                    // An entry date 7 or more whole days after the last posting date needs
                    // confirmation, and saving happens only on "ok". A date before it gives a
                    // negative day count and saves without asking.
                    TimeSpan ts = Convert.ToDateTime(Form.Date.Text) - Convert.ToDateTime(lastDate);
                    if (ts.Days >= 7)
                    {
                        GraspMessageBox.Confirm("录单日期比上次过账日期超过7天，是否保存？", delegate(bool ok)
                        {
                            if (ok)
                            {
                                SaveDate();
                            }
                        });
                    }
                    else
                    {
                        SaveDate();
                    }
                }
                else
                {
                    SaveDate();
                }
            }
            else
            {
                SaveDate();
            }
        }

        /// <summary>
        /// 检查录入错误信息
        /// </summary>
        private bool CheckSave()
        {
            double Accrued = 0;
            double ExpectedUse = 0;
            // Unparsable expected or accrued text counts as 0 for the comparisons at the end.
            if (IsWorkType)
            {
                if (!double.TryParse(Form.ExpectedUse1.Text, out ExpectedUse))
                {
                    ExpectedUse = 0;
                }
                if (!double.TryParse(Form.Accrued1.Text, out Accrued))
                {
                    Accrued = 0;
                }
            }
            else
            {
                if (!double.TryParse(Form.ExpectedUse.Text, out ExpectedUse))
                {
                    ExpectedUse = 0;
                }
                if (!double.TryParse(Form.Accrued.Text, out Accrued))
                {
                    Accrued = 0;
                }
            }

            if (string.IsNullOrEmpty(Form.FixedAssetsName.Text))
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                Form.FixedAssetsName.Focus(true);
                UIUtils.CheckError(true, "必须输入固定资产名称!");
            }
            if (string.IsNullOrEmpty(Form.FixedAssetsCode.Text))
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                Form.FixedAssetsCode.Focus(true);
                UIUtils.CheckError(true, "必须输入固定资产编号!");
            }
            if (string.IsNullOrEmpty(Form.FdaName.Text))
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                Form.FdaName.Focus(true);
                UIUtils.CheckError(true, "必须输入固定资产简名!");
            }
            if (string.IsNullOrEmpty(Form.FdaNamePy.Text))
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                Form.FdaNamePy.Focus(true);
                UIUtils.CheckError(true, "必须输入固定资产拼音码!");
            }
            if (string.IsNullOrEmpty(Form.Fixedtypeid.Value.ToString()))
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                Form.Fixedtypeid.Focus(true);
                UIUtils.CheckError(true, "必须输入资产类别全名!");
            }
            if (string.IsNullOrEmpty(Form.Fixeduseofid.Value.ToString()))
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                Form.Fixeduseofid.Focus(true);
                UIUtils.CheckError(true, "必须输入使用状况!");
            }
            if (string.IsNullOrEmpty(Form.FixedChangeTypeid.Value.ToString()))
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                Form.FixedChangeTypeid.Focus(true);
                UIUtils.CheckError(true, "必须输入增加方式全名!");
            }

            // The department, asset type, usage status and change type are each checked with the
            // service, one call per check. A classified department or a deleted reference blocks
            // the save.
            if (Service.Ischeckcalss("D", Form.Dtype.Value.ToString()))
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                Form.Dtype.Focus(true);
                UIUtils.CheckError(true, "部门已经被分类，不能保存!");
            }
            if (Service.Ischeckdel("D", Form.Dtype.Value.ToString()))
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                Form.Dtype.Focus(true);
                UIUtils.CheckError(true, "部门已经被删除，不能保存！!");
            }
            if (Service.Ischeckdel("FD", Form.Fixedtypeid.Value.ToString()))
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                Form.Fixedtypeid.Focus(true);
                UIUtils.CheckError(true, "资产类别已经被删除，不能保存！!");
            }
            if (Service.Ischeckdel("FDU", Form.Fixeduseofid.Value.ToString()))
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                Form.Fixeduseofid.Focus(true);
                UIUtils.CheckError(true, "使用状况已经被删除，不能保存！!");
            }
            if (Service.Ischeckdel("FDC", Form.FixedChangeTypeid.Value.ToString()))
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                Form.FixedChangeTypeid.Focus(true);
                UIUtils.CheckError(true, "增加方式已经被删除，不能保存！!");
            }
            // The trimmed text is compared with "0".
            if (Form.OriginalValue.Text.Trim() == "0")
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                UIUtils.CheckAlert(true, "入账原值不能小于等于零！");
                Form.OriginalValue.Focus(true);
                return false;
            }

            // Net value must be present and not negative. The later residual comparison parses it
            // again, with unparsable text treated as 0.
            if (string.IsNullOrEmpty(Form.NetValue.Text) || Convert.ToDouble(Form.NetValue.Text) < 0)
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                UIUtils.CheckAlert(true, "净值不能小于零！");
                Form.NetValue.Focus(true);
                return false;
            }
            double Residual = 0;
            if (!double.TryParse(Form.Residual.Text, out Residual))
            {
                Residual = 0;
            }
            if (string.IsNullOrEmpty(Form.ResidualRate.Text) || Convert.ToDouble(Form.ResidualRate.Text) < 0)
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                UIUtils.CheckAlert(true, "预计净残值率不能小于零！");
                Form.ResidualRate.Focus(true);
                return false;
            }
            if (Residual < 0)
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                UIUtils.CheckAlert(true, "预计净残值不能小于零！");
                Form.Residual.Focus(true);
                return false;
            }
            double NetValue = 0;
            if (!double.TryParse(Form.NetValue.Text, out NetValue))
            {
                NetValue = 0;
            }
            // Residual may equal net value but not exceed it. For example, a residual of 600
            // against a net value of 500 is rejected.
            if (Residual > NetValue)
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                UIUtils.CheckAlert(true, "预计净残值不能大于净值！");
                Form.Residual.Focus(true);
                return false;
            }
            if (Form.DepreciationMethod.SelectedIndex == -1)
            {
                if (Form.Pages.SelectedTabIndex == 1)
                {
                    Form.Pages.SelectedTabIndex = 0;
                }
                UIUtils.CheckAlert(true, "必须选择折旧方法！");
                Form.DepreciationMethod.Focus(true);
                return false;
            }
            // Any method other than the first (index 0, no depreciation) needs a depreciation
            // account in the selector that matches the finance flag, plus a nonzero expected use.
            if (Form.DepreciationMethod.SelectedIndex > 0)
            {
                if (SysData.FINANCE)
                {
                    if (string.IsNullOrEmpty(Form.Ftype.Value.ToString()))
                    {
                        if (Form.Pages.SelectedTabIndex == 1)
                        {
                            Form.Pages.SelectedTabIndex = 0;
                        }
                        Form.Ftype.Focus(true);
                        UIUtils.CheckAlert(true, "必须输入折旧科目!");
                        return false;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(Form.Atype.Value.ToString()))
                    {
                        if (Form.Pages.SelectedTabIndex == 1)
                        {
                            Form.Pages.SelectedTabIndex = 0;
                        }
                        Form.Atype.Focus(true);
                        UIUtils.CheckAlert(true, "必须输入折旧科目!");
                        return false;
                    }
                }
                if (IsWorkType)
                {
                    if (string.IsNullOrEmpty(Form.ExpectedUse1.Text) || Convert.ToDouble(Form.ExpectedUse1.Text) == 0)
                    {
                        if (Form.Pages.SelectedTabIndex == 1)
                        {
                            Form.Pages.SelectedTabIndex = 0;
                        }
                        Form.ExpectedUse1.Focus(true);
                        UIUtils.CheckAlert(true, "预计使用工作量不能为零！");
                        return false;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(Form.ExpectedUse.Text) || Convert.ToDouble(Form.ExpectedUse.Text) == 0)
                    {
                        if (Form.Pages.SelectedTabIndex == 1)
                        {
                            Form.Pages.SelectedTabIndex = 0;
                        }
                        Form.ExpectedUse.Focus(true);
                        UIUtils.CheckAlert(true, "预计使用月份不能为零！");
                        return false;
                    }
                }

                // Double-declining needs at least 24 months in whole years. For example, 30 fails
                // because 30 % 12 = 6, and 36 passes.
                if (Form.DepreciationMethod.SelectedIndex == 3 && ExpectedUse < 24)
                {
                    if (Form.Pages.SelectedTabIndex == 1)
                    {
                        Form.Pages.SelectedTabIndex = 0;
                    }
                    UIUtils.CheckAlert(true, "双倍余额递减法的预计使用月份不能小于24个月！");
                    Form.ExpectedUse.Focus(true);
                    return false;
                }
                if (Form.DepreciationMethod.SelectedIndex == 3 && ExpectedUse % 12 > 0)
                {
                    if (Form.Pages.SelectedTabIndex == 1)
                    {
                        Form.Pages.SelectedTabIndex = 0;
                    }
                    UIUtils.CheckAlert(true, "双倍余额递减法的预计使用月份必须是12的整数倍！");
                    Form.ExpectedUse.Focus(true);
                    return false;
                }

                // Accrued may not exceed expected use. For example, expected 48 with accrued 60 is
                // rejected.
                if (ExpectedUse < Accrued)
                {
                    if (Form.Pages.SelectedTabIndex == 1)
                    {
                        Form.Pages.SelectedTabIndex = 0;
                    }
                    if (IsWorkType)
                    {
                        Form.ExpectedUse1.Focus(true);
                        UIUtils.CheckAlert(true, "预计使用工作量必须大于等于已计提工作量！");
                    }
                    else
                    {
                        Form.ExpectedUse.Focus(true);
                        UIUtils.CheckAlert(true, "预计使用月份必须大于等于已计提月份！");
                    }
                    return false;
                }
                // When nothing remains to accrue but net value still exceeds residual, saving is
                // refused. For example, expected 60, accrued 60, net value 5000 and residual 600
                // fail this check. The message is built from the labels of the active field pair.
                if (ExpectedUse == Accrued && NetValue > Residual)
                {
                    if (Form.Pages.SelectedTabIndex == 1)
                    {
                        Form.Pages.SelectedTabIndex = 0;
                    }
                    UIUtils.CheckAlert(true, string.Format("在允许折旧并且净值大于预计净残值时,{0}必须大于{1}！", (IsWorkType ? Form.ExpectedUse1.Label : Form.ExpectedUse.Label), (IsWorkType ? Form.Accrued1.Label : Form.Accrued.Label)));
                    if (IsWorkType)
                    {
                        Form.ExpectedUse1.Focus(true);
                    }
                    else
                    {
                        Form.ExpectedUse.Focus(true);
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// cmode 2 saves a change record, and every other mode saves the card itself.
        /// </summary>
        private void SaveDate()
        {
            if (cmode == 2)
            {

                SaveFixedChange();
            }
            else
            {
                SaveFixedAssets();
            }
        }

        /// <summary>
        /// 保存固定资产卡片
        /// </summary>
        private void SaveFixedAssets()
        {
            int pvchcode = 0;
            IHashObject SaveFixedAssetsParams = new HashObject();
            // "RetMsg" and "PVchcode" are sent as placeholders, and the service reply carries
            // "@retmsg" and "@pvchcode".
            SaveFixedAssetsParams["RetMsg"] = string.Empty;
            SaveFixedAssetsParams["PVchcode"] = "0";
            SaveFixedAssetsParams["FixedAssetsID"] = this.FixedAssetsID;
            SaveFixedAssetsParams["FixedVchtype"] = this.FixedVchtype;
            SaveFixedAssetsParams["IsBegin"] = this.IsBegin;
            SaveFixedAssetsParams["FixedAssetsCode"] = Form.FixedAssetsCode.Text;
            SaveFixedAssetsParams["FixedAssetsName"] = Form.FixedAssetsName.Text;
            SaveFixedAssetsParams["FdaName"] = Form.FdaName.Text;
            SaveFixedAssetsParams["FdaNamePy"] = Form.FdaNamePy.Text;
            SaveFixedAssetsParams["comment"] = Form.Comment.Text;
            SaveFixedAssetsParams["etypeid"] = UserInfo.UserID;
            SaveFixedAssetsParams["STANDARD"] = Form.Standard.Text;
            SaveFixedAssetsParams["dtypeid"] = Form.Dtype.Value;
            SaveFixedAssetsParams["Location"] = Form.Location.Text;
            SaveFixedAssetsParams["fixedtypeid"] = Form.Fixedtypeid.Value;
            SaveFixedAssetsParams["fixeduseofid"] = Form.Fixeduseofid.Value;
            SaveFixedAssetsParams["fixedChangeTypeid"] = Form.FixedChangeTypeid.Value;
            SaveFixedAssetsParams["date"] = Form.Date.Text;
            SaveFixedAssetsParams["OriginalValue"] = Form.OriginalValue.Value;
            SaveFixedAssetsParams["AccumulateDepreciation"] = Form.AccumulateDepreciation.Value;
            SaveFixedAssetsParams["Impairment"] = Form.Impairment.Value;
            SaveFixedAssetsParams["NetValue"] = Form.NetValue.Value;
            SaveFixedAssetsParams["ResidualRate"] = Form.ResidualRate.Value;
            SaveFixedAssetsParams["Residual"] = Form.Residual.Value;
            SaveFixedAssetsParams["DepreciationMethod"] = Form.DepreciationMethod.SelectedIndex;
            SaveFixedAssetsParams["DepreciationFtypeid"] = Form.Ftype.Value;
            SaveFixedAssetsParams["DepreciationAtypeid"] = Form.Atype.Value;
            // Expected use and accrued come from whichever field pair the current method uses.
            SaveFixedAssetsParams["ExpectedUse"] = (IsWorkType ? Form.ExpectedUse1.Value : Form.ExpectedUse.Value);
            SaveFixedAssetsParams["Accrued"] = (IsWorkType ? Form.Accrued1.Value : Form.Accrued.Value);
            SaveFixedAssetsParams["WorkUnit"] = Form.WorkUnit.Text;
            SaveFixedAssetsParams["PerUnitDepreciation"] = Form.PerUnitDepreciation.Value;
            SaveFixedAssetsParams["MonthDepreciationRate"] = Form.MonthDepreciationRate.Value;
            SaveFixedAssetsParams["MonthDepreciation"] = Form.MonthDepreciation.Value;
            Service.SaveFixedAssets(SaveFixedAssetsParams, delegate(IHashObject SaveFixedAssetsData)
            {
                // A negative result means the save failed. A nonempty "@retmsg" is raised through
                // CheckError, then the bill error display runs with type 167 and the current asset
                // ID, and nothing else is saved.
                int PVchcode = SaveFixedAssetsData.GetHashObject<int>("result", 0);

                if (PVchcode < 0)
                {
                    string Msg = SaveFixedAssetsData.GetValue<string>("@retmsg", string.Empty);
                    UIUtils.CheckError(!string.IsNullOrEmpty(Msg), SaveFixedAssetsData.GetValue<string>("@retmsg", string.Empty));
                    IHashObject param = new HashObject();
                    param["ptypeid"] = string.Empty;
                    param["btypeid"] = string.Empty;
                    param["atypeid"] = string.Empty;
                    param["ktypeid"] = string.Empty;
                    param["vchtype"] = 167;
                    param["vchcode"] = this.FixedAssetsID;
                    param["cmode"] = "S";
                    BusinessComm.ShowBillErrorMessage(PVchcode, param);
                    return;
                }
                pvchcode = SaveFixedAssetsData.GetHashObject<int>("@pvchcode", 0);
                // The grid rows are flattened into parallel strings, with each value followed by
                // the separator string. szRowId gets an entry for every row, but the other fields
                // get one only for rows with a name. For example, rows named "A", blank and "B"
                // give szRowId 0,1,2 and names A,B, each followed by the separator.
                IList equipmentnameList = Form.Grid.SaveData();
                string equipmentname = string.Empty;
                string standard = string.Empty;
                string unit = string.Empty;
                string qty = string.Empty;
                string total = string.Empty;
                string date = string.Empty;
                string comment = string.Empty;
                string szRowId = String.Empty;
                int rowindex = 0;
                foreach (IHashObject data in equipmentnameList)
                {
                    szRowId += (rowindex++) + "ǎǒǜ";
                    string equipmentnmae = data.GetValue<string>("equipmentname", string.Empty);
                    if (!string.IsNullOrEmpty(equipmentnmae))
                    {
                        equipmentname += equipmentnmae + "ǎǒǜ";
                        standard += data.GetValue<string>("standard", string.Empty) + "ǎǒǜ";
                        string unitStr = data.GetValue<string>("unit", string.Empty);
                        unit += unitStr.Length > 10 ? unitStr.Substring(0, 10) : unitStr + "ǎǒǜ";
                        qty += data.GetValue<string>("qty", string.Empty) + "ǎǒǜ";
                        total += data.GetValue<string>("total", string.Empty) + "ǎǒǜ";
                        // A row without a date still adds an empty entry, so the date list stays
                        // aligned with the names.
                        if (!string.IsNullOrEmpty(data.GetValue<string>("date", string.Empty)))
                        {
                            date += data.GetValue<System.DateTime>("date").ToShortDateString() + "ǎǒǜ";
                        }
                        else
                        {
                            date += string.Empty + "ǎǒǜ";
                        }
                        comment += data.GetValue<string>("comment", string.Empty) + "ǎǒǜ";
                    }
                }
                IHashObject saveFixedEquipment = new HashObject();
                // The equipment is keyed by the "result" value returned from the card save, not by
                // FixedAssetsID.
                saveFixedEquipment["FixedAssetsID"] = PVchcode;
                saveFixedEquipment["szRowId"] = szRowId;
                saveFixedEquipment["EquipmentName"] = equipmentname;
                saveFixedEquipment["STANDARD"] = standard;
                saveFixedEquipment["unit"] = unit;
                saveFixedEquipment["qty"] = qty;
                saveFixedEquipment["total"] = total;
                saveFixedEquipment["date"] = date;
                saveFixedEquipment["comment"] = comment;
                Service.SaveFixedEquipment(saveFixedEquipment, delegate(int DetailResult)
                {
                    // Runs after the equipment save returns. The count update receives the voucher
                    // code from the card save, the card date and the machine address.
                    Service.UpdateVchCountNumber(pvchcode, Convert.ToDateTime(Form.Date.Date), AppUtilsClient.MacAddress, false, delegate
                        {
                            // After an opening card (cmode 0) is saved, the form stays open for
                            // the next entry. A new entry is blanked with the next code, and a
                            // copy is reloaded from the source card with the next code. In any
                            // other mode, and for any other cmode, the form closes.
                            if (cmode == 0)
                            {
                                string NewFixedAssetsCode;
                                if (mode == "A")
                                {
                                    // The next code is derived from the one just saved, so
                                    // consecutive entries get increasing codes.
                                    NewFixedAssetsCode = GetBasicInformation.IncUserCode(Form.FixedAssetsCode.Text, true, false);
                                    this.PVchcode = 0;
                                    Form.FixedAssetsName.Text = "";
                                    Form.FixedAssetsCode.Text = NewFixedAssetsCode;
                                    Form.FdaName.Text = "";
                                    Form.FdaNamePy.Text = "";
                                    Form.Standard.Text = "";
                                    Form.Dtype.Value = "";
                                    Form.Dtype.Text = "";
                                    Form.Location.Text = "";
                                    Form.Fixedtypeid.Value = "";
                                    Form.Fixedtypeid.Text = "";
                                    Form.Fixeduseofid.Value = "";
                                    Form.Fixeduseofid.Text = "";
                                    Form.FixedChangeTypeid.Value = "";
                                    Form.FixedChangeTypeid.Text = "";
                                    Form.Date.Text = UserInfo.LoginDate;
                                    Form.OriginalValue.Text = "0";
                                    this.OldOriginalValue = 0;
                                    Form.AccumulateDepreciation.Text = "0";
                                    Form.Impairment.Text = "0";
                                    Form.NetValue.Text = "0";
                                    Form.ResidualRate.Text = "0";
                                    Form.Residual.Text = "0";
                                    // Resets the method to index 2 and keeps
                                    // OldDepreciationMethodIndex in step, as LoadFixedAssets does
                                    // for mode "A".
                                    this.OldDepreciationMethodIndex = Form.DepreciationMethod.SelectedIndex = 2;
                                    Form.Ftype.Value = "";
                                    Form.Ftype.Text = "";
                                    Form.Atype.Value = "";
                                    Form.Ftype.Text = "";
                                    Form.WorkUnit.Text = "";
                                    Form.PerUnitDepreciation.Text = "0";
                                    Form.ExpectedUse.Text = "0";
                                    Form.ExpectedUse1.Text = "0";
                                    Form.Accrued.Text = "0";
                                    Form.Accrued1.Text = "0";
                                    Form.MonthDepreciationRate.Text = "0";
                                    Form.MonthDepreciation.Text = "0";
                                    Form.Comment.Text = "";
                                    // Clears the page parameter so that the next save of this form
                                    // is not tied to the card just saved.
                                    PageParams["FixedAssetsID"] = 0;
                                }
                                else if (mode == "C")
                                {
                                    NewFixedAssetsCode = GetBasicInformation.IncUserCode(Form.FixedAssetsCode.Text, true, false);
                                    IHashObject LoadFixedAssetsParams = new HashObject();
                                    LoadFixedAssetsParams["mode"] = this.cmode;
                                    // FixedAssetsID has been cleared by now, so the captured
                                    // source ID is used to fetch the card being copied again.
                                    LoadFixedAssetsParams["fixedassetsid"] = this.CopyFixedAssetsID;
                                    LoadFixedAssetsParams["showlist"] = PageParams.GetHashObject<int>("ShowList", 0);
                                    LoadFixedAssetsParams["isall"] = PageParams.GetHashObject<int>("IsAll", 0);
                                    Service.LoadFixedAssetsInfo(LoadFixedAssetsParams, delegate(IList LoadFixedAssetsList)
                                    {
                                        if (LoadFixedAssetsList.Count == 0) return;
                                        IHashObject data = LoadFixedAssetsList[0] as IHashObject;
                                        this.PVchcode = data.GetHashObject<int>("pvchcode", 0);
                                        Form.FixedAssetsName.Text = data.GetValue<string>("fixedassetsname", string.Empty);
                                        // The copied fields come from the source card, but the
                                        // code is the incremented one, so the next save does not
                                        // repeat the previous code.
                                        Form.FixedAssetsCode.Text = NewFixedAssetsCode;
                                        Form.FdaName.Text = data.GetValue<string>("fdaname", string.Empty);
                                        Form.FdaNamePy.Text = data.GetValue<string>("fdanamepy", string.Empty);
                                        Form.Standard.Text = data.GetValue<string>("standard", string.Empty);
                                        string typeid = data.GetValue<string>("dtypeid", string.Empty);
                                        Form.Dtype.Value = typeid;
                                        Form.Dtype.Text = AppUtilsClient.GetbaseInfoCach("dtype", typeid).GetValue<string>("dfullname");
                                        Form.Location.Text = data.GetValue<string>("location", string.Empty);
                                        string Fixedtypeid = data.GetValue<string>("fixedtypeid", string.Empty);
                                        Form.Fixedtypeid.Value = Fixedtypeid;
                                        Form.Fixedtypeid.Text = AppUtilsClient.GetbaseInfoCach("fdtype", Fixedtypeid).GetValue<string>("fdfullname");
                                        string Fixeduseofid = data.GetValue<string>("fixeduseofid", string.Empty);
                                        Form.Fixeduseofid.Value = Fixeduseofid;
                                        Form.Fixeduseofid.Text = AppUtilsClient.GetbaseInfoCach("fdutype", Fixeduseofid).GetValue<string>("fdufullname");
                                        string FixedChangeTypeid = data.GetValue<string>("fixedchangetypeid", string.Empty);
                                        Form.FixedChangeTypeid.Value = FixedChangeTypeid;
                                        Form.FixedChangeTypeid.Text = AppUtilsClient.GetbaseInfoCach("fdctype", FixedChangeTypeid).GetValue<string>("fdcfullname");
                                        Form.Date.Value = data.GetValue<System.DateTime>("date");
                                        Form.OriginalValue.Text = data.GetValue<string>("originalvalue", string.Empty);
                                        this.OldOriginalValue = Convert.ToDecimal(Form.OriginalValue.Value);
                                        Form.AccumulateDepreciation.Text = data.GetValue<string>("accumulatedepreciation", string.Empty);
                                        Form.Impairment.Text = data.GetValue<string>("impairment", string.Empty);
                                        Form.NetValue.Text = data.GetValue<string>("netvalue", string.Empty);
                                        Form.ResidualRate.Text = data.GetValue<string>("residualrate", string.Empty);
                                        Form.Residual.Text = data.GetValue<string>("residual", string.Empty);
                                        this.OldDepreciationMethodIndex = Form.DepreciationMethod.SelectedIndex = data.GetHashObject<int>("depreciationmethod", -1);
                                        string Ftypeid = data.GetValue<string>("depreciationftypeid", string.Empty);
                                        Form.Ftype.Value = Ftypeid;
                                        Form.Ftype.Text = AppUtilsClient.GetbaseInfoCach("ftype", Ftypeid).GetValue<string>("ffullname");
                                        string Atypeid = data.GetValue<string>("depreciationatypeid", string.Empty);
                                        Form.Atype.Value = Atypeid;
                                        Form.Atype.Text = AppUtilsClient.GetbaseInfoCach("atype", Atypeid).GetValue<string>("afullname");
                                        Form.WorkUnit.Text = data.GetValue<string>("workunit", string.Empty);
                                        Form.PerUnitDepreciation.Text = data.GetValue<string>("perunitdepreciation", string.Empty);
                                        if (IsWorkType)
                                        {
                                            Form.ExpectedUse1.Text = data.GetValue<string>("expecteduse", string.Empty);
                                            Form.Accrued1.Text = data.GetValue<string>("accrued", string.Empty);
                                        }
                                        else
                                        {
                                            Form.ExpectedUse.Text = data.GetValue<string>("expecteduse", string.Empty);
                                            Form.Accrued.Text = data.GetValue<string>("accrued", string.Empty);
                                        }
                                        Form.MonthDepreciationRate.Text = data.GetValue<string>("monthdepreciationrate", string.Empty);
                                        Form.MonthDepreciation.Text = data.GetValue<string>("monthdepreciation", string.Empty);
                                        Form.Comment.Text = data.GetValue<string>("comment", string.Empty);
                                        SetWorkUnitVisible(Form.DepreciationMethod.SelectedIndex == 4);
                                        // Same copy-mode adjustment as on the first load: with
                                        // "iniover" at "1", impairment goes to 0 and net value
                                        // becomes original minus accumulated.
                                        if (mode == "C" && SysData.GetSysData("iniover").ToString() == "1")
                                        {
                                            decimal OriginalValue = Convert.ToDecimal(Form.OriginalValue.Value);
                                            decimal AccumulateDepreciation = Convert.ToDecimal(Form.AccumulateDepreciation.Value);
                                            Form.Impairment.Text = "0";
                                            Form.NetValue.Text = (OriginalValue - AccumulateDepreciation).ToString();
                                        }
                                        PageParams["FixedAssetsID"] = 0;
                                    });
                                }
                                else
                                    Form.DoOk();
                            }
                            else
                                Form.DoOk();
                        });
                });
            });
        }

        /// <summary>
        /// Sends a change to an existing card, dated with the login date rather than the form's
        /// date field. After a successful save it asks whether the equipment grid should replace
        /// the card's equipment. Declining skips the equipment save. In both answers the voucher
        /// count is updated before the form closes.
        /// </summary>
        private void SaveFixedChange()
        {
            IHashObject SaveFixedChangeParams = new HashObject();
            SaveFixedChangeParams["RetMsg"] = string.Empty;
            SaveFixedChangeParams["PVchcode"] = 0;
            SaveFixedChangeParams["FixedChangeID"] = FixedChangeID;
            SaveFixedChangeParams["FixedVchtype"] = FixedVchtype;
            SaveFixedChangeParams["FixedAssetsID"] = this.FixedAssetsID;
            SaveFixedChangeParams["etypeid"] = UserInfo.UserID;
            SaveFixedChangeParams["date"] = UserInfo.LoginDate;
            SaveFixedChangeParams["NetValue"] = Form.NetValue.Value;
            SaveFixedChangeParams["OriginalValue"] = Form.OriginalValue.Value;
            SaveFixedChangeParams["ResidualRate"] = Form.ResidualRate.Value;
            SaveFixedChangeParams["Residual"] = Form.Residual.Value;
            SaveFixedChangeParams["ExpectedUse"] = (IsWorkType ? Form.ExpectedUse1.Value : Form.ExpectedUse.Value);
            SaveFixedChangeParams["Accrued"] = (IsWorkType ? Form.Accrued1.Value : Form.Accrued.Value);
            SaveFixedChangeParams["fixeduseofid"] = Form.Fixeduseofid.Value;
            SaveFixedChangeParams["dtypeid"] = Form.Dtype.Value;
            SaveFixedChangeParams["DepreciationMethod"] = Form.DepreciationMethod.SelectedIndex;
            SaveFixedChangeParams["DepreciationFtypeid"] = Form.Ftype.Value;
            SaveFixedChangeParams["DepreciationAtypeid"] = Form.Atype.Value;
            SaveFixedChangeParams["MonthDepreciationRate"] = Form.MonthDepreciationRate.Value;
            SaveFixedChangeParams["MonthDepreciation"] = Form.MonthDepreciation.Value;
            SaveFixedChangeParams["WorkUnit"] = Form.WorkUnit.Value;
            SaveFixedChangeParams["PerUnitDepreciation"] = Form.PerUnitDepreciation.Value;
            Service.SaveFixedChange(SaveFixedChangeParams, delegate(IHashObject FixedChangeData)
            {
                // Reads "result" without a default, unlike the card save. A negative value is
                // handled with the same error display as the card save.
                int PVchcode = FixedChangeData.GetValue<int>("result");
                if (PVchcode < 0)
                {
                    string Msg = FixedChangeData.GetValue<string>("@retmsg", string.Empty);
                    UIUtils.CheckError(!string.IsNullOrEmpty(Msg), FixedChangeData.GetValue<string>("@retmsg", string.Empty));
                    IHashObject param = new HashObject();
                    param["ptypeid"] = string.Empty;
                    param["btypeid"] = string.Empty;
                    param["atypeid"] = string.Empty;
                    param["ktypeid"] = string.Empty;
                    param["vchtype"] = 167;
                    param["vchcode"] = this.FixedAssetsID;
                    param["cmode"] = "S";
                    BusinessComm.ShowBillErrorMessage(PVchcode, param);
                    return;
                }
                // Stored in the field so that both the count update and DoShowVoucher see the new
                // change voucher.
                this.PVchcode = FixedChangeData.GetHashObject<int>("@pvchcode", 0);
                GraspMessageBox.Confirm("附属设备变更后将不能恢复到之前的状态，请确认是否要变更附属设备？", delegate(bool ok)
                {
                    if (!ok)
                    {
                        Service.UpdateVchCountNumber(this.PVchcode, Convert.ToDateTime(Form.Date.Date), AppUtilsClient.MacAddress, false, delegate
                            {
                                Form.DoOk();
                            });
                        Form.DoOk();
                    }
                    else
                    {
                        IList equipmentnameList = Form.Grid.SaveData();
                        string equipmentname = string.Empty;
                        string standard = string.Empty;
                        string unit = string.Empty;
                        string qty = string.Empty;
                        string total = string.Empty;
                        string date = string.Empty;
                        string comment = string.Empty;
                        string szRowId = String.Empty;
                        int rowindex = 0;
                        foreach (IHashObject data in equipmentnameList)
                        {
                            szRowId += (rowindex++) + "ǎǒǜ";
                            string equipmentnmae = data.GetValue<string>("equipmentname", string.Empty);
                            if (!string.IsNullOrEmpty(equipmentnmae))
                            {
                                equipmentname += equipmentnmae + "ǎǒǜ";
                                standard += data.GetValue<string>("standard", string.Empty) + "ǎǒǜ";
                                string unitStr = data.GetValue<string>("unit", string.Empty);
                                unit += unitStr.Length > 10 ? unitStr.Substring(0, 10) : unitStr + "ǎǒǜ";
                                qty += data.GetValue<string>("qty", string.Empty) + "ǎǒǜ";
                                total += data.GetValue<string>("total", string.Empty) + "ǎǒǜ";
                                if (!string.IsNullOrEmpty(data.GetValue<string>("date", string.Empty)))
                                {
                                    date += data.GetValue<System.DateTime>("date").ToShortDateString() + "ǎǒǜ";
                                }
                                else
                                {
                                    date += string.Empty + "ǎǒǜ";
                                }
                                comment += data.GetValue<string>("comment", string.Empty) + "ǎǒǜ";
                            }
                        }
                        IHashObject saveFixedEquipment = new HashObject();
                        // Equipment from a change is saved against the existing asset ID. The grid
                        // is packed the same way as in the card save.
                        saveFixedEquipment["FixedAssetsID"] = this.FixedAssetsID;
                        saveFixedEquipment["szRowId"] = szRowId;
                        saveFixedEquipment["EquipmentName"] = equipmentname;
                        saveFixedEquipment["STANDARD"] = standard;
                        saveFixedEquipment["unit"] = unit;
                        saveFixedEquipment["qty"] = qty;
                        saveFixedEquipment["total"] = total;
                        saveFixedEquipment["date"] = date;
                        saveFixedEquipment["comment"] = comment;
                        Service.SaveFixedEquipment(saveFixedEquipment, delegate(int DetailResult)
                      {
                          Service.UpdateVchCountNumber(this.PVchcode, Convert.ToDateTime(Form.Date.Date), AppUtilsClient.MacAddress, false, delegate
                            {
                                Form.DoOk();
                            });
                      });
                    }
                });
            });
        }

        /// <summary>
        /// Net value is original value minus accumulated depreciation minus impairment. For
        /// example, 10000 − 3000 − 500 gives 6500.
        /// </summary>
        private void CalcNetValue()
        {
            Form.NetValue.Text = FormatData.FormatTotal(Convert.ToDecimal(Form.OriginalValue.Text) - Convert.ToDecimal(Form.AccumulateDepreciation.Text) - Convert.ToDecimal(Form.Impairment.Text)).ToString();
        }

        /// <summary>
        /// Moves the expected and accrued figures between the two field pairs when the method
        /// switches between workload and a month-based method. It then sets the layout, stores the
        /// new index and recalculates. Going from 0 to 3 into 4 copies the month values as text.
        /// Going from 4 back to 0 to 3 rounds the workload values to whole numbers with Math.Round:
        /// 37.6 becomes 38, and 2.5 becomes 2 under the default to-even rounding. A switch from -1
        /// copies nothing.
        /// </summary>
        internal void DoDepreciationMethodChange(object sender, EventArgs e)
        {
            if (Form.DepreciationMethod.SelectedIndex == 4 && (OldDepreciationMethodIndex == 0 || OldDepreciationMethodIndex == 1 || OldDepreciationMethodIndex == 2 || OldDepreciationMethodIndex == 3))
            {
                Form.ExpectedUse1.Value = Form.ExpectedUse.Text;
                Form.Accrued1.Value = Form.Accrued.Text;
            }
            else
            {
                if (OldDepreciationMethodIndex == 4)
                {
                    if (Form.DepreciationMethod.SelectedIndex == 0 || Form.DepreciationMethod.SelectedIndex == 1 || Form.DepreciationMethod.SelectedIndex == 2 || Form.DepreciationMethod.SelectedIndex == 3)
                    {
                        Form.ExpectedUse.Value = Convert.ToInt32(System.Math.Round(Convert.ToDouble(Form.ExpectedUse1.Text))).ToString();
                        Form.Accrued.Value = Convert.ToInt32(System.Math.Round(Convert.ToDouble(Form.Accrued1.Text))).ToString();
                    }
                }
            }
            SetWorkUnitVisible(Form.DepreciationMethod.SelectedIndex == 4);
            // Must be updated before CalcDepreciation so that the next switch compares against
            // this selection.
            OldDepreciationMethodIndex = Form.DepreciationMethod.SelectedIndex;
            CalcDepreciation();
        }

        /// <summary>
        /// Ignored in view mode. Focus moves to Quit first, and the insert is queued with
        /// Dispatcher.BeginInvoke, so it runs after the current input is processed. An empty row
        /// goes in at the selected index, that index is selected again and focus returns to the
        /// grid.
        /// </summary>
        public void DoKeyInsert(object sender, EventArgs e)
        {
            if (mode == "V")
                return;
            Form.Quit.Focus();
            Form.Dispatcher.BeginInvoke(delegate
            {

                int rowIndex = Form.Grid.SelectedRowIndex;

                Form.Grid.InsertRowData(rowIndex, new HashObject());

                Form.Grid.SelectedRowIndex = rowIndex;

                Form.Grid.Focus();
            });
        }

        /// <summary>
        /// Residual depends on the original value through the residual rate, and CalcDepreciation
        /// reads both residual and net value, so both are recomputed before it.
        /// </summary>
        internal void DoOriginalValueChange(object sender, EventArgs e)
        {
            CalResidual();
            CalcNetValue();
            CalcDepreciation();
        }

        internal void DoAccumulateDepreciationChange(object sender, EventArgs e)
        {
            CalcNetValue();
            CalcDepreciation();
        }

        internal void DoImpairmentChange(object sender, EventArgs e)
        {
            CalcNetValue();
            CalcDepreciation();
        }

        /// <summary>
        /// A blank rate is set to "0" before CalResidual converts the text to a decimal.
        /// </summary>
        internal void DoResidualRateChange(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Form.ResidualRate.Text.Trim()))
            {
                Form.ResidualRate.Text = "0";
            }
            CalResidual();
            CalcDepreciation();
        }

        /// <summary>
        /// Editing the residual directly recomputes the rate from it, the reverse of
        /// DoResidualRateChange.
        /// </summary>
        internal void DoResidualChange(object sender, EventArgs e)
        {
            CalResidualRate();
            CalcDepreciation();
        }

        internal void DoExpectedUseChange(object sender, EventArgs e)
        {
            CalcDepreciation();
        }

        internal void DoAccruedChange(object sender, EventArgs e)
        {
            CalcDepreciation();
        }

        /// <summary>
        /// Monthly amount is net value times the rate as a percentage. For example, 8000 × 1.5 /
        /// 100 gives 120.
        /// </summary>
        internal void DoMonthDepreciationRateChange(object sender, EventArgs e)
        {
            Form.MonthDepreciation.Text = FormatData.FormatTotal(Convert.ToDecimal(Form.NetValue.Text) * (Convert.ToDecimal(Form.MonthDepreciationRate.Text) / 100)).ToString();
        }

        /// <summary>
        /// Residual is original value times the rate as a percentage. For example, 10000 × 5 / 100
        /// gives 500.
        /// </summary>
        private void CalResidual()
        {
            Form.Residual.Text = FormatData.FormatTotal(Convert.ToDecimal(Form.OriginalValue.Text) * (Convert.ToDecimal(Form.ResidualRate.Text) / 100)).ToString();
        }

        /// <summary>
        /// A blank or "0" original value or residual gives a rate of 0, which keeps the division
        /// below from dividing by zero. Otherwise, for example, 500 / 10000 × 100 gives 5. The
        /// result is formatted with the amount formatter.
        /// </summary>
        private void CalResidualRate()
        {
            if (string.IsNullOrEmpty(Form.OriginalValue.Text) || Form.OriginalValue.Text.Trim() == "0" || string.IsNullOrEmpty(Form.Residual.Text) || Form.Residual.Text.Trim() == "0")
            {
                Form.ResidualRate.Text = "0";
                return;
            }
            Form.ResidualRate.Text = FormatData.FormatTotal(Convert.ToDecimal(Form.Residual.Text) / Convert.ToDecimal(Form.OriginalValue.Text) * 100).ToString();
        }

        /// <summary>
        /// With the finance flag on, opens the voucher for the change ID in cmode 4, or for the
        /// asset ID otherwise, with the type from FixedVchtype. With it off, lists each account's
        /// full name and total for PVchcode, separated by blank lines, and raises an error when the
        /// list is null or empty.
        /// </summary>
        internal void DoShowVoucher(object sender, EventArgs e)
        {
            if (SysData.FINANCE)
            {
                int ID = (this.cmode == 4 ? this.FixedChangeID : this.FixedAssetsID);
                VoucherHelp.FixedCallFormVoucher(ID, this.FixedVchtype, false, 1, 1);
            }
            else
            {
                string dlyname1 = ClientBillUtils.GetDlyName(BillOpenState.Open, VchType.FixedCard, BillBlock.AccountDetail);
                this.Service.GetAccountDetail(dlyname1, this.PVchcode, delegate(System.Collections.IList list)
                {
                    string str2 = string.Empty;
                    if ((list == null) || (list.Count == 0))
                    {
                        UIUtils.CheckError((list == null) || (list.Count == 0), "本张单据没有产生会计科目的变化");
                    }
                    foreach (IHashObject obj2 in list)
                    {
                        str2 = str2 + string.Format("{0}：{1}\n\n", AppUtilsClient.GetBaseInfoCacheKeyValue("atype", obj2.GetValue<string>("atypeid"), "afullname"), FormatData.FormatTotal(new decimal?(obj2.GetValue<decimal>("total", 0M))));
                    }
                    GraspMessageBox.Show(str2, "科目");
                });
            }
        }

        /// <summary>
        /// Clearing a name deletes the selected row. A duplicate name shows a message, and only
        /// after it is dismissed does the callback put back the old name, default a missing date to
        /// the login date and reselect the row and column. The date fill-in at the end runs whether
        /// or not a duplicate was found, and it writes the name and date only when the row has no
        /// date yet.
        /// </summary>
        internal void DoEquipmentnameChange(object sender, ColumnChangeEventArgs e)
        {
            if (e.Value.ToString().Trim() == "")
            {
                Form.Grid.DeleteSelectedRow();
            }
            else
            {
                if (CheckEquipmentNameRepeat(e.Value.ToString()))
                {
                    string Msg = string.Format("设备名称" + e.Value.ToString() + "重复，请重新输入！");
                    GraspMessageBox.Show(Msg, delegate
                    {
                        e.Value = e.OldValue;
                        if (e.RowData == null)
                        {
                            IHashObject addRowdata = new HashObject();
                            addRowdata["date"] = UserInfo.LoginDate;
                            Form.Grid.ModifyRowData(e.RowIndex, addRowdata, true);
                        }
                        else
                        {
                            (e.RowData as IHashObject)["equipmentname"] = e.OldValue;
                            if (string.IsNullOrEmpty((e.RowData as IHashObject).GetValue<string>("date", string.Empty)))
                            {
                                (e.RowData as IHashObject)["date"] = UserInfo.LoginDate;
                            }
                            Form.Grid.ModifyRowData(e.RowIndex, e.RowData, true);
                        }
                        // Row selection and focus are queued with the dispatcher so they apply
                        // after the grid has applied the row change.
                        Form.Dispatcher.BeginInvoke(delegate
                        {
                            Form.Grid.SelectedRowIndex = e.RowIndex;
                            Form.Grid.FocusSelectedRowColumn("equipmentname");
                        });
                    });
                }
                IHashObject data = ((e.RowData == null) ? new HashObject() : (e.RowData as IHashObject));
                if (string.IsNullOrEmpty(data.GetValue<string>("date", string.Empty)))
                {
                    data["equipmentname"] = e.Value;
                    data["date"] = UserInfo.LoginDate;
                    this.Form.Grid.ModifyRowData(e.RowIndex, data, true);
                }
            }
        }

        /// <summary>
        /// Counts the grid rows whose name equals the given one exactly, so the comparison is case-
        /// and space-sensitive. A count above 1 means at least two rows carry that name.
        /// </summary>
        private bool CheckEquipmentNameRepeat(string equipmentname)
        {
            int repeatTimes = 0;
            IList equipmentnameList = Form.Grid.SaveData();
            foreach (IHashObject data in equipmentnameList)
            {
                if (equipmentname == data.GetValue<string>("equipmentname", string.Empty))
                {
                    repeatTimes++;
                }
            }
            return repeatTimes > 1;
        }

        /// <summary>
        /// The name is trimmed and written back, and the pinyin code and short name are regenerated
        /// from it. Earlier edits to those two fields are overwritten.
        /// </summary>
        internal void DoFixedAssetsNameChange(object sender, EventArgs e)
        {
            string fixedassetsname = Form.FixedAssetsName.Text.Trim();
            Form.FixedAssetsName.Text = fixedassetsname;
            Form.FdaNamePy.Text = GetBasicInformation.GetPinyinCode(fixedassetsname);
            Form.FdaName.Text = GetBasicInformation.GetSimpleName(fixedassetsname);

        }

        public FixedAssetsAction(FixedAssetsForm form)
            : base(form)
        {
        }

        public FixedAssetsAction()
        {
        }

        /// <summary>
        /// Builds the form from the "Report/FixedAssets.gaml" layout.
        /// </summary>
        protected override FixedAssetsForm CreateForm()
        {
            return GamlReader.LoadForm<FixedAssetsForm>("Report/FixedAssets.gaml");
        }
    }
}
