/*
 * Loads the HHVoucher entry form with an empty new voucher or an existing one. Create reads two
 * system settings and calls InitForm, which fills the voucher-type dropdown from server data, asks
 * the service for a flow number, then calls LoadBillData. For an existing vchcode, LoadBillData
 * fetches the bill, reshapes its detail records with GetGridRow, fills the header with LoadBillNdx
 * and maps the details into grid rows with GridDataMap. It then decides read-only status from the
 * open state, the voucher's flags and operator permissions, and pads or trims the grid rows. The
 * methods share ndxRec, FormData, fCdsVType, GridDataList, GridControls and rowEditList, so the
 * order matters: fCdsVType must be filled before any voucher-type lookup, and GetGridRow must
 * rename the detail keys before GridDataMap reads them.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows.Input;
using CarpaClient.Controls;
using CarpaClient.Utils;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaServer.AC.Proxy;
using CarpaClient.Common;
using CarpaClient;
using CarpaServer.Common.Proxy;
using CarpaServer.Common;
using CarpaClient.Common;
using System.Windows.Threading;
using ListItem = Galbenia.Windows.Controls.ListItem;

namespace CarpaClient.AC
{
    //录入凭证
    public partial class HHVoucher : Form
    {
        //初始化
        public void Create()
        {
            // An empty AcVoucherTypeGroup setting falls back to group 1. Any other value must
            // parse as an integer, or int.Parse throws.
            string vouchergroup = CarpaClient.SysData.GetSysData("AcVoucherTypeGroup").ToString();
            acVoucherTypeGroup = vouchergroup == "" ? 1 : int.Parse(CarpaClient.SysData.GetSysData("AcVoucherTypeGroup").ToString());
            // The period-system setting works the same way, but an empty value gives 0.
            string period = CarpaClient.SysData.GetSysData("AcPeriodSystem").ToString();
            AcPeriodSystem = period == "" ? 0 : int.Parse(CarpaClient.SysData.GetSysData("AcPeriodSystem").ToString());
            billSaveState = CarpaServer.Common.Proxy.BillSaveState.bssNone;
            // first=true makes InitForm skip removing and recreating grid rows, since this is the
            // form's first setup.
            InitForm(true);
            SetReport();
        }

        //设置打印值
        public void SetReport()
        {
            // Row counters are hidden in print output, and each ReportField names the report field
            // that the control's value fills.
            lblSumRow.ReportVisible = false;
            lblCurRow.ReportVisible = false;
            thTitle.ReportField = "凭证类型";
            cbxVoucherChr.ReportField = "凭证字";
            Accounting.ReportField = "记账";
            Checker.ReportField = "审核";
            Teller.ReportField = "出纳";
            Maker.ReportField = "制单";
        }


        //初始化视图
        public void InitForm(bool first = false)
        {
            // Row edit flags and the voucher-type items are rebuilt from scratch on every
            // initialization, so nothing from the previous voucher carries over.
            rowEditList.Clear();
            cbxVoucherChr.Items.Clear();
            ClearAssistText();
            // When the form is set up again, the existing grid rows are removed and five empty
            // rows are created, which gives each voucher the same starting grid.
            if (!first)
            {
                ClearGridRows(-1);
                for (int i = 0; i < 5; i++)
                {
                    CreateUIRow(-1);
                }
            }
            selectindex = 0;
            ctlCashrun = false;
            SetCompCaption();
            ClearGrid();
            AttachfileCount.Text = "0";

            // The open state from the page parameters picks the path. A new voucher gets vchcode 0
            // and a reset header, and any other state reads the voucher id from the page
            // parameters.
            billOpenState = PageParams.GetValue<BillOpenState>("bosstate");
            if (billOpenState == BillOpenState.bosNew)
            {
                vchcode = 0;
                FormClearNdx();
            }
            else
                vchcode = PageParams.GetValue<int>("vchcode");

            ButtonCationCtrl();
            // The voucher types for the configured group come back sorted by ordno. This list is
            // the lookup table that GetVoucherTypeName, GetVoucherTypeFullName and GetVoucherType
            // search.
            fCdsVType = Service.GetVoucherTypeData("VOUCHERTYPE_INFO", acVoucherTypeGroup.ToString(), "", " order by ordno ");
            foreach (IHashObject aRecord in fCdsVType)
            {
                ListItem item = new ListItem();
                item.Text = aRecord.GetValue<string>("vname", "");
                cbxVoucherChr.Items.Add(item);
            }
            // The first voucher type is selected by default, and its vouchertype code and full
            // title are derived from its vname. For an existing voucher, LoadBillNdx overrides
            // both later.
            cbxVoucherChr.SelectedIndex = 0;
            ndxRec.voucherType = GetVoucherType(cbxVoucherChr.Text);
            thTitle.Text = GetVoucherTypeFullName(cbxVoucherChr.Text);
            IHashObject formData = new HashObject();
            formData["vouchertype"] = ndxRec.voucherType;
            // For a new voucher, FormClearNdx has already set BillDate to the login date, so that
            // date is used. An empty BillDate falls back to today, and any text is normalized to
            // yyyy-MM-dd; text that is not a date makes DateTime.Parse throw.
            formData["date"] = string.IsNullOrEmpty(BillDate.Text)?DateTime.Now.ToString("yyyy-MM-dd"):DateTime.Parse(BillDate.Text).ToString("yyyy-MM-dd");
            formData["vchcode"] = vchcode;
            // The flow number is requested before the bill loads, so for an existing voucher
            // LoadBillNdx then replaces it with the stored flowno.
            FlowNo.Text = Service.GetVoucherFlowNo(formData);

            //优化打开速度
            LoadBillData();
            // Totals and row display are refreshed after loading, and the first row's data is sent
            // to the selection handler so dependent fields match row one.
            SetBLEnabled();
            DisGridRow();
            RefreshSum();
            SelectedRowDataChanges(GridDataList[0] as IHashObject);

            // A new voucher is logged as an entry with id 0, and an existing one as a view, with
            // its log comment and vchcode.
            if(vchcode==0)
                CarpaClient.Common.BusinessComm.WriteLog(this.Title, "进入", "", 0);
            else
                CarpaClient.Common.BusinessComm.WriteLog(this.Title, "查看", this.GetLogComment(), vchcode);
        }

        
        //设置标题名称
        public void SetCompCaption()
        {
            // These are the fixed captions of the entry form's header and footer fields.
            Title = "凭证录入";
            cbxVoucherChr.Label = "";
            FlowNo.Label = "字号";
            BillDate.Label = "制单日期";
            FComment.Label = "备注";
            AttachfileCount.Label = "附件";
            Accounting.Label = "记账:";
            Checker.Label = "审核:";
            Teller.Label = "出纳:";
            Maker.Label = "制单:";
            butExit.Text = "退出";
            Left.Label = "";
            Right.Label = "";
            // The assist fields show a hand cursor, which marks them as clickable.
            ticketdate.Cursor = Cursors.Hand;
            btype.Cursor = Cursors.Hand;
            dtype.Cursor = Cursors.Hand;
            etype.Cursor = Cursors.Hand;
            ticket.Cursor = Cursors.Hand;
            this.AttachfileCount.ShowCalculator = false;
        }

        //清除数据记录标记
        public void FormClearNdx()
        {
            // Resets both the record flags and every header field. oldDate keeps the login date as
            // the starting reference date, and a login date that cannot be parsed makes
            // DateTime.Parse throw.
            ClearNdxRec();
            cbxVoucherChr.Text = "";
            FlowNo.Text = "";
            BillDate.Value = UserInfo.LoginDate;
            oldDate = DateTime.Parse(UserInfo.LoginDate);
            FComment.Text = "";
            AttachfileCount.Text = "0";
            Accounting.Text = "";
            Checker.Text = "";
            Teller.Text = "";
            Maker.Text = "";
        }


        /// <summary>
        /// Sets ndxRec back to its new-voucher defaults. The red-reversal flags use "F" for false,
        /// and the ids, totals and links to other vouchers are emptied or zeroed.
        /// </summary>
        public void ClearNdxRec()
        {
            ndxRec.voucherType = 0;
            ndxRec.chargeID = "";
            ndxRec.auditID = "";
            ndxRec.cashID = "";
            ndxRec.etypeID = "";
            ndxRec.errManID = "";
            ndxRec.redWord = "F";
            ndxRec.redOld = "F";
            ndxRec.isError = 0;
            ndxRec.dEBITTOTAL = 0.0;
            ndxRec.cREDITTOTAL = 0.0;
            ndxRec.uniqueID = "";
            ndxRec.menID = 0;
            ndxRec.fYear = "";
            ndxRec.fPeriod = 0;
            ndxRec.redOldVchcode = 0.0;
            ndxRec.fromVchcode = 0.0;
            ndxRec.fromVchtype = 0;
            ndxRec.isCharged = 0;
            ndxRec.isProfitloss = 0;
            ndxRec.ctlCashrun = false;
        }


        //按钮标的控制
        public void ButtonCationCtrl()
        {
            // Button captions follow the loaded flags. An error-marked voucher offers the unmark
            // caption and shows the marker's full name from the employee cache.
            if (ndxRec.isError == 1)
            {
                btnMarkError.Text = "取消标错";
                FlagName = "标错：" + CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("etype", ndxRec.errManID, "efullname").ToString();
            }
            else
            {
                btnMarkError.Text = "标错";
                FlagName = "";
            }
            // This check comes after the error check, so a red-reversed voucher ("T") always shows
            // the red-reversal caption and disables error marking.
            if (ndxRec.redOld == "T")
            {
                FlagName = "红冲";
                btnMarkError.IsEnabled = false;
            }
            if (ndxRec.auditID != "")
            {
                btnAudited.Text = "反审核";
            }
            else
                btnAudited.Text = "审核";

            // A non-empty id means the action was already done, so the audit and signature buttons
            // switch to their undo captions.
            if (ndxRec.cashID != "")
                btnSignature.Text = "取消签字";
            else
                btnSignature.Text = "签字";

            // The posting caption is set the same way whatever chargeID holds.
            btnPostAccount.Text = "记账";
        }


        //如果是新增的话，把登记人赋给制单人
        public void LoadBillData()
        {
            rowEditList.Clear();
            // A new voucher takes the logged-in user as its maker. An existing voucher loads its
            // header first, because LoadBillNdx also reshapes the details that LoadBillDetail then
            // maps.
            if (vchcode == 0)
            {
                ndxRec.etypeID = UserInfo.UserID;
                this.Maker.Text = UserInfo.UserName;
            }
            else
            {
                LoadBillNdx();
                LoadBillDetail();
            }
            bool isBillReadOnly;
            // New and edit states start as editable (bcsAppended), while view and any other state
            // start read-only (bcsReaded).
            switch (billOpenState)
            {
                case BillOpenState.bosNew:
                    billCurrState = BillCurrentState.bcsAppended;
                    isBillReadOnly = false;
                    break;
                case BillOpenState.bosEdit:
                    billCurrState = BillCurrentState.bcsAppended;
                    isBillReadOnly = false;
                    break;
                case BillOpenState.bosView:
                    billCurrState = BillCurrentState.bcsReaded;
                    isBillReadOnly = true;
                    break;
                default:
                    billCurrState = BillCurrentState.bcsReaded;
                    isBillReadOnly = true;
                    break;
            }

            // Each later check can only turn an editable bill read-only, never the reverse. The
            // causes are the voucher's own flags (IsReadOnly), being already charged, lacking
            // permission 1409, or opening someone else's voucher without permission 1441.
            if (!isBillReadOnly)
                isBillReadOnly = IsReadOnly();
            if (ndxRec.isCharged == 1)
                isBillReadOnly = true;
            if (!CarpaClient.Common.LimitUtils.Limit(1409, OperatorLimit.olNone))
                isBillReadOnly = true;
            if (vchcode != 0 && ndxRec.etypeID != UserInfo.UserID && !CarpaClient.Common.LimitUtils.Limit(1441,OperatorLimit.olNone))
                isBillReadOnly = true;
            FSaveButton = false;
            // A voucher generated from another one (fromVchcode not zero) stays editable only when
            // system option 71 is on. Otherwise it becomes read-only and FSaveButton is set.
            if (ndxRec.fromVchcode != 0.0 && !isBillReadOnly)
            {
                isBillReadOnly = !CarpaClient.SysCon.GetSysCon(71);
                if (isBillReadOnly)
                {
                    FSaveButton = true;
                }
            }
            gridisreadonly = isBillReadOnly;
            SetReadOnly(isBillReadOnly);
            ButtonReadOnly(isBillReadOnly);
            // A new voucher may have no details in FormData, so an empty list stands in and the
            // row logic below still works.
            IList aDatas = FormData.ContainsKey("details") ? FormData["details"] as IList : new ArrayList();
            // An editable grid gets one extra edit flag. When the details fill five or more rows,
            // a blank row is appended; for example, 7 details give 7 rows after GridDataMap, then
            // 8 rows here.
            if (!gridisreadonly)
            {
                rowEditList.Add(true);
                if (aDatas.Count >= 5)
                    CreateUIRow(-1);
            }
            else if (DetailRowCount > 5)
            {
                // A read-only grid drops trailing rows from the bottom, keeping at least five and
                // at least one per detail. With 9 rows and 6 details, rows 8, 7 and 6 are removed;
                // with 3 details, rows 8 down to 5 are removed, leaving 5.
                for (int i = DetailRowCount - 1; (i >= aDatas.Count && i >= 5); i--)
                {
                    ClearGridRows(i);
                }
            }
            SetBLEnabled();
            // After loading, the first row is the selected row.
            selectindex = 1;
            SelectedRowDataChanges(GridDataList[0] as IHashObject);
        }

        
        //把单据的一些数据读取到界面上
        public void LoadBillNdx()
        {
            // The header is fully reset before the server bill is read, so fields missing from the
            // bill keep their cleared defaults.
            FormClearNdx();
            if (vchcode == 0)
            {
                ndxRec.etypeID = UserInfo.UserID;
                this.Maker.Text = UserInfo.UserName;
            }
            // FormData holds the server bill. GetGridRow rewrites its details right away, before
            // anything else reads them.
            FormData = Service.GetBill(vchcode);
            GetGridRow();
            ndxRec.voucherType = FormData.GetValue<int>("vouchertype", 0);
            ndxRec.chargeID = FormData.GetValue<string>("chargeid", "");
            ndxRec.auditID = FormData.GetValue<string>("auditid", "");
            ndxRec.cashID = FormData.GetValue<string>("cashid", "");
            // The stored etypeid replaces any maker id that was set above.
            ndxRec.etypeID = FormData.GetValue<string>("etypeid", "");
            ndxRec.errManID = FormData.GetValue<string>("errmanid", "");
            ndxRec.redWord = FormData.GetValue<string>("redword", "");
            ndxRec.redOld = FormData.GetValue<string>("redold", "");
            ndxRec.isError = FormData.GetValue<int>("iserror", 0);
            ndxRec.dEBITTOTAL = FormData.GetValue<double>("debittotal", 0.0);
            ndxRec.cREDITTOTAL = FormData.GetValue<double>("credittotal", 0.0);
            ndxRec.uniqueID = FormData.GetValue<string>("uniqueid", "");
            ndxRec.menID = FormData.GetValue<int>("menid", 0);
            ndxRec.fYear = FormData.GetValue<string>("fyear", "");
            ndxRec.fPeriod = FormData.GetValue<int>("fperiod", 0);
            ndxRec.redOldVchcode = FormData.GetValue<double>("redoldvchcode", 0.0);
            ndxRec.fromVchcode = FormData.GetValue<double>("fromvchcode", 0.0);
            ndxRec.fromVchtype = FormData.GetValue<int>("fromvchtype", 0);
            ndxRec.isCharged = FormData.GetValue<int>("ischarged", 0);
            ndxRec.isProfitloss = FormData.GetValue<int>("isprofitloss", 0);
            // The voucher type code maps to its vname and then to a dropdown index, which is -1
            // when the type is not in fCdsVType.
            cbxVoucherChr.SelectedIndex = FindVoucherChrItemIndex(GetVoucherTypeName(ndxRec.voucherType));
            thTitle.Text = GetVoucherTypeFullName(cbxVoucherChr.Text);
            // Each id is turned into an employee full name from the base-info cache, and an empty
            // id leaves the field blank.
            this.Accounting.Text = string.IsNullOrEmpty(ndxRec.chargeID) ? "" : CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("etype", ndxRec.chargeID, "efullname").ToString();
            this.Checker.Text = string.IsNullOrEmpty(ndxRec.auditID) ? "" : CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("etype", ndxRec.auditID, "efullname").ToString();
            this.Teller.Text = string.IsNullOrEmpty(ndxRec.cashID) ? "" : CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("etype", ndxRec.cashID, "efullname").ToString();
            this.Maker.Text = string.IsNullOrEmpty(ndxRec.etypeID) ? "" : CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("etype", ndxRec.etypeID, "efullname").ToString();
            // The stored voucher word text then replaces the text that the index selection
            // produced.
            cbxVoucherChr.Text = FormData.GetValue<string>("voucherchr", "");
            FlowNo.Text = FormData.GetValue<string>("flowno", "");
            BillDate.Value = FormData.GetValue<string>("date", "");
            // oldDate keeps the voucher's stored date, so the bill must have a parseable date or
            // DateTime.Parse throws.
            oldDate = DateTime.Parse(FormData.GetValue<string>("date", ""));

            FComment.Text = FormData.GetValue<string>("comment", "");
            AttachfileCount.Text = FormData.GetValue<string>("attachcount", "");

            // Button captions are refreshed now that the flags come from the loaded bill.
            ButtonCationCtrl();
        }

        //把详细的记录读取到界面上（数据封装）
        public void GetGridRow()
        {
            // Builds a new list with the grid's key names. summary becomes fmfullname, fdc becomes
            // fadc (default 1), debit becomes lendprice and credit becomes loanprice. The account
            // full name is added from the ftype cache.
            IList dataList = new ArrayList();
            IList TList = FormData.GetValue<IList>("details");
            foreach (IHashObject rec in TList)
            {
                IHashObject data = new HashObject();
                data["vchcode"] = rec.GetValue<int>("vchcode", 0);
                data["dlyorder"] = rec.GetValue<int>("dlyorder", 0);
                data["data"] = rec.GetValue<DateTime>("data", DateTime.Now);
                string ftypeid = rec.GetValue<string>("ftypeid", "");
                data["ftypeid"] = ftypeid;
                data["ffullname"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", ftypeid, "ffullname").ToString();
                data["fmfullname"] = rec.GetValue<string>("summary", "");
                data["fadc"] = rec.GetValue<int>("fdc", 1);
                data["lendprice"] = rec.GetValue<double>("debit", 0.0);
                data["loanprice"] = rec.GetValue<double>("credit", 0.0);
                data["btypeid"] = rec.GetValue<string>("btypeid", "");
                data["etypeid"] = rec.GetValue<string>("etypeid", "");
                data["dtypeid"] = rec.GetValue<string>("dtypeid", "");
                data["stypeid"] = rec.GetValue<string>("stypeid", "");
                data["ticket"] = rec.GetValue<string>("ticket", "");
                data["ticketdate"] = rec.GetValue<string>("ticketdate", "");
                dataList.Add(data);
            }
            // The reshaped list replaces the original details, so later readers of
            // FormData["details"] see the grid keys.
            FormData["details"] = dataList;
        }

        //根据vouchertype查出vname
        public string GetVoucherTypeName(int voucherType)
        {
            // A linear search returns the first matching vname, or "" when the code is not in the
            // list.
            foreach (IHashObject aRecord in fCdsVType)
            {
                if (voucherType == aRecord.GetValue<int>("vouchertype", 0))
                {
                    return aRecord.GetValue<string>("vname", "");
                }
            }
            return "";
        }


        //根据凭证类型查出index的值
        public int FindVoucherChrItemIndex(string aname)
        {
            // Returns the first item whose text equals the name, or -1 when none matches.
            for (int i = 0; i < cbxVoucherChr.Items.Count; i++)
            {
                if (cbxVoucherChr.Items[i].Text == aname)
                    return i;
            }
            return -1;
        }


        //根据凭证类型查出完整的凭证类型名
        public string GetVoucherTypeFullName(string aname)
        {
            // Matches on vname and returns vfullname, or "" when nothing matches. InitForm and
            // LoadBillNdx put the result in the title.
            foreach (IHashObject aRecord in fCdsVType)
            {
                if (aname == aRecord.GetValue<string>("vname", ""))
                {
                    return aRecord.GetValue<string>("vfullname", "");
                }
            }
            return "";
        }


        //根据凭证字前面部分查出vouchertype
        public int GetVoucherType(string aname)
        {
            // Matches on vname and returns its vouchertype code, or 0 when nothing matches, the
            // same value a cleared record holds.
            foreach (IHashObject aRecord in fCdsVType)
            {
                if (aname == aRecord.GetValue<string>("vname", ""))
                {
                    return aRecord.GetValue<int>("vouchertype", 0);
                }
            }
            return 0;
        }

        //把单据的明细记录读取到表格中
        public void LoadBillDetail()
        {
            // The grid is emptied first, and details are mapped only when they exist as a list.
            ClearGrid();
            if (FormData.ContainsKey("details") && FormData["details"] is IList)
            {
                GridDataMap(FormData["details"] as IList);
            }
        }


        //清空表格记录的方法
        public void ClearGrid()
        {
            // Each row's data is replaced with an empty object. Each row's controls sit under
            // comment, usercode_name, bt1 and bt2: a Border around an HPanel whose item 0 is the
            // editor or total control and item 1 the label or total view.
            for (int i = 0; i < GridDataList.Count; i++)
            {
                GridDataList[i] = new HashObject();
                IHashObject objs = GridControls[i];
                Border border1 = objs["comment"] as Border;
                Galbenia.Windows.Controls.Label label1 = (border1.Child as HPanel).Items[1] as Galbenia.Windows.Controls.Label;
                GraspControls.GraspXWSelectorEdit edit1 = (border1.Child as HPanel).Items[0] as GraspControls.GraspXWSelectorEdit;
                Border border2 = objs["usercode_name"] as Border;
                Galbenia.Windows.Controls.Label label2 = (border2.Child as HPanel).Items[1] as Galbenia.Windows.Controls.Label;
                GraspControls.GraspXWSelectorEdit edit2 = (border2.Child as HPanel).Items[0] as GraspControls.GraspXWSelectorEdit;
                Border border3 = objs["bt1"] as Border;
                BLTotalControl blTotal11 = (border3.Child as HPanel).Items[0] as BLTotalControl;
                BLTotalView blTotal12 = (border3.Child as HPanel).Items[1] as BLTotalView;
                Border border4 = objs["bt2"] as Border;
                BLTotalControl blTotal21 = (border4.Child as HPanel).Items[0] as BLTotalControl;
                BLTotalView blTotal22 = (border4.Child as HPanel).Items[1] as BLTotalView;
                label1.Text = string.Empty;
                edit1.Value = string.Empty;
                edit1.Text = string.Empty;
                label2.Text = string.Empty;
                edit2.Value = string.Empty;
                edit2.Text = string.Empty;
                blTotal11.Value = blTotal12.Value = null;
                blTotal21.Value = blTotal22.Value = null;
            }
            // The footer totals are cleared along with the rows.
            ClearFooter();
        }


        //把该行某列的数据（凭证行摘要、字段科目、客户职员、记账本位币借贷）显示在界面上
        public void GridDataMap(IList FGridDataList)
        {
            // The grid grows to hold every record. For example, 8 records and 5 rows lead to 3
            // CreateUIRow calls.
            if (FGridDataList.Count > DetailRowCount)
            {
                int insertCount = FGridDataList.Count - DetailRowCount;
                for (int i = 0; i < insertCount; i++)
                {
                    CreateUIRow(-1);
                }
            }
            for (int i = 0; i < FGridDataList.Count; i++)
            {
                rowEditList.Add(true);

                // Each row's data slot takes the record object itself, and every mapped row gets
                // an edit flag.
                GridDataList[i] = FGridDataList[i];
                IHashObject data = GridDataList[i] as IHashObject;
                IHashObject objs = GridControls[i];

                Border border1 = objs["comment"] as Border;
                Galbenia.Windows.Controls.Label label1 = (border1.Child as HPanel).Items[1] as Galbenia.Windows.Controls.Label;
                GraspControls.GraspXWSelectorEdit edit1 = (border1.Child as HPanel).Items[0] as GraspControls.GraspXWSelectorEdit;

                Border border2 = objs["usercode_name"] as Border;
                Galbenia.Windows.Controls.Label label2 = (border2.Child as HPanel).Items[1] as Galbenia.Windows.Controls.Label;
                GraspControls.GraspXWSelectorEdit edit2 = (border2.Child as HPanel).Items[0] as GraspControls.GraspXWSelectorEdit;

                Border border3 = objs["bt1"] as Border;
                BLTotalControl blTotal11 = (border3.Child as HPanel).Items[0] as BLTotalControl;
                BLTotalView blTotal12 = (border3.Child as HPanel).Items[1] as BLTotalView;
                Border border4 = objs["bt2"] as Border;
                BLTotalControl blTotal21 = (border4.Child as HPanel).Items[0] as BLTotalControl;
                BLTotalView blTotal22 = (border4.Child as HPanel).Items[1] as BLTotalView;

                // The summary fills the label, its hint, the editor and a wrapping 15-point
                // tooltip, so long summaries can be read in full.
                label1.Text = data.GetValue<string>("fmfullname");
                label1.Hint = label1.Text;

                edit1.Value = data.GetValue<string>("fmfullname");
                edit1.Text = data.GetValue<string>("fmfullname");
                ToolTip customtips = new ToolTip();
                customtips.Content = new TextBlock{ FontSize=15,Text = label1.Text, TextWrapping = TextWrapping.Wrap };
                ToolTipService.SetToolTip(label1, customtips);

                string ftypeid = data.GetValue<string>("ftypeid", "");
                // The account label is the account user code, a space, then the account path from
                // VoucherHelp.
                label2.Text = (CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", ftypeid, "fusercode")).ToString() + " " + VoucherHelp.GetFFullNameArrow(ftypeid);
                label2.Hint = label2.Text;

                Common.ReportCommon.SetSelectorEditName(edit2, ftypeid, "f");

                // A zero amount is shown blank, while a null stays null and any other amount is
                // shown as is. For example, a lendprice of 0 shows empty and 120.5 shows 120.5.
                blTotal11.Value = blTotal12.Value = data.GetValue<decimal?>("lendprice") == 0 && data.GetValue<decimal?>("lendprice") != null ? null : data.GetValue<decimal?>("lendprice");
                blTotal21.Value = blTotal22.Value = data.GetValue<decimal?>("loanprice") == 0 && data.GetValue<decimal?>("loanprice") != null ? null : data.GetValue<decimal?>("loanprice");
            }
            
            // Totals are recalculated after all rows are mapped.
            RefreshSum();
        }


        //是否是只读
        public bool IsReadOnly()
        {
            // Any one of these makes the voucher read-only: marked in error, signed by the
            // cashier, audited, charged, or red-reversed.
            return (ndxRec.isError == 1) || (ndxRec.cashID != "") || (ndxRec.auditID != "") || (ndxRec.isCharged == 1) || (ndxRec.redOld == "T");
        }
    }
}
