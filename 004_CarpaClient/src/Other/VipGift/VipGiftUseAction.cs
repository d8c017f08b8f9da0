/*
 * Runs the page for entering and viewing a VIP member's gift collection bill. IniForm reads the
 * open state and bill ID from page parameters, fills the header with defaults or from the server
 * through LoadBillData and LoadBillDetail, and wires the grid, selector and card lookup handlers.
 * Goods enter through the product selector columns: UpdateTcMode sets the selector parameters,
 * then CheckOneStockWarn and CheckOneStockNegt check each pick before LoopGoodsNumberRunner adds
 * the rows. SaveData validates with CheckbillData, SaveBillData writes the gift-use records, and
 * SaveDraftData posts the bill built by SaveToDlyNdx and SaveToDly. billOpenState, billCurrState,
 * Vchcode and CurBtnFlag are shared by all of these steps.
 */
using CarpaServer.Bill.Proxy;
using CarpaServer.Other.VipCard.Proxy;
using CarpaServer.Other.VipGift.Proxy;
using CarpaClient.Vch;
using SelneFen.Other.VipCard;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Other.VipCard;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Other.Proxy;
using CarpaServer.Common.Proxy;

using GraspControls;
using GraspControls.Tc;
using CarpaClient.BillRunner;
using Newtonsoft.Json;

namespace CarpaClient.Other.VipGift
{
    /// <summary>
    /// Form is the VipGiftUseForm and Service the VipGiftUseServiceProxy named as type arguments.
    /// Most header loading and saving calls go through Service, while a few checks build their own
    /// proxies on the spot.
    /// </summary>
    public class VipGiftUseAction : PageAction<VipGiftUseForm, VipGiftUseServiceProxy>
    {
        /// <summary>
        /// Card number as it stood after the last successful card lookup. DealFormDis compares the
        /// text box with this value when focus leaves, and puts it back if the user typed over it.
        /// </summary>
        private string fsCardno = string.Empty;
        /// <summary>
        /// Holder name captured together with fsCardno after a lookup. DealFormDis uses it the same
        /// way to restore the holder name field.
        /// </summary>
        private string fsHolderName = string.Empty; 

        /// <summary>
        /// Pending button action, following the SaveData doc comment: 0 means nothing, 1 save, 2
        /// save and print. Every failed check in this class sets it back to 0 before reporting the
        /// error.
        /// </summary>
        public int CurBtnFlag = 0;

        /// <summary>
        /// Fresh GUID made by each SaveData call. It ties the temporary detail rows written by
        /// SaveTmpVipGiftUseDly to the later SaveVipGiftUseDly call.
        /// </summary>
        public string sDealGuid = null;
        /// <summary>
        /// GUID made in SaveData for the gift-use record. CheckErrorFlag deletes both the
        /// VipGiftUse and VipGiftUseDly records keyed by this field when the final bill save fails.
        /// </summary>
        public string sFGUID_VGU = null;

        /// <summary>
        /// Read from the "billopenstate" page parameter in IniForm. It decides whether the header
        /// starts blank, which stored procedure SaveToDlyNdx names, whether vchcode is sent with
        /// detail rows, and whether save and insert are ignored.
        /// </summary>
        public BillOpenState billOpenState;
        /// <summary>
        /// Set by LoadBillData from billOpenState. NewData allows editing, and Ndx marks a
        /// read-only browse. DoFormClosing, GetUnitInfo and DoKtypeDoubleClick use it to skip work
        /// on bills that cannot change.
        /// </summary>
        private BillCurrentState billCurrState;
        /// <summary>
        /// Product selector mode built in DoFormLoading and shared by the code and name columns. It
        /// is null until DoFormLoading runs, so DoKtypeChange depends on that method having run
        /// first.
        /// </summary>
        private GraspControls.Tc.SelectorMode ptypeMode = null;
        private VchType vchType;
        /// <summary>
        /// Account ID passed to GetDefaultAtypeLimit when a new bill needs a default account.
        /// </summary>
        private const string CN_ATYPEID_GIFT = "000040000300006";
        /// <summary>
        /// Bill code on the server. 0 means the bill has not been saved yet. LoadBillData fills it
        /// from the loaded header, and LoadBillDetail and the detail readers query by it.
        /// </summary>
        private int Vchcode = 0;
        /// <summary>
        /// Product IDs added through LoadOnePtype, each kept once. FormClearNdx clears it, so it
        /// must be created before that method runs.
        /// </summary>
        private IList ptypeList;
        private bool BillNew = false;


        /// <summary>
        /// Set after a card lookup fills the header, whether by Enter or through the dialog. The
        /// next SelectVipCondData call sees it, clears it and returns at once, so one event that
        /// follows the lookup does not open the search again. DoKeyDownCardno clears it on every
        /// key.
        /// </summary>
        private bool IsEnter = false;
        /// <summary>
        /// Result of the open-state switch in LoadBillData, passed to SetReadOnly.
        /// </summary>
        private bool ReadOnlyFlag = false;
        /// <summary>
        /// User who entered the bill. LoadBillData sets it only for new bills, and SaveToDlyNdx
        /// writes it as "inputno".
        /// </summary>
        private string InputID;
        /// <summary>
        /// Bill ID from the "fguid" page parameter. An empty string makes LoadBillData treat the
        /// page as a new bill.
        /// </summary>
        private string FID;
        /// <summary>
        /// Sent as "guid" in the bill header. A new bill gets a fresh GUID, and a loaded bill takes
        /// the server's "uniqueid".
        /// </summary>
        private string FGuid;

        public VipGiftUseAction(VipGiftUseForm form)
            : base(form)
        {
        }

        public VipGiftUseAction()
        {
        }

        /// <summary>
        /// Builds the form from its GAML layout at the given path instead of constructing controls
        /// in code.
        /// </summary>
        protected override VipGiftUseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<VipGiftUseForm>("Other/VipGift/VipGiftUse.gaml");
        }

        /// <summary>
        /// Each read makes a new BillWebServiceProxy, so two uses within one method talk through
        /// two separate proxy objects.
        /// </summary>
        protected BillWebServiceProxy BillService
        {
            get
            {
                return new BillWebServiceProxy();
            }
        }

        /// <summary>
        /// Like BillService, this returns a new proxy object on every read.
        /// </summary>
        protected GoodsMultiCodeSetServiceProxy GoodsService
        {
            get
            {
                return new GoodsMultiCodeSetServiceProxy();
            }
        }

        /// <summary>
        /// The base setup runs first, so Form and PageParams are ready before IniForm reads them.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            IniForm();
        }

        private bool IniForm()
        {
            //依原系统只有会员礼品领取单使用，所以不需判断vchtype; 
            vchType = VchType.VIP_GIFT_USE;
            // Created before anything else because FormClearNdx, which may run just below, calls
            // ptypeList.Clear().
            ptypeList = new System.Collections.ArrayList();
            // The page parameter holds an int, cast to the enum. Every later branch depends on
            // this value.
            billOpenState = (BillOpenState)PageParams.GetValue<int>("billopenstate");
            // A new bill resets its ID and code and empties header and grid. LoadBillData then
            // sees the empty FID and fills the defaults.
            if (billOpenState == BillOpenState.New)
            {
                FID = "";
                Vchcode = 0;
                this.FormClearNdx();
                Form.Grid.Clear();
            }
            else
            {
                // Any other state reads the bill ID. If the parameter is missing the default empty
                // string applies, and LoadBillData still takes the new-bill path.
                FID = PageParams.GetValue<string>("fguid", string.Empty);
            }
            Form.PageTitle.Text = "礼品领取单";
            // Needs FID and billOpenState set above, because both choose how the header and grid
            // get filled.
            LoadBillData();
            Form.limit.Value = 793;
            Form.limittype.Value = OperatorLimit.ModifyOnly;
            // 500 rows, the same number SetReadOnly uses as the default row count for editable
            // bills.
            Form.Grid.MaxRowCount = 500;

            GraspSelector graspGifts = (Form.Etype.Selector as GraspSelector);
            // Picking a handler also fills the department, through DoEtypeSelected.
            graspGifts.bindDataSelf += new GraspSelector.BindDataSelf(DoEtypeSelected);

            // Hooks selector callbacks only onto the product, flavour and location columns the
            // grid has at this point.
            RegisterModeEvent();

            // Both leaving a row and clicking a cell run DoSelectionBeforeChanged, which removes
            // rows with no product code or name.
            this.Form.Grid.SelectionBeforeChanged += new EventHandler(DoSelectionBeforeChanged);
            Form.Grid.CellClick += DoSelectionBeforeChanged;

            ReportCommon.GridRowDeleted(Form.Grid);
            this.Form.Grid.PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(DoPopopMenuLoaded);
            // Two CellBeginEdit handlers run: this one covers quantity, whole-piece, side quantity
            // and flavour cells, and GridCellBeginEdit below covers stock location cells.
            this.Form.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(DoCellBeginEdit);
            this.Form.Grid.RowDoubleClick += new EventHandler(DoRowDoubleClick);
            // Without the browse permission for this limit number, the grid stops accepting
            // expressions in its cells.
            if (!LimitUtils.Limit(441, OperatorLimit.Browse, 0))
            {
                this.Form.Grid.AllowExpression = false;
            }
            this.Form.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(GridCellBeginEdit);

            // Choosing a warehouse, or pressing Enter in its selector, blanks stock locations in
            // the grid that do not belong to the new warehouse.
            Form.Ktype.SelectorSelected += TCSelected;
            Form.Ktype.EnterPress += KtypeEnterPress;
            
            // Location selector modes are set only when stock locations are enabled system-wide.
            if (SysCon.UseStockLocation)
            {
                InitSelectorSLModel();
            }
            // After the grid loads, and after its column configuration is reset, the location code
            // columns are shown or hidden again. Before each data bind, location display fields
            // are filled in.
            Form.Grid.Loaded += DoBindGridChangeEvents;
            Form.Grid.OnAfterResetConfig += DoGridRefrice;
            Form.Grid.BeforeDataBind += DoBeforeDataBind;
            return true;
        }

        private void LoadBillData()
        {
            // New bill: the header is cleared and filled with defaults. Otherwise the saved header
            // and detail are fetched by FID.
            if (FID == "")
            {
                FormClearNdx();
                Form.Grid.Clear();
                // The service returns the default account for the gift account constant, and the
                // ID goes into the account selector.
                string AAtype = Service.GetDefaultAtypeLimit(0, CN_ATYPEID_GIFT);
                AppUtilsClient.SetXWSelectorValue(this.Form.Atype, AAtype);
                // A default warehouse is looked up only when the selector is still empty.
                // GetVchDefaultKtype leaves an existing choice alone.
                string sKtypeID = FormatData.ObjToString(Form.Ktype.Value);
                GetVchDefaultKtype((int)vchType, sKtypeID);

                InputID = UserInfo.UserID;
                // The current user becomes the handler, except for the one user ID that starts
                // with no handler.
                if (UserInfo.UserID != "00000")
                {
                    AppUtilsClient.SetXWSelectorValue(this.Form.Etype, UserInfo.UserID);
                }
                // The department follows whatever handler is now set. If none is set, the lookup
                // gets an empty ID.
                AppUtilsClient.SetXWSelectorValue(Form.Dtype, Service.GetDeptID(FormatData.ObjToString(Form.Etype.Value)));

                // With automatic numbering on, the server issues the next bill number for this
                // bill type and this machine's MAC address.
                if (SysCon.BillAutoNumber) Form.TaskNumber.Value = Service.GetBillNumber((int)vchType, AppUtilsClient.MacAddress);
                FGuid = Guid.NewGuid().ToString();
            }
            else
            {
                // Query keys: QryType picks the server query, ID is the bill ID, and OperatorID is
                // the current user.
                IHashObject sendData = new HashObject();
                sendData["QryType"] = "VipGiftUse_INPUT_M";
                sendData["ID"] = FID;
                sendData["OperatorID"] = UserInfo.UserID;

                Service.LoadVipGiftBillNdx(sendData, (data) =>
                {
                    // A null or empty result leaves the header in its cleared state and skips
                    // loading detail rows.
                    if (data == null || data.Count == 0) return;
                    Vchcode = data.GetValue<int>("vchcode", 0);
                    // Keeps the server's unique ID so a later save sends the same "guid".
                    FGuid = data.GetValue<string>("uniqueid");

                    // Runs after Vchcode is set, because the detail query uses it as the master
                    // ID.
                    LoadBillDetail();
                    // Card details are fetched by the card ID stored on the bill. If the card is
                    // not found, the card fields stay as they were.
                    IHashObject VipCardInfo = Service.GetVipCardInfo(data.GetValue<string>("vipcardid", string.Empty));
                    if (VipCardInfo != null)
                    {
                        Form.CardId.Value = VipCardInfo.GetValue<string>("cardid");
                        Form.Cardno.Text = VipCardInfo.GetValue<string>("cardno", string.Empty);
                        Form.HolderName.Text = VipCardInfo.GetValue<string>("holdername", string.Empty);
                        Form.Phone.Text = VipCardInfo.GetValue<string>("holdertel", string.Empty);
                        // The card type name is trimmed before it is used as the selected text.
                        Form.VipCardType.SelectedText = VipCardInfo.GetValue<string>("cardtypename", string.Empty).Trim();
                    }
                   
                    Form.Mtype.Text = data.GetValue<string>("comment", string.Empty);
                    Form.GetDate.Text = data.GetValue<string>("dealdate", string.Empty);

                    string AEtypeID = data.GetValue<string>("etypeid");
                    AppUtilsClient.SetXWSelectorValue(Form.Etype, AEtypeID);
                    string AKtypeID = data.GetValue<string>("ktypeid");
                    AppUtilsClient.SetXWSelectorValue(Form.Ktype, AKtypeID);
                    string AAtypeID = data.GetValue<string>("atypeid");
                    AppUtilsClient.SetXWSelectorValue(Form.Atype, AAtypeID);
                    string ADtypeID = data.GetValue<string>("deptid");
                    AppUtilsClient.SetXWSelectorValue(Form.Dtype, ADtypeID);
                });
                
            }
            // Reads Vchcode as it stands once the load call has returned.
            BillNew = (Vchcode == 0);

            // New and Draft open editable with state NewData. BrowseOnly and every other state,
            // ModifyOnly included, open read-only with state Ndx.
            switch (billOpenState) {
                case BillOpenState.New:           
                    billCurrState = BillCurrentState.NewData;
                    ReadOnlyFlag = false;
                    break;
                case BillOpenState.Draft:         
                    billCurrState = BillCurrentState.NewData;
                    ReadOnlyFlag = false;
                    break;
                case BillOpenState.BrowseOnly:
                    billCurrState = BillCurrentState.Ndx;
                    ReadOnlyFlag = true;
                    break;
                default:
                    billCurrState = BillCurrentState.Ndx;
                    ReadOnlyFlag = true;
                    break;
            }
            // SetReadOnly also forces read-only on its own for BrowseOnly, whatever flag it gets.
            SetReadOnly(ReadOnlyFlag);
            // When the system setting forbids changing the handler, the handler field stays
            // locked, except for the one user ID excluded above.
            if (SysCon.NotAllowEtype && UserInfo.UserID != "00000") Form.Etype.IsReadOnly = true;
        }

        private void LoadBillDetail()
        {
           // Detail rows are requested by master bill code ("MID"), so Vchcode must already hold
           // the loaded bill's code.
           IHashObject inHao = new HashObject();
            inHao["QryType"] = "VipGiftUseDly_INPUT_D";
            inHao["MID"] = Vchcode;
            inHao["OperatorID"] = UserInfo.UserID;
            Service.LoadVipGiftBillDetail(inHao, (list) =>
            {
                // No detail rows leaves the grid as it is, and the detail-code and serial readers
                // are not called.
                if (list == null || list.Count == 0) return;
                IHashObject ptypeInfo, cpmInfo;
                foreach (IHashObject data in list)
                {
                    // Product and flavour names are not stored with the rows. They come from the
                    // client base-info cache by ID and are written onto each row before binding.
                    ptypeInfo = AppUtilsClient.GetbaseInfoCach("ptype", data.GetValue<string>("ptypeid"));
                    data["pfullname"] = ptypeInfo.GetValue<string>("pfullname", string.Empty);
                    data["pusercode"] = ptypeInfo.GetValue<string>("pusercode", string.Empty);

                    cpmInfo = AppUtilsClient.GetbaseInfoCach("kwtype", data.GetValue<string>("kwtypeid"));
                    data["kwfullname"] = cpmInfo.GetValue<string>("kwfullname", string.Empty);
                    data["kwusercode"] = cpmInfo.GetValue<string>("kwusercode", string.Empty);
                }
                // The data source is set first because both readers below find grid rows by their
                // dlyorder value.
                Form.Grid.DataSource = list;
                ReadpgDetailData(Form.Grid);
                ReadSnDetailData(Form.Grid);
            });
        }

        private void FormClearNdx()
        {
            // The card ID goes back to 0 and the card text fields to empty, so a stale card cannot
            // carry into the next bill.
            Form.CardId.Value = 0;
            Form.Cardno.Text = Form.HolderName.Text = "";
            Form.Phone.Text = Form.Mtype.Text = "";
            // The date defaults to the user's login date rather than today's clock.
            Form.GetDate.Text = UserInfo.LoginDate;
            Form.VipCardType.Text = "";

            Form.Ktype.Value = Form.Atype.Value = null;
            Form.Ktype.Text = Form.Atype.Text = "";
            ptypeList.Clear();
            // Same handler rule as LoadBillData: the special user ID gets an empty handler, and
            // anyone else becomes the handler.
            if (UserInfo.UserID == "00000")
            {
                Form.Etype.Value = null;
                Form.Etype.Text = "";
            }
            else
            {
                string inputNdx = UserInfo.UserID;
                AppUtilsClient.SetXWSelectorValue(this.Form.Etype, inputNdx);
            } 
        }

        private void SetReadOnly(bool read)
        {
            // BrowseOnly always wins, so calling SetReadOnly(false) on a browse-only bill still
            // locks everything.
            if (billOpenState == BillOpenState.BrowseOnly)
                read = true;
            Form.Cardno.IsReadOnly = read;
            Form.HolderName.IsReadOnly = read;
            Form.VipCardType.IsReadOnly = read;
            Form.GetDate.IsReadOnly = read;
            Form.Phone.IsReadOnly = read;

            Form.Ktype.IsReadOnly = read;
            Form.Etype.IsReadOnly = read;
            Form.Atype.IsReadOnly = read;
            Form.Dtype.IsReadOnly = read;
            Form.Mtype.IsReadOnly = read;

            // Saving is disabled whenever the page is read-only.
            Form.BtnSave.IsEnabled = !read;

            Form.Grid.IsReadOnly = read;
            Form.Grid.IsModifyOnly = read;
            // Read-only bills show 1 default row, editable ones 500, matching MaxRowCount set in
            // IniForm.
            Form.Grid.DefaultRowCount = read ? 1 : 500;

            // Only read-only mode removes the card number handlers. Removing a delegate that was
            // never attached has no effect, so a repeated call does nothing harmful.
            if (read == true)
            {
                this.Form.Cardno.ButtonClick -= DoButtonClickCardno;
                this.Form.Cardno.KeyDown -= DoKeyDownCardno;
                this.Form.Cardno.LostFocus -= OnLostFocusCardno;
            }
        }

        private void InitSelectorModel()
        {
            // The mode is taken from Clone() rather than the registered object, then ModeName is
            // cleared so the selector uses the Mode property set here.
            GraspControls.Tc.SelectorMode kmode;
            kmode= GraspSelectorManager.FindSelector(Form.Ktype.TypeName,
                Form.Ktype.ModeName).Clone();
            Form.Ktype.ModeName = string.Empty;
            // Whole-unit, hold and active filters are removed and the valid-stock filter is added,
            // so the warehouse list offers warehouses by stock validity.
            kmode.Units.Remove(SelectorUnit.IsWhole);
            kmode.Units.Remove(SelectorUnit.APgHold);
            kmode.Units.Remove(SelectorUnit.IsActive);
            kmode.Units.Add(SelectorUnit.IsValidStock);
            Form.Ktype.Mode = kmode;
        }

        private void GetVchDefaultKtype(int vchtype, string ktypeid)
        {
            string StrKtype = ktypeid;

            // Runs only when no warehouse was given and the bill type is in the list of types that
            // get a default warehouse. Otherwise the selector keeps its value.
            if ((string.IsNullOrEmpty(ktypeid)) && (VchTypeHelper.DefKtypeVchtypes((VchType)vchtype)))
            {
                if (vchtype == 100 && vchtype == 101)
                {
                    StrKtype = BillService.GetVchDefaultComKtype();
                }
                else
                {
                    StrKtype = BillService.GetVchDefaultBillKtype();
                }
                // Whichever default the branch chose is pushed into the warehouse selector, even
                // when the service returns an empty ID.
                AppUtilsClient.SetXWSelectorValue(this.Form.Ktype, StrKtype);
            }
        }

        internal void DoKtypeChange(object sender, EventArgs e)
        {
            // The chosen warehouse ID is copied onto the shared product selector mode, so later
            // product searches use that warehouse.
            string ktypeId = FormatData.ObjToString(Form.Ktype.Value);
            ptypeMode.KtypeId = ktypeId;
        }

        #region 保存
        /// <summary>
        /// btnFlag(0-不操作，1-保存，2-保存并打印)
        /// </summary>
        /// <param name="btnFlag"></param>
        /// <param name="isDone"></param>
        public void SaveData(int btnFlag, bool isDone = false)
        {
            // The flag is stored first, so a failed check in CheckbillData can set it back to 0.
            CurBtnFlag = btnFlag;

            // Validation runs before any GUID is made or any server write happens.
            CheckbillData();

            // Both GUIDs are new on every save, so a retried save never reuses the previous
            // attempt's keys.
            sDealGuid = Guid.NewGuid().ToString();
            sFGUID_VGU = Guid.NewGuid().ToString();

            SaveBillData(sDealGuid, sFGUID_VGU);
            // The focus change is queued on the dispatcher, so it runs after the current event has
            // finished, and the cursor returns to the card number ready for the next bill.
            this.Form.Dispatcher.BeginInvoke(() => { this.Form.Cardno.Focus(); });
        }

        //保存操作
        private void SaveBillData(string sDealGuid, string sFGUID_VGU)
        {        
            //1.1 保存 VipGiftUse
            HashObject inputCardNdx = new HashObject();
            // Header of the gift-use record: DealMode "A", DealType 0 and vchcode 0 are fixed. The
            // date goes out as yyyy-MM-dd, or empty when the text is null.
            inputCardNdx["OperatorID"] = UserInfo.UserID;
            inputCardNdx["DealMode"] = "A";
            inputCardNdx["FGUID"] = sFGUID_VGU;
            inputCardNdx["VipCardID"] = Form.CardId.Value;
            inputCardNdx["InputNo"] = UserInfo.UserID;
            // Convert.ToDateTime throws a FormatException if the date text is non-empty but not a
            // date.
            inputCardNdx["DealDate"] = Form.GetDate.Text == null ? string.Empty : Convert.ToDateTime(Form.GetDate.Text).ToString("yyyy-MM-dd");
            inputCardNdx["DealWhat"] = "礼品领取单";
            inputCardNdx["DealType"] = 0;
            inputCardNdx["vchcode"] = 0;
            inputCardNdx["comment"] = Form.Mtype.Text;
            inputCardNdx["etypeid"] = Form.Etype.Value == null ? string.Empty : Form.Etype.Value.ToString();

            // A non-zero "result" from the server is reported with the server's "@retmsg" text.
            IHashObject inRetObj = Service.SaveVipGiftUse(inputCardNdx);
            UIUtils.CheckError(inRetObj.GetValue<int>("result", 0) != 0, inRetObj.GetValue<string>("@retmsg", string.Empty));

            // This assigns the parameter, which hides the field of the same name. The calls below
            // in this method pass the server's returned ID, while the field still holds the GUID
            // made in SaveData.
            sFGUID_VGU = inRetObj.GetValue<string>("@retid", string.Empty);
            //保存表格数据到 临时表
            IList datalist = Form.Grid.SaveData();
            // With no grid rows the method returns after the gift-use header has been written, and
            // no detail or bill is posted.
            if (datalist == null || datalist.Count <= 0) return;

            //调用存储过程保存销售礼品领用情况
            string message = Service.SaveTmpVipGiftUseDly(sDealGuid, sFGUID_VGU, datalist);
            UIUtils.CheckError(!CustomString.Empty(message), message);

            //调用存储过程保存Vip_GiftuseDly主表
            message = SaveBillDly(sDealGuid, sFGUID_VGU, "0", "check_data");
            UIUtils.CheckError(!CustomString.Empty(message), message);

            // The accounting bill is then posted as draft 3.
            SaveDraftData(3);
        }

        public string SaveBillDly(string sDealGuid, string sFGUID_VGU, string sVchcode, string sDealMode)
        {
            // DealOperID and DealGUID identify the operator and the batch written by
            // SaveTmpVipGiftUseDly. The date uses the same yyyy-MM-dd rule as the header.
            var _bill = new HashObject();
            _bill["DealOperID"] = UserInfo.UserID;
            _bill["DealGUID"] = sDealGuid;
            _bill["DealMode"] = sDealMode;
            _bill["FGUID_VGU"] = sFGUID_VGU;
            _bill["DealDate"] = Form.GetDate.Text == null ? "" : Convert.ToDateTime(Form.GetDate.Text).ToString("yyyy-MM-dd");
            _bill["VipCardID"] = Form.CardId.Value;
            _bill["Vchcode"] = sVchcode;

            // The server returns a message string. Callers treat an empty string as success and
            // anything else as an error to show.
            var result = Service.SaveVipGiftUseDly(_bill);
           
            return result;
        }

        private bool SaveDraftData(int draft)
        {
            bool result = false;
            HashObject newData = new HashObject();
            // One hash carries the whole bill. isModi is true only for ModifyOnly, and the next
            // two calls add the header fields and the "details" list.
            newData["PRODUCTTRADE"] = 0;
            newData["Draft"] = draft;
            newData["vchCode"] = Vchcode;
            newData["vchType"] = (int)vchType;
            newData["isModi"] = (billOpenState == BillOpenState.ModifyOnly);
            this.SaveToDlyNdx(newData);  //明细MASTER     
            this.SaveToDly(newData);     //明细
            // Account details are sent as null.
            newData["accountdetails"] = null;

            Service.SaveBillData(newData, (newData2) =>
            {
                // Keys of the reply are turned to lower case, so the lookups below can use
                // lower-case names whatever case the server used.
                IHashObject newData3 = new CarpaServer.Common.ObjectHashMapper().FromHashToLower(newData2 as IHashObject);
                int newVchcode = newData3.GetValue<int>("vchcode");
                (this as PageAction).PageParams["NDX_Vchcode"] = newVchcode;
                // A negative "ndxreturn" means the header was not written, and CheckErrorFlag
                // deletes the gift-use records before reporting.
                this.CheckErrorFlag((newData3.GetValue<int>("ndxreturn") < 0), "保存失败，单据可能已经被过账或删除！");
                int dlyReturn = newData3.GetValue<int>("dlyreturn");
                // A dlyreturn of -2 gets the message naming the product from "detailptype", looked
                // up in the cache. -1 skips that check and gets the general retry message from the
                // next call.
                if (dlyReturn < 0)
                {
                    this.CheckErrorFlag(dlyReturn == -2, string.Format("保存失败，商品{0}的明细码规则发生变化了。",
                             AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", newData3.GetValue<string>("detailptype").ToString(), "pfullname")));
                    this.CheckErrorFlag(true, "保存失败，请稍后重试。");
                }
                // The account-detail result is checked the same way, with the general retry
                // message.
                this.CheckErrorFlag((newData3.GetValue<int>("dlyaccreturn") < 0), "保存失败，请稍后重试。");
                // The card ID, bill type and new code are added to the reply before
                // VipGiftBillClient runs its after-save check on it.
                newData3["save_cardid"] = this.Form.CardId.Value;
                newData3["save_vchtype"] = (int)this.vchType;
                newData3["save_newvchcode"] = newVchcode;
                VipGiftBillClient vipBillClient = new VipGiftBillClient(this);
                vipBillClient.CheckSaveAfterBill(newData3);
                result = true;
            });
            // result becomes true only inside the callback, so it is true here only if the
            // callback ran before Service.SaveBillData returned.
            return result;
        }
        //===存盘=会员礼品领用单
        private void SaveToDly(IHashObject billData)
        {
            // One output row per grid row that has a product. Blank or partly filled rows without
            // ptypeid are skipped.
            IList list = new List<IHashObject>();
            int k = 0;
            IList datalist = this.Form.Grid.SaveData();
            IHashObject row;
            foreach (IHashObject  dr in datalist)
            {
                if (!string.IsNullOrEmpty(dr.GetValue<string>("ptypeid")))
                {
                    k = 0;
                    // pstatus is 1 for bill types in the largess list and 0 otherwise.
                    if (VchTypeHelper.LargessVchtypes(vchType)) k = 1;
                    row = new HashObject();
                    // colrowno is the grid's zero-based "__rowIndex" plus 1, so the first grid row
                    // becomes 1.
                    row["colrowno"] = dr.GetValue<int>("__rowIndex", 0) + 1;
                    row["atypeid"] = "0000100001";
                    row["btypeid"] = "";
                    row["etypeid"] = Form.Etype.Value == null ? string.Empty : Form.Etype.Value.ToString(); ;
                    // Needs Ktype to have a value. CheckbillData checks the warehouse text before
                    // this point.
                    row["ktypeid"] = Form.Ktype.Value.ToString();

                    row["sltypeid"] = dr.GetValue<string>("sltypeid", "");

                    row["ktypeid2"] = "";
                    row["ptypeid"] = dr["ptypeid"];
                    row["kwtypeid"] = dr.GetValue<string>("kwtypeid", string.Empty);
                    row["prodate"] = FormatData.StringToDate(dr.GetValue<string>("prodate", string.Empty), "");
                    row["usefulenddate"] = dr.GetValue<string>("usefulenddate", string.Empty);
                    // qty is sent in the base unit through CalcBaseQty, and assqty keeps the
                    // number the user entered in the row's own unit.
                    row["qty"] = CalcRunner.CalcBaseQty(dr.GetValue <decimal>("qty",0), dr.GetValue<decimal>("urate", 0));
                    row["sideqty"] = string.IsNullOrEmpty(dr.GetValue<string>("sideqty")) ? 0 : dr.GetValue<decimal>("sideqty", 0);
                    row["assqty"] = dr.GetValue<decimal>("qty", 0);
                    // The cost total uses the base-unit qty already stored in this row. For
                    // example, a base qty of 36 at cost price 2 gives 72.
                    row["costtotal"] = FormatData.FormatTotal(dr.GetValue<decimal>("costprice", 0) * row.GetValue<decimal>("qty", 0));
                    row["costprice"] = dr.GetValue<decimal>("costprice", 0);
                    row["blockno"] = dr.GetValue<string>("blockno", string.Empty);
                    row["goodsno"] = dr.GetValue<string>("goodsno", string.Empty);

                    // price is sent in the base unit and assprice keeps the entered unit price,
                    // the same split as qty and assqty.
                    row["price"] = CalcRunner.CalcBasePrice(dr.GetValue<decimal>("price", 0), dr.GetValue<decimal>("urate", 0));
                    row["assprice"] = dr.GetValue<decimal>("price", 0);
                    // Total is the entered unit price times the entered unit qty, so it does not
                    // depend on how the price is converted to the base unit.
                    row["total"] = FormatData.FormatTotal(dr.GetValue<decimal>("price", 0) * dr.GetValue<decimal>("qty", 0));

                    // With discount fixed at 1 and tax at 0, the discounted and tax-inclusive
                    // values copy the plain ones. For example, price 5 and qty 3 give total 15, so
                    // discounttotal and tax_total are also 15 and taxtotal is 0.
                    row["discount"] = 1;
                    row["discountprice"] = CalcRunner.CalcBasePrice(dr.GetValue<decimal>("price", 0), dr.GetValue<decimal>("urate", 0));
                    row["assdiscountprice"] = row["price"];
                    row["discounttotal"] = row["total"];
                    row["tax"] = 0;
                    row["taxprice"] = CalcRunner.CalcBasePrice(dr.GetValue<decimal>("price", 0), dr.GetValue<decimal>("urate", 0));
                    row["asstaxprice"] = row["price"];
                    row["taxtotal"] = 0;
                    row["tax_total"] = row["total"];
                    row["comment"] = dr.GetValue<string>("vchmemo", string.Empty);

                    // The row date is the login date, not the bill date the user entered.
                    row["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(UserInfo.LoginDate));

                    row["usedtype"] = 1;
                    row["period"] = 0;
                    row["unitrate"] = dr.GetValue<decimal>("urate", 0);

                    row["vchtype"] = (int)vchType;

                    row["costmode"] = AppUtilsClient.GetCostModel(dr.GetValue<string>("ptypeid", string.Empty)); 
                    row["unit"] = dr.GetValue<int>("unit", 0);
                    row["ordercode"] = 0;
                    row["orderdlycode"] = 0;
                    row["goodsbatchid"] = dr.GetValue<string>("goodsbatchid", string.Empty);
                    row["invocetotal"] = 0;

                    row["projectid"] = "";
                    row["retailprice"] = dr.GetValue<decimal>("retailprice", 0);
                    row["handinputzero"] = dr.GetValue<decimal>("zerocostprice", 0);

                    row["pstatus"] = k;
                    row["pgmancode"] = dr.GetValue<int>("pgmancode");

                    row["pgholqty"] = 0;
                    row["pgholinqty"] = 0;

                    row["feetotal"] = 0;
                    row["stufftotal"] = 0;
                    row["mentotal"] = 0;
                    row["produretotal"] = 0;
                    row["inprice"] = 0;
                    row["intotal"] = 0;
                    row["snmancode"] = dr.GetValue<int>("snmancode");
                    row["kwmancode"] = dr.GetValue<int>("kwmancode");

                    // The detail-tracking mode picks what goes with each row: serial lists in mode
                    // 3, whole-piece detail fields in mode 2. Flavour data travels in kwtypeid,
                    // which every row gets.
                    if (SysData.TraDevVersion == 3)
                    {
                        row["sndetails"] = dr.GetValue<IList>("sndetails");
                    }

                    // Only a modified bill sends its existing code on each row.
                    if (billOpenState == BillOpenState.ModifyOnly)
                    {
                        row["vchcode"] = Vchcode;
                    }

                    if (SysData.TraDevVersion == 2)
                    {
                        row["pgdetail"] = FormatData.GetHashObject<string>(dr, "pgdetail", string.Empty);
                        // Whole-piece quantities are run through FormatQty before sending.
                        row["pgholinqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(dr, "pgholinqty", 0));
                        row["pgholqty"] = FormatData.FormatQty(FormatData.GetHashObject<decimal>(dr, "pgholqty", 0));
                        row["pgmancode"] = FormatData.GetHashObject<int>(dr, "pgmancode", 0);
                        if (dr.ContainsKey("pgdetaildata"))
                            row["pgdetaildata"] = dr["pgdetaildata"]; //明细码时 1 明细数组    
                        if (dr.ContainsKey("pgdetailstr"))
                            row["pgdetailstr"] = dr["pgdetailstr"];//明细码时 2 更新数据库用字符串
                    }

                    // dlyorder links each row to its detail-code and serial records when the bill
                    // is read back.
                    row["dlyorder"] = dr.GetValue<decimal>("dlyorder", 0);
                    row["olddata"] = null;
                    list.Add(row);
                }
            }
            // The whole list goes under "details", replacing anything that was there before.
            billData["details"] = list;
        }

        private void SaveToDlyNdx(IHashObject billData)
        {
            string inputID = InputID;
            // ModifyOnly calls the modify procedure and sends vchcode and modino. Every other
            // state calls the insert procedure.
            billData["ProcName"] = billOpenState == BillOpenState.ModifyOnly ? "P_HH_ModiDlyNdx" : "Z_Insertdlyndx";
            billData["None_Audit_Flow"] = 1; 
            billData["nlsRetail"] = 0;        //客户端默认会员零售标准价填0
            // FGuid is a new GUID for new bills and the loaded "uniqueid" for existing ones.
            billData["guid"] = FGuid;
            if (billOpenState == BillOpenState.ModifyOnly)
            {
                billData["vchcode"] = Vchcode;
                billData["modino"] = UserInfo.UserID;
            }

            // Unlike the gift-use header, this conversion has no null guard, so the date text must
            // hold a valid date.
            billData["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(Form.GetDate.Text));
            billData["number"] = Form.TaskNumber.Value.ToString();

            billData["vchtype"] = (int)vchType;
            billData["summary"] = GetSummery();
            billData["comment"] = Form.Mtype.Text;

            billData["btypeid"] = "";
            billData["etypeid"] = Form.Etype.Value == null ? string.Empty : Form.Etype.Value.ToString();
            billData["ktypeid"] = Form.Ktype.Value.ToString();
            billData["ktypeid2"] = string.Empty;
            // Atype, TaskNumber and Dtype values are read with ToString() directly, so each must
            // be non-null at save time. CheckbillData checks the account text first.
            billData["atypeid"] = Form.Atype.Value.ToString();

            billData["ifcheck"] = string.Empty;
            billData["checke"] = string.Empty;
            billData["period"] = 0;
            billData["accounte"] = string.Empty;

            billData["inputno"] = inputID;
            billData["postno"] = UserInfo.UserID;

            billData["draft"] = 3;

            billData["redword"] = "F";
            billData["attach"] = 0;
            billData["billtype"] = 0;
            billData["gatheringdate"] = "";

            // The department value goes out as "projectid" while "dtypeid" is sent empty.
            billData["projectid"] = Form.Dtype.Value.ToString();
            billData["dtypeid"] = "";
            billData["vipcardid"] = Form.CardId.Value;
            
            billData["vipdiscount"] = 0;
            billData["defdiscount"] = 0;
            // The header total is sent as 0.
            billData["total"] = 0;

            billData["invocetag"] = 0;
            billData["isfull"] = 0;
            billData["fromordercode"] = 0;
            billData["feebtypeid"] = "";
            billData["savecardid"] = 0;
            billData["vchtypestate"] = -1;
        }
        #endregion

        #region 清除，检查,换单位，取会员会卡信息等
        /// <summary>
        /// 清除所有单据码
        /// </summary>
        public void ClearFormData()
        {
            // Resets the visible header and the grid. Unlike FormClearNdx it does not touch the
            // account selector or ptypeList, and it sets the card ID to an empty string rather
            // than 0.
            Form.GetDate.Text = UserInfo.LoginDate;
            Form.Cardno.Text = string.Empty;
            Form.HolderName.Text = string.Empty;
            Form.VipCardType.Text = string.Empty;
            Form.Phone.Text = string.Empty;
            Form.Etype.Text = string.Empty;
            Form.Ktype.Text = string.Empty;
            Form.Dtype.Text = string.Empty; ;
            Form.Mtype.Text = string.Empty;
            Form.CardId.Value = string.Empty;
            Form.IsPrintPost.Value = 0;
            Form.Grid.Clear();
        }

        private void CheckbillData() 
        {
            // A local proxy is used for the two handler checks below.
            GoodsMultiCodeSetServiceProxy goodsService = new GoodsMultiCodeSetServiceProxy();
            // An empty handler (user "00000" before one is chosen) is allowed through; only a
            // chosen handler is checked.
            if (Form.Etype.Value != null && goodsService.Ischeckdel("E", Form.Etype.Value.ToString()))
            {
                Form.Etype.Focus(true);
                CurBtnFlag = 0;
                UIUtils.CheckError(true, "【" + Form.Etype.Text + "】已经被删除，不能存盘！");
            }

            // A handler that has become a class is rejected as well.
            if (Form.Etype.Value != null && goodsService.Ischeckcalss("E", Form.Etype.Value.ToString()))
            {
                Form.Etype.Focus(true);
                CurBtnFlag = 0;
                UIUtils.CheckError(true, "经手人所用职员已经被分类，不能存盘！");
            }
            // Rejects dates two or more calendar years after the last date from the server. With
            // last year Y, a bill in Y+1 passes and one in Y+2 fails. Only whole years are
            // compared, so months play no part, and an earlier date never fails this test.
            string lastDate = Service.GetLastDate();
            if (!CustomString.Empty(lastDate))
            {
                DateTime orderDateTime = Convert.ToDateTime(Form.GetDate.Text);
                if (orderDateTime.Year - Convert.ToDateTime(lastDate).Year >= 2)
                {
                    CurBtnFlag = 0;
                    UIUtils.CheckError(true, "您的录单日期有严重错误，不能保存！");
                }
            }

            // Without the permission for this limit number, a bill dated before the last date is
            // rejected. The focus move is queued so it happens after the error is shown.
            if (!CarpaClient.Common.LimitUtils.Limit(406, OperatorLimit.Browse, 0) &&
                (!string.IsNullOrEmpty(lastDate)) &&
                (!string.IsNullOrEmpty(Form.GetDate.Text)) &&
                (Convert.ToDateTime(Form.GetDate.Text) < Convert.ToDateTime(lastDate)))
            {
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.GetDate.Focus(true);
                });
                
                CurBtnFlag = 0;
                UIUtils.CheckError(true, "您没有补单权限，请修改录单日期。");
            }

            // Card number, account and warehouse must all have text. Each empty one gets focus and
            // the message built from the field's label.
            if (string.IsNullOrEmpty(Form.Cardno.Text))
            {
                Form.Cardno.Focus(true);
                CurBtnFlag = 0;
                UIUtils.CheckError(true, Form.Cardno.Label + "不能为空！");
            }
            if (string.IsNullOrEmpty(Form.Atype.Text))
            {
                Form.Atype.Focus(true);
                CurBtnFlag = 0;
                UIUtils.CheckError(true, Form.Atype.Label + "不能为空！");
            }
            if (string.IsNullOrEmpty(Form.Ktype.Text))
            {
                Form.Ktype.Focus(true);
                CurBtnFlag = 0;
                UIUtils.CheckError(true, Form.Ktype.Label + "不能为空！");
            }

            // The card is looked up again at save time, so a card deleted, stopped or expired
            // after it was picked is still caught.
            IHashObject VipCardInfo = Service.GetVipCardInfo(Form.CardId.Value.ToString());
            if (VipCardInfo == null)
            {
                Form.Cardno.Focus(true);
                CurBtnFlag = 0;
                UIUtils.CheckError(true, "操作失败，该卡可能已经被删除！");
            }
            if (VipCardInfo != null)
            {
                // cardstate 1 or 2 is refused, and so is validdateflag 1.
                if (VipCardInfo.GetValue<int>("cardstate") == 1 || VipCardInfo.GetValue<int>("cardstate") == 2)
                {
                    Form.Cardno.Focus(true);
                    CurBtnFlag = 0;
                    UIUtils.CheckError(true, "操作失败，该卡已经停用或挂失");
                }
                if (VipCardInfo.GetValue<int>("validdateflag") == 1)
                {
                    Form.Cardno.Focus(true);
                    CurBtnFlag = 0;
                    UIUtils.CheckError(true, "操作失败，该卡不在有效期内！");
                }
			}

            // A grid with no rows is refused before the per-row checks.
            if (this.Form.Grid.SaveData() == null || this.Form.Grid.SaveData().Count <= 0)
            {
                CurBtnFlag = 0;
                UIUtils.CheckError(true, "表格无有效数据！"); return;
            }

            IList goodsList = this.Form.Grid.SaveData();
            decimal d1;
            foreach (IHashObject dr in goodsList)
            {
                if (!string.IsNullOrEmpty(dr.GetValue<string>("ptypeid")))
                {
                    // An empty qty counts as 0, so it fails the not-zero-or-negative rule the same
                    // as a typed 0.
                    d1 = string.IsNullOrEmpty(dr.GetValue<string>("qty", string.Empty))? 0: dr.GetValue<decimal>("qty", 0);

                    if (d1 <= 0)
                    {
                        this.Form.Grid.Focus();
                        this.Form.Grid.SelectedRowIndex = dr.GetValue<int>("__rowIndex", 0);
                        CurBtnFlag = 0;
                        UIUtils.CheckError(true, "数量不能为零或负数！");
                    }
                    // In mode 4, a row whose product needs a flavour (kwmancode "1") must have a
                    // flavour ID.
                    if (SysData.TraDevVersion == 4 && dr.GetValue<string>("kwmancode", string.Empty) == "1" && CustomString.Empty(dr.GetValue<string>("kwtypeid", string.Empty)))
                    {//口味码
                        this.Form.Grid.Focus();
                        this.Form.Grid.SelectedRowIndex = dr.GetValue<int>("__rowIndex", 0);
                        CurBtnFlag = 0;
                        string Duc2 = string.Format("第{0}行商品口味{1}录入错误！",dr.GetValue<int>("__rowIndex",0)+1, dr.GetValue<string>("kwfullname",string.Empty));
                        UIUtils.CheckError(true, Duc2);
                    }
                    // In mode 1 the side quantity may be empty but not negative.
                    if (SysData.TraDevVersion == 1 && !string.IsNullOrEmpty(dr.GetValue<string>("sideqty")) && dr.GetValue<decimal>("sideqty", 0) < 0)
                    {
                        this.Form.Grid.Focus();                     
                        this.Form.Grid.SelectedRowIndex = dr.GetValue<int>("__rowIndex",0);
                        CurBtnFlag = 0;
                        string Duc2 = string.Format("第{0}行副单位数量录入错误！",dr.GetValue<int>("__rowIndex",0)+1);
                        UIUtils.CheckError(true, Duc2);
                    }
                    if (SysCon.UseStockLocation)
                    {
                        // One server call per row asks whether the header warehouse uses stock
                        // locations.
                        BusinessCommServiceProxy proxy = new BusinessCommServiceProxy();
                        var ktypeId = Form.Ktype.Value.ToString();
                        var row = dr.GetValue<int>("__rowIndex", 0);
                        // row becomes one-based for the messages and is turned back into an index
                        // when the grid selects it.
                        row++;
                        bool isAutoSl = proxy.IsKtypeUseSL(ktypeId) == 1; //1表示该仓库支持货位
                        string sltypeId = dr.GetValue<string>("sltypeid", string.Empty);
                        // A location-managed warehouse needs a location on each row, and that
                        // location's warehouse must be the header warehouse. A warehouse without
                        // locations must have none.
                        if (isAutoSl)
                        {
                            if (String.IsNullOrEmpty(sltypeId))
                            {
                                this.Form.Grid.Focus();
                                this.Form.Grid.SetSelectedRowIndex(row - 1, false);
                                DataGridColumn column = this.Form.Grid.FindColumn("slusercode");
                                
                                // Focus goes to the location code column when it is visible,
                                // otherwise to the location name column if that one is visible.
                                if (column != null && column.IsVisible)
                                {
                                    this.Form.Grid.Dispatcher.BeginInvoke(() =>
                                    {
                                        this.Form.Grid.FocusSelectedRowColumn("slusercode");
                                    });
                                }
                                else
                                {
                                    DataGridColumn column1 = this.Form.Grid.FindColumn("slfullname");
                                    if (column1 != null && column1.IsVisible)
                                    {
                                        this.Form.Grid.Dispatcher.BeginInvoke(() =>
                                        {
                                            this.Form.Grid.FocusSelectedRowColumn("slfullname");
                                        });
                                    }
                                }
                                UIUtils.CheckError(true, string.Format("第{0}行数据必须录入货位！", row));
                            }
                            else
                            {
                                // The row's location is mapped back to its warehouse on the server
                                // and compared with the header warehouse.
                                var ktypeNdx = proxy.GetSlsKtypeid(sltypeId);
                                if (ktypeId != ktypeNdx)
                                {
                                    this.Form.Grid.Focus();
                                    this.Form.Grid.SetSelectedRowIndex(row - 1, false);
                                    DataGridColumn column = this.Form.Grid.FindColumn("slusercode");
                                    if (column != null && column.IsVisible)
                                    {
                                        this.Form.Grid.Dispatcher.BeginInvoke(() =>
                                        {
                                            this.Form.Grid.FocusSelectedRowColumn("slusercode");
                                        });
                                    }
                                    else
                                    {
                                        DataGridColumn column1 = this.Form.Grid.FindColumn("slfullname");
                                        if (column1 != null && column1.IsVisible)
                                        {
                                            this.Form.Grid.Dispatcher.BeginInvoke(() =>
                                            {
                                                this.Form.Grid.FocusSelectedRowColumn("slfullname");
                                            });
                                        }
                                    }
                                    UIUtils.CheckError(true, string.Format("第{0}行数据货位与仓库不对应！", row));
                                }

                            }
                        }
                        else
                        {
                            //不支持货位 而录入了货位则提示
                            if (!String.IsNullOrEmpty(sltypeId))
                            {
                                this.Form.Grid.Focus();
                                this.Form.Grid.SetSelectedRowIndex(row - 1, false);
                                DataGridColumn column = this.Form.Grid.FindColumn("slusercode");
                                if (column != null && column.IsVisible)
                                {
                                    this.Form.Grid.Dispatcher.BeginInvoke(() =>
                                    {
                                        this.Form.Grid.FocusSelectedRowColumn("slusercode");
                                    });
                                }
                                else
                                {
                                    DataGridColumn column1 = this.Form.Grid.FindColumn("slfullname");
                                    if (column1 != null && column1.IsVisible)
                                    {
                                        this.Form.Grid.Dispatcher.BeginInvoke(() =>
                                        {
                                            this.Form.Grid.FocusSelectedRowColumn("slfullname");
                                        });
                                    }
                                }
                                UIUtils.CheckError(true, string.Format("第{0}行数据不支持货位！", row));
                            }

                        }
                    }
                }
            }

         }

        public string GetSummery()
        {
            // The bill summary is the card number followed by a fixed text.
            return Form.Cardno.Text + "会员卡，会员礼品领取。";
        }

        private void CheckErrorFlag(bool condition, string message)
        {
            // On failure the pending action is cancelled, and both gift-use records under the
            // sFGUID_VGU field are deleted before the error is reported. When the condition is
            // false, only the report call runs.
            if (condition) {
                this.CurBtnFlag = 0;
                this.Service.DeleteData("VipGiftUseDly", sFGUID_VGU); //删掉之前已更新的信息
                this.Service.DeleteData("VipGiftUse", sFGUID_VGU); //删掉之前已更新的信息
            }
            UIUtils.CheckError(condition, message);
        }
        #endregion       

        #region TC默认值及服务器点选处理
        internal void DoEtypeSelected(GraspControls.GraspXWSelectorEdit edit, Carpa.Collections.IHashObjectList list, bool isSelected)
        {
            // An empty pick leaves the handler and department unchanged.
            if (list.Count == 0)
            {
                return;
            }
         
            string etypeid = list[0].GetValue<string>("etypeid", string.Empty);
            AppUtilsClient.SetXWSelectorValue(Form.Etype, etypeid);
            // The department comes from the current user's authorised department for the chosen
            // handler. An empty reply clears the department.
            string AdaptionDeptID = BillService.GetAuthorisedDtypeID(UserInfo.UserID, etypeid);
            if(CustomString.Empty(AdaptionDeptID))
            {
                Form.Dtype.Value="";
            }
            else
            {
                AppUtilsClient.SetXWSelectorValue(Form.Dtype, AdaptionDeptID);
            }
        }

        public void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The sender must be the selector column, whose owning grid gets the rows. The picked
            // rows come from the selector form's action.
            GraspXWSelectorColumn gColumn = sender as GraspXWSelectorColumn;
            DataGrid grid = gColumn.OwningGrid;
            IHashObjectList list = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            //当前行仓库货位是否可录入
            if(SysCon.UseStockLocation&&Form.Ktype.IsVisible)
            {
                // The location name column stays a tab stop when no warehouse is chosen, and
                // otherwise only when the warehouse uses locations.
                bool isUseSl = true;
                var ktypeid = Form.Ktype.Value == null ? "" : Form.Ktype.Value.ToString();
                if(!string.IsNullOrEmpty(ktypeid))
                {
                    isUseSl = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "usesl").ToString() == "1";
                }
               
                DataGridColumn staffsltypefullname = grid.FindColumn("slfullname");
                if (staffsltypefullname != null && staffsltypefullname.IsVisible)
                {
                    staffsltypefullname.IsTabStop = isUseSl;
                }
            }
            // The stock check chain always starts from the first picked item.
            AfterPtypeSelectorToRowData(grid, list);
        }

        public void AfterPtypeSelectorToRowData(DataGrid grid, IList list)
        {
            // Index 0 with an empty accepted list. CheckOneStockWarn then moves through the picks
            // one at a time.
            CheckOneStockWarn(list, 0, new List<IHashObject>(), grid);
        }

        private void TcSearch(GraspControls.GraspXWSelectorEdit edit, IHashObject data)
        {
            // A single item entered with Enter is wrapped in a list so it takes the same stock
            // check chain as a dialog pick.
            IList arrayList = new List<IHashObject>();
            arrayList.Add(data);
            DataGrid grid = edit.Grid;
            CheckOneStockWarn(arrayList, 0, new List<IHashObject>(), grid);
        }
        private void RegisterModeEvent()
        {
            // Each block hooks only a column that exists. Both product columns also get TcSearch
            // for Enter, and that assignment replaces any earlier Enter handler.
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pusercode"))
            {
                GraspXWSelectorColumn column = (Form.Grid.Columns["pusercode"] as GraspXWSelectorColumn);
                (column.Selector as GraspSelector).AfterEnterPress = TcSearch;
                (column.Selector as GraspSelector).selectorCollForTc += (bool isEnterPrice) =>
                {
                    UpdateTcMode(column, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "pfullname"))
            {
                GraspXWSelectorColumn column = (Form.Grid.Columns["pfullname"] as GraspXWSelectorColumn);
                (column.Selector as GraspSelector).AfterEnterPress = TcSearch;
                (column.Selector as GraspSelector).selectorCollForTc += (bool isEnterPrice) =>
                {
                    UpdateTcMode(column, isEnterPrice);
                };
            }

            //口味
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "kwusercode"))
            {
                GraspXWSelectorColumn column = (Form.Grid.Columns["kwusercode"] as GraspXWSelectorColumn);
                (column.Selector as GraspSelector).selectorCollForTc += (bool isEnterPrice) =>
                {
                    UpdateTcMode(column, isEnterPrice);
                };
            }
            if (ClientBillUtils.GridColumnIsExist(Form.Grid, "kwfullname"))
            {
                GraspXWSelectorColumn column = (Form.Grid.Columns["kwfullname"] as GraspXWSelectorColumn);
                (column.Selector as GraspSelector).selectorCollForTc += (bool isEnterPrice) =>
                {
                    UpdateTcMode(column, isEnterPrice);
                };
            }
            // The location columns get selector parameter updates only when stock locations are
            // enabled.
            if (SysCon.UseStockLocation)
            {
                if (ClientBillUtils.GridColumnIsExist(Form.Grid, "slusercode"))
                {
                    GraspXWSelectorColumn column = (Form.Grid.Columns["slusercode"] as GraspXWSelectorColumn);
                    (column.Selector as GraspSelector).selectorCollForTc += (bool isEnterPrice) =>
                    {
                        UpdateTcMode(column, isEnterPrice);
                    };
                }
                if (ClientBillUtils.GridColumnIsExist(Form.Grid, "slfullname"))
                {
                    GraspXWSelectorColumn column = (Form.Grid.Columns["slfullname"] as GraspXWSelectorColumn);
                    (column.Selector as GraspSelector).selectorCollForTc += (bool isEnterPrice) =>
                    {
                        UpdateTcMode(column, isEnterPrice);
                    };
                }
            }
            
        }
        #endregion

        #region 货位处理
        public Column SltypeXWBaseInfoColumn(string displayFields = "", string disableFields = "slusercode,slfullname", bool isReadOnly = true)
        {
            // A hidden base-info column holding "sltypeid", tied to the location code and name
            // columns listed as disabled fields.
            return new XWBaseInfoColumn()
            {
                TypeName = "sltype",
                DataField = "sltypeid",
                DisplayFields = displayFields,
                DisableFields = disableFields,
                IsReadOnly = isReadOnly,
                OnlyExpandVisible = true
            };
        }


        public Column SelectSLtypeColumnName(string caption = "货位全名", string dataField = "slfullname")
        {
            GraspXWSelectorColumn column;
            // Selector column for the location name. Changing it, picking from it or pressing
            // Enter moves focus, and clearing it blanks the row's location fields.
            column = new GraspXWSelectorColumn
            {
                TypeName = "sltype",
                ColumnName = "slfullname",
                ModeName = "",
                Caption = caption,
                DataField = dataField,
                Width = 120
            };
            column.Change += OnSltypeColumnChange;
            column.SelectorSelected += DoSltypeSelected;
            (column.Selector as GraspSelector).AfterEnterPress += OnSltypeEnterPress;
            return column;
        }

        public Column SelectSLtypeColumnUserCode(string caption="货位编号", string dataField="slusercode",bool defVisible=false)
        {
            GraspXWSelectorColumn column;
            // Selector column for the location code. It is not a tab stop and stays hidden unless
            // defVisible is set, while remaining visible in the designer and saved to the initial
            // config.
            column = new GraspXWSelectorColumn
            {
                TypeName = "sltype",
                ColumnName = "slusercode",
                ModeName="",
                Caption = caption,
                DataField = dataField,
                Width = 120,
                IsTabStop = false
            };
            if (!defVisible)
            {
                column.IsVisible = false;
                column.DesignVisible = true;
                column.SaveInitConfig = true;
            }
            column.Change += OnSltypeColumnChange;
            column.SelectorSelected += DoSltypeSelected;
            (column.Selector as GraspSelector).AfterEnterPress += OnSltypeEnterPress;
            return column;            
        }

        internal void DoSltypeSelected(object sender, SelectorSelectedEventArgs e)
        {
            // After a location is picked, focus moves on through SetGridRowFocus.
            SetGridRowFocus(Form.Grid);
        }

        internal void OnSltypeEnterPress(GraspControls.GraspXWSelectorEdit edit, IHashObject data)
        {
           SetGridRowFocus(Form.Grid);
        }

        internal void OnSltypeColumnChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = e.Column.OwningGrid;
            // Only an emptied cell matters. Clearing either the code or the name blanks the whole
            // set of name, code and ID, so no row keeps a location ID with no display text.
            if (string.IsNullOrEmpty(Convert.ToString(e.Value)))
            {
                IHashObject rowData = grid.SelectedRowData;
                if (e.Column.DataField == "slusercode" || e.Column.DataField == "slfullname")
                {
                    rowData["slfullname"] = string.Empty;
                    rowData["slusercode"] = string.Empty;
                    rowData["sltypeid"] = string.Empty;
                }
                if (e.Column.DataField == "slusercode2" || e.Column.DataField == "slfullname2")
                {
                    rowData["slfullname2"] = string.Empty;
                    rowData["slusercode2"] = string.Empty;
                    rowData["sltypeid2"] = string.Empty;
                }
                // The "sl2" column pair clears "sltypeid2", the same ID as the "slusercode2" pair.
                if (e.Column.DataField == "sl2usercode" || e.Column.DataField == "sl2fullname")
                {
                    rowData["sl2fullname"] = string.Empty;
                    rowData["sl2usercode"] = string.Empty;
                    rowData["sltypeid2"] = string.Empty;
                }
                // The row is written back to refresh the grid.
                grid.ModifySelectedRowData(rowData);
            }
        }
        /// <summary>
        /// 仓库变更的时候清空表格中与仓库不对应的货位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void TCSelected(object sender, EventArgs e)
        {
            // Runs when a warehouse is picked, and clears locations that do not fit it.
            SetSlTypeToEmpty(sender as GraspXWSelectorEdit);
        }
        //仓库回车-清空表格的货位
        internal void KtypeEnterPress(object sender, EnterPressEventArgs e)
        {
            SetSlTypeToEmpty(sender as GraspXWSelectorEdit);
        }

        public void SetSlTypeToEmpty(GraspXWSelectorEdit edit)
        {
            // With no warehouse chosen, or with locations disabled, the grid is left alone.
            string select_ktypeid = edit.Value == null ? string.Empty : edit.Value.ToString();
            if (string.IsNullOrEmpty(select_ktypeid)) return;

            if (SysCon.UseStockLocation)
            {
                // A row keeps its location only if the warehouse uses locations and the location
                // belongs to it, or the row has none. In a warehouse without locations, every row
                // is blanked.
                bool isUseSl = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", select_ktypeid, "usesl").ToString() == "1";
                IList dr = this.Form.Grid.SaveData();
                foreach (IHashObject rowData in dr)
                { 
                    if (!(isUseSl && KisAutoSl(rowData, "sltypeid",select_ktypeid)))
                    {
                        rowData["slfullname"] = string.Empty;
                        rowData["slusercode"] = string.Empty;
                        rowData["sltypeid"] = string.Empty;
                    }
                }
                // Setting the data source again rebinds the grid, so the cleared cells show.
                this.Form.Grid.DataSource = dr;
            }
        }

        public bool KisAutoSl(IHashObject row, string sltypeidn, string ktypeid)
        {
            // An empty location counts as matching. Otherwise the location's warehouse comes from
            // the cache and is compared with the given one.
            string sltypeId = row.GetValue<string>(sltypeidn, "");
            if (string.IsNullOrEmpty(sltypeId)) return true;
            string rowKtypeid = AppUtilsClient.GetBaseInfoCacheKeyValue("sltype", sltypeId, "ktypeid").ToString();
            return ktypeid == rowKtypeid;
        }

        protected virtual void InitSelectorSLModel()
        {
            GraspControls.Tc.SelectorMode selectMode;
            // Takes the location selector from Clone() and drops its valid-only filter. Each
            // column then gets its own Clone(), so the two columns do not share one mode object.
            selectMode = GraspSelectorManager.FindSelector("sltype",
                "sltype").Clone();
            selectMode.Units.Remove(SelectorUnit.IsValid);
            GraspControls.GraspXWSelectorColumn slusercode = this.Form.Grid.FindColumn("slusercode") as GraspControls.GraspXWSelectorColumn;
            GraspControls.GraspXWSelectorColumn slfullname = this.Form.Grid.FindColumn("slfullname") as GraspControls.GraspXWSelectorColumn;
            if (slusercode != null)
            {
                slusercode.Mode = selectMode.Clone();
            }
            if (slfullname != null)
            {
                slfullname.Mode = selectMode.Clone();
            }
        }

        private void DoBindGridChangeEvents(object sender, EventArgs e)
        {
            if (CarpaClient.SysCon.UseStockLocation)
            {
                // The sender is cast to GraspGrid, so this handler only fits a GraspGrid.
                GraspGrid grid = (GraspGrid)sender;

                DataGridColumn slusercode = grid.FindColumn("slusercode");
                if (slusercode != null)
                {
                    slusercode.DesignVisible = true;
                    // A column with a saved ConfigVisible value is hidden, and one without is
                    // shown. For example, a null ConfigVisible makes the code column visible.
                    slusercode.IsVisible = slusercode.ConfigVisible.HasValue ? false : true;
                }

                DataGridColumn slusercode2 = grid.FindColumn("sl2usercode");
                if (slusercode2 != null)
                {
                    slusercode2.DesignVisible = true;
                    slusercode2.IsVisible = slusercode2.ConfigVisible.HasValue ? false : true;
                }
            }
        }
        //重置表格后刷新
        private void DoGridRefrice(object sender, EventArgs e)
        {
            // After a config reset, both location code columns are always hidden but kept in the
            // designer.
            if (CarpaClient.SysCon.UseStockLocation)
            {
                GraspGrid grid = (GraspGrid)sender;

                DataGridColumn slusercode = grid.FindColumn("slusercode");
                if (slusercode != null)
                {
                    slusercode.DesignVisible = true;//设计中显示
                    slusercode.IsVisible = false;//控制表格显示
                }

                DataGridColumn slusercode2 = grid.FindColumn("sl2usercode");
                if (slusercode2 != null)
                {
                    slusercode2.DesignVisible = true;//设计中显示
                    slusercode2.IsVisible = false;//控制表格显示
                }

            }
        }

        /// <summary>
        /// 设置表格行数据的货位
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="result"></param>
        public void SetKAndSltype(IHashObject rowData,IHashObject result)
        {
            // A null selector result changes nothing.
            if (result == null)
            {
                return;
            }
            if (SysCon.UseStockLocation)
            {
                //sltypeid的优先级  行数据sltypeid>返回值sltypeid
                string ktypeid = this.Form.Ktype.Value.ToString();
                if (!string.IsNullOrEmpty(ktypeid))
                {
                    bool isUseSl = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "usesl").ToString() == "1";
                    // For a warehouse without locations, both the row and the result lose their
                    // location ID and nothing else is set.
                    if (!isUseSl)
                    {
                        rowData["sltypeid"] = "";
                        result["sltypeid"] = "";
                        return;

                    }
       
                }
                string rowSltypeid = rowData.GetValue<string>("sltypeid", string.Empty);
                // For example, a row that already has location A keeps A even if the result
                // carries B, and only a row without one takes B.
                if (string.IsNullOrEmpty(rowSltypeid))
                {
                    rowSltypeid = result.GetValue<string>("sltypeid", string.Empty);
                    rowData["sltypeid"] = rowSltypeid;
                }
                ClientBillUtils.SetSLtypeValue(rowData, rowSltypeid);
                
            }
        }
        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            if (SysCon.UseStockLocation)
            {
                // Before each bind, every row gets location display fields from its own ID. The
                // sender is cast to XWGrid.
                IList list = ((sender as XWGrid).DataSource);

                foreach (IHashObject data in list)
                {
                    ClientBillUtils.SetSLtypeValue(data, data.GetValue<string>("sltypeid", string.Empty));
                }
            }
        }
        public void SetGridRowFocus(DataGrid grid)
        {
            // The work is queued on the dispatcher, so it runs after the current selector event
            // finishes.
            grid.Dispatcher.BeginInvoke(delegate()
            {
                // Focus order: a missing stock location first, then a missing flavour for a
                // flavour-managed product, and the quantity cell last.
                if (SetSltypeFocus(grid))
                {
                    return;
                }

                IHashObject rowData = grid.SelectedRowData;
                if (rowData != null && ClientBillUtils.IsKwManCode(rowData.GetValue<string>("ptypeid", string.Empty)) && CustomString.Empty(rowData.GetValue<string>("kwusercode", string.Empty)))
                {
                    grid.Dispatcher.BeginInvoke(() =>
                    {
                        grid.FocusSelectedRowColumn("kwusercode");
                    });
                    return;
                }

                grid.Dispatcher.BeginInvoke(delegate()
                {
                    grid.FocusSelectedRowColumn("qty");
                });

            });
        }
        //控制焦点的所在行
        public bool SetSltypeFocus(DataGrid grid)
        {
            // Returns true only when it moved focus to the location name cell.
            if (SysCon.UseStockLocation)
            {
                IHashObject rowData = grid.SelectedRowData;
                bool result = false;
                string sourceColName = "slfullname";
                result = true;
                if (result)
                {
                    string ktypeid = "";
                    ktypeid = this.Form.Ktype.Value.ToString();
                    // sourceColName is fixed as "slfullname", so the ID read is always "sltypeid".
                    string SLtypeid = rowData.GetValue<string>(sourceColName == "slfullname" ? "sltypeid" : "sltypeid2", string.Empty);
                    // A warehouse that uses locations needs one on the row. When no warehouse is
                    // chosen, a missing location also draws focus, as long as the column is
                    // visible.
                    if (!string.IsNullOrEmpty(ktypeid))
                    {
                        bool iSNeedSL = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "usesl").ToString() == "1";
                        if (iSNeedSL)
                        {
                            if (string.IsNullOrEmpty(SLtypeid) && (ClientBillUtils.GirdColumnIsVisible(grid, sourceColName)))
                            {
                                grid.FocusSelectedRowColumn(sourceColName);
                                return true;
                            }
                        }
                    }
                    else
                    {
                        if ((string.IsNullOrEmpty(SLtypeid) && (ClientBillUtils.GirdColumnIsVisible(grid, sourceColName))))
                        {
                            grid.FocusSelectedRowColumn(sourceColName);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region 选择器参数
        /// <summary>
        /// 更新Tc参数对象
        /// </summary>
        /// <param name="column"></param>
        /// <param name="isEnterPrice"></param>
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            // These parameters are reset each time the selector opens, so values from an earlier
            // row do not carry into this search.
            column.Mode.Param["sltypeid"] = "";
            column.Mode.Param["ptypeid"] = "";
            column.Mode.Param["kwtypeid"] = "";

            column.Mode.Param.Remove("goodsorderid");

            // rowData may be null, in which case the product, flavour and location IDs used below
            // are empty.
            IHashObject rowData = ClientBillUtils.GetRowFoTcMode(column);

            string ptypeid = rowData == null ? string.Empty : rowData.GetValue<string>("ptypeid", string.Empty);
            // True when the row has neither a product name nor a product code, which decides
            // whether the typed text is kept for the search.
            bool rowIsNull = ClientBillUtils.GetRowIsNull(column, "pfullname", "pusercode");
            string select_sltypeid = "";
            bool SLRowIsNull = false;
            string kwtypeid = "";
            bool kwRowIsNull = false;
            if (CarpaClient.SysData.TraDevVersion == 4)
            {
                kwtypeid = rowData == null ? string.Empty : rowData.GetValue<string>("kwtypeid", string.Empty);
                kwRowIsNull = ClientBillUtils.GetRowIsNull(column, "kwfullname", "kwusercode");
            }
            if (CarpaClient.SysCon.UseStockLocation)
            {
                select_sltypeid = rowData == null ? string.Empty : rowData.GetValue<string>("sltypeid", string.Empty);
                SLRowIsNull = ClientBillUtils.GetRowIsNull(column, "slfullname", "slusercode");
            }
            // Product searches look only for gift goods on the bill date, set both in PageParams
            // and in the column mode. The hold, valid-stock and attribute filters are always
            // removed.
            if (column.DataField == "pfullname" || column.DataField == "pusercode")
            {
                column.SearchType = 0;
                PageParams["TC_FIND_TYPE"] = "PTYPE_GIFT";
                PageParams["TC_COND_DATE"] = Form.GetDate.Text == null ? "" : Convert.ToDateTime(Form.GetDate.Text).ToString("yyyy-MM-dd");

                if (rowIsNull)
                {
                    column.Mode.Param["TC_FIND_TYPE"] = "PTYPE_GIFT";
                    column.Mode.Param["TC_COND_DATE"] = Form.GetDate.Text == null ? "" : Convert.ToDateTime(Form.GetDate.Text).ToString("yyyy-MM-dd");
                    column.Mode.Units.Add(SelectorUnit.IsKeepEditText);
                    column.Mode.Units.Remove(SelectorUnit.APgHold);
                    column.Mode.Units.Remove(SelectorUnit.IsValidStock);
                    column.Mode.Units.Remove(SelectorUnit.IsAttribute);

                }
                else
                {
                    column.Mode.Param["TC_FIND_TYPE"] = "PTYPE_GIFT";
                    column.Mode.Param["TC_COND_DATE"] = Form.GetDate.Text == null ? "" : Convert.ToDateTime(Form.GetDate.Text).ToString("yyyy-MM-dd");
                    column.Mode.Units.Remove(SelectorUnit.IsKeepEditText);
                    column.Mode.Units.Remove(SelectorUnit.APgHold);
                    column.Mode.Units.Remove(SelectorUnit.IsValidStock);
                    column.Mode.Units.Remove(SelectorUnit.IsAttribute);


                }
                // When price entry is on, the code column uses search type 10 with base unit 2 and
                // the name column uses 20. Otherwise both use 0.
                if (isEnterPrice)
                {
                    if (column.DataField == "pusercode")
                    {
                        column.SearchType = 10;
                        column.BaseUnit = 2;
                    }
                    else
                    {
                        column.SearchType = 20;
                    }
                }
                column.Mode.KtypeId = FormatData.ObjToString(Form.Ktype.Value);
                // The location filter is sent only when the row already has a product and a
                // location.
                if (!rowIsNull && !SLRowIsNull)
                {
                    column.Mode.Param["sltypeid"] = select_sltypeid;
                }
            }
            // Flavour searches are limited to the row's product, the header warehouse and, if both
            // are set, the row's location.
            if (column.DataField == "kwfullname" || column.DataField == "kwusercode")
            {
                column.Mode.Units.Add(SelectorUnit.IsKeepEditText);
                column.Mode.Param["ptypeid"] = ptypeid;
                column.Mode.Param["ktypeid"] = FormatData.ObjToString(Form.Ktype.Value);

                if (!rowIsNull && !SLRowIsNull)
                {
                    column.Mode.Param["sltypeid"] = select_sltypeid;
                }
                column.Mode.Param["smode"] = "KW";
            }
            // Location searches get the row's batch ID, or -1 without a row, plus its product and
            // the header warehouse. In mode 4 the flavour is added when the row has one.
            if (column.DataField == "slusercode" || column.DataField == "slfullname")
            {
                int slorderNdx = rowData == null ? -1 : rowData.GetValue<int>("goodsorderid", -1);
                column.Mode.Param["goodsorderid"] = slorderNdx;
                column.Mode.Param["ptypeid"] = ptypeid;
                column.Mode.KtypeId = FormatData.ObjToString(Form.Ktype.Value);
        
                if (SysData.TraDevVersion == 4)
                {
                    if (!rowIsNull && !kwRowIsNull)
                    {
                        column.Mode.Param["kwtypeid"] = kwtypeid;
                    }
                    column.Mode.Param["smode"] = "KW";
                }

            }
        }
        //货位控制
        internal virtual void GridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Location cells cannot be edited on a row without a product, or when the warehouse's
            // "usesl" is "0". An empty or missing row leaves the edit allowed.
            if (SysCon.UseStockLocation)
            {
                if (e.Column.DataField == "slusercode" || e.Column.DataField == "slfullname")
                {
                    IHashObject rowData = e.RowData as IHashObject;
                    if (rowData == null || rowData.Count == 0) return;
                    string ptypeId = rowData.GetValue<string>("ptypeid", "");
                    if (string.IsNullOrEmpty(ptypeId))
                    {
                        e.Cancel = true;
                        return;
                    }
                    string ktypeId = FormatData.ObjToString(this.Form.Ktype.Value);
                    if (!string.IsNullOrEmpty(ktypeId))
                    {
                        IHashObject ktypeInfo = AppUtilsClient.GetbaseInfoCach("ktype", ktypeId);
                        if (ktypeInfo.GetValue<string>("usesl", string.Empty) == "0")
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
        }
        #endregion

        #region 明细码 序列号操作
        /// <summary>
        /// 读取明细码
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="ndraft"></param>
        public void ReadpgDetailData(DataGrid grid, int ndraft=0)
        {
            // Detail codes are read only in tracking mode 2 and for bill types that carry them.
            if (SysData.TraDevVersion != 2) return;
            if (VchTypeHelper.NoDetailVchtypes(this.vchType)) return;

            string vchState = string.Empty;
            // Delivery orders read the order table, browse and modify states read "DLY", and
            // anything else reads "BAK".
            if (this.vchType == VchType.EG_DELIVER_ORDER || this.vchType == VchType.EG_DELIVER_ORDER_NO_TAX)
            {
                vchState = "DLYORDER";
            }
            else
            {
                vchState = (billOpenState == BillOpenState.BrowseOnly || billOpenState == BillOpenState.ModifyOnly) ? "DLY" : "BAK";
            }
            // ndraft 1 or above 3 forces "BAK". For example, ndraft 4 reads "BAK" even for a
            // browse-only bill, while 0, 2 or 3 keep the state chosen above.
            if (ndraft == 1||ndraft>3)
            {
                vchState = "BAK";
            }
            // Uses Vchcode, so it needs the loaded bill's code.
            LoadBillpgDetailData(grid, vchState, Vchcode, (int)(this.vchType));
        }
        public void LoadBillpgDetailData(DataGrid grid, string state, int AVchcode, int AVchtype, bool bInput = false)
        {
            int NIndex, CurIndex;
            NIndex = -1;
            CurIndex = 0;
            string DetailStr = string.Empty;
            IList TempDataList;
            TempDataList= Service.LoadBillpgDetailData(state , AVchcode ,AVchtype);
            // Records come grouped by dlyorder. DetailStr builds up each group and is written to
            // that group's grid row when the dlyorder changes, and once more after the loop.
            if (TempDataList.Count <= 0) return;

            foreach (IHashObject dr in TempDataList)
            {
                // For example, records with dlyorder 1, 1, 2 write both entries for 1 to its row
                // when 2 arrives, and the entry for 2 after the loop. Records at the start whose
                // dlyorder is 0 never open a group, so they are not written to any row.
                if (CurIndex != dr.GetValue<int>("dlyorder"))
                {
                    if (NIndex != -1) //生成明细码串显示和保存
                    {
                        grid.FindRowData(NIndex)["pgdetailstr"] = DetailStr;
                        grid.FindRowData(NIndex)["pgdetail"] = ClientBillUtils.GetDisplaypgDetail(DetailStr, 3, "");
                        grid.ModifyRowData(NIndex, grid.FindRowData(NIndex), true);
                    }
                    DetailStr = string.Empty;
                    CurIndex = dr.GetValue<int>("dlyorder");
                    NIndex = GetDlyorderRow(grid,CurIndex);
                    // A dlyorder with no matching row sets NIndex to -1, so that group's text is
                    // built up but never written.
                    if (NIndex == -1) continue;
                }
                ClientBillUtils.detailDisplay(ref DetailStr, dr.GetValue<decimal>("pgdetail"), dr.GetValue<decimal>("qty"), dr.GetValue<int>("iscut"));
            }
            if (NIndex != -1) //生成明细码串显示和保存
            {
                grid.FindRowData(NIndex)["pgdetailstr"] = DetailStr;
                grid.FindRowData(NIndex)["pgdetail"] = ClientBillUtils.GetDisplaypgDetail(DetailStr, 3, "");
                grid.ModifyRowData(NIndex, grid.FindRowData(NIndex), true);
            }

        }

        public int GetDlyorderRow(DataGrid grid, int APgDlyorder)
        {
            int curRow = -1;
            // Scans rows in order and returns the first whose dlyorder matches, or -1. SaveData is
            // called again on every pass of the loop.
            for (int i = 0; i < grid.SaveData().Count; i++)
            {
                if (grid.FindRowData(i).GetValue<int>("dlyorder") == APgDlyorder)
                {
                    curRow = i;
                    return curRow;
                }
            }
            return curRow;
        }

        /// <summary>
        /// 读取序列号
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="ndraft"></param>
        public void ReadSnDetailData(DataGrid grid, int ndraft = 0)
        {
            // Serial numbers are read only in tracking mode 3 and for bill types that carry them.
            // The state choice matches ReadpgDetailData.
            if (SysData.TraDevVersion != 3) return;
            string vchstate;
            vchstate = string.Empty;
            if (VchTypeHelper.NoSNVchtypes(this.vchType)) return;

            if (this.vchType == VchType.EG_DELIVER_ORDER || this.vchType == VchType.EG_DELIVER_ORDER_NO_TAX)
            {
                vchstate = "DLYORDER";
            }
            else
            {
                vchstate = (billOpenState == BillOpenState.BrowseOnly || billOpenState == BillOpenState.ModifyOnly) ? "DLY" : "BAK";
            }
            if (ndraft == 1 || ndraft > 3)
            {
                vchstate = "BAK";
            }
            LoadBillSNDetailData(grid, vchstate, Vchcode, (int)(this.vchType));
        }
        public void LoadBillSNDetailData(DataGrid grid, string state, int AVchcode, int AVchtype)
        {
            int NIndex, CurIndex;
            NIndex = -1;
            CurIndex = 0;
            // An empty reply leaves the grid untouched.
            IList SNDataList= Service.LoadBillSNDetailData(state, AVchcode, AVchtype);
            if (SNDataList.Count <= 0) return;
            IList pgDetailDataList;
            IList dr = grid.SaveData();
            // For each grid row, collects every serial record with the same dlyorder. setsn runs
            // only when this row collected some, and then NIndex is always this row.
            for (int i = 0; i < dr.Count; i++)
            {
               pgDetailDataList= new System.Collections.ArrayList();
               CurIndex = (dr[i] as IHashObject).GetValue<int>("dlyorder");
               for (int j = 0; j < SNDataList.Count; j++)
                {
                   
                    if ((SNDataList[j] as IHashObject).GetValue<int>("dlyorder") == CurIndex)
                    {
                        NIndex = i;                       
                        pgDetailDataList.Add(SNDataList[j] as IHashObject);
                    }
                }
                if (NIndex != -1 && pgDetailDataList.Count != 0)
                   CarpaClient.Common.ReportCommon.setsn(grid, NIndex, pgDetailDataList);
            }
            
        }
        /// <summary>
        /// 录入序列号
        /// </summary>
        public bool SnInput(int Flag, DataGrid grid, IHashObject rowData, int CurrRow = -1, decimal costprice = -9999999999m,string blockNo="",string prodate="",string useFulEndDate="",bool isRowClick = false)
        {
            // Returns false with no action unless a row is given, mode 3 is on, the bill type uses
            // serials, the row index is valid and the product is not of type 1.
            bool result = false;
            if (rowData == null) return result;
            if (CarpaClient.SysData.TraDevVersion != 3) return result;
            if (VchTypeHelper.NoSNVchtypes(this.vchType)) return result;

            if (CurrRow < 0) return result;
            if (rowData.GetValue<int>("ptypetype") == 1) return result;
            int costMode = Convert.ToInt32(AppUtilsClient.GetCostModel(rowData.GetValue<string>("ptypeid", string.Empty)));

            // Only cost modes 0 and 3 handle serials. Any other mode returns false.
            switch (costMode)
            {
                case 0:
                case 3:
                    //序列号查询使用库位为当前库位
                    string KtypeId = FormatData.ObjToString(Form.Ktype.Value);
                    // The sentinel -9999999999m means the caller passed no batch values, so cost
                    // price, batch number and dates come from the row.
                    if (costprice == -9999999999m)
                    {
                        costprice = rowData.GetValue<decimal>("costprice", 0);
                        blockNo = rowData.GetValue<string>("blockno", string.Empty);
                        prodate = rowData.GetValue<string>("prodate", string.Empty);
                        useFulEndDate = rowData.GetValue<string>("usefulenddate", string.Empty);
                    }
                  
                    // Exchange bill types search serials under a fixed warehouse ID instead of the
                    // header warehouse.
                    if (vchType == VchType.EG_EXCHANGE_ALLOT_ORDER
                        || vchType == VchType.EG_EXCHANGE_ORDER)
                        {
                            KtypeId = "00000";
                        }

                    // "S" selects existing serials for select-job types and exchange-allot bills.
                    // Every other type uses "I".
                    string strSNDealMode = (VchTypeHelper.SelectJobVchtypes(vchType) || vchType == VchType.EG_EXCHANGE_ALLOT_ORDER) ? "S" : "I";
                    // Flag 1, from a quantity double-click, runs only when the product is
                    // serial-managed and the bill type keeps serials. Flags 0 and 2 always try.
                    if (Flag == 1)
                    {
                        if (rowData.GetValue<int>("snmancode") == 1 && (!VchTypeHelper.SntoNosn(vchType)))
                        {
                            if (costMode == 0 || costMode == 3)
                            {
                                bool _isRowClick = isRowClick; 
                                if (DealSnData( costMode,grid, CurrRow, strSNDealMode, rowData.GetValue<int>("dlyorder"), KtypeId, 0, costprice, blockNo,prodate,useFulEndDate, _isRowClick))
                                {
                                    return result = true;
                                }
                            }
                        }
                        else
                        {
                            return result;
                        }
                    }
                    else if (Flag == 0)
                    {
                        UIUtils.CheckError(costMode != 0 && costMode != 3, "非手工指定法，不能进行序列号操作！");
                        bool _isRowClick = isRowClick; 
                        if (DealSnData(costMode,grid, CurrRow, strSNDealMode, rowData.GetValue<int>("dlyorder"), KtypeId, 0, costprice, blockNo, prodate, useFulEndDate, _isRowClick))
                        {
                            return result = true;
                        }
                    }
                    else if (Flag == 2)
                    {
                        bool _isRowClick = isRowClick; 
                        if (DealSnData(costMode,grid, CurrRow, strSNDealMode, rowData.GetValue<int>("dlyorder"), KtypeId, 0, costprice, blockNo, prodate, useFulEndDate, _isRowClick))
                        {
                            return result = true;
                        }
                    }
                    return result;
                default:
                    return result;
            }
        }

        public bool DealSnData(int costmode, DataGrid grid, int ARow, string cmode, int Adlyorder, string AKtypeID, int ndraft, decimal costprice,string blockNo,string prodate,string enddate,bool isRowClick=false)
        {
            bool result;
            string vchState = string.Empty;
            if (VchTypeHelper.NoSNVchtypes(this.vchType))
            {
                // Delivery orders use the order state, browse and modify use "DLY", and others
                // "BAK". ndraft 1 or above 3 forces "BAK", as in ReadpgDetailData.
                result = true;
            }
            if (string.IsNullOrEmpty(grid.FindRowData(ARow).GetValue<string>("ptypeid")))
            {
                result = true;
            }
            if (this.vchType == VchType.EG_DELIVER_ORDER || this.vchType == VchType.EG_DELIVER_ORDER_NO_TAX)
            {
                vchState = "DLYORDER";
            }else
            {
                vchState = (billOpenState == BillOpenState.BrowseOnly || billOpenState == BillOpenState.ModifyOnly) ? "DLY" : "BAK";
            }
            if (ndraft == 1||ndraft>3)
            {
                vchState = "BAK";
            }
            // Cost mode 0 outside delivery orders sends no batch data, with cost price 0 and empty
            // strings. Other cases pass the cost price, batch number and dates through.
            if (costmode == 0 && !(VchTypeHelper.CheckExists(vchType, new VchType[] { VchType.EG_DELIVER_ORDER, VchType.EG_DELIVER_ORDER_NO_TAX })))
            { bool _isRowClick = isRowClick; result = LoopGoodsNumberRunner.DealBillSnData(grid, ARow, vchState, cmode, this.billCurrState, Vchcode, (int)vchType, Adlyorder, AKtypeID, 0, 0, "", "", "", "", "", _isRowClick); }
            else
            { bool _isRowClick = isRowClick; result=LoopGoodsNumberRunner.DealBillSnData(grid, ARow, vchState, cmode, this.billCurrState, Vchcode, (int)vchType, Adlyorder, AKtypeID, 0, costprice, blockNo, prodate, enddate, "", "", _isRowClick); }
            return result;
        }
        /// <summary>
        /// 明细码处理
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="ARow"></param>
        /// <param name="cMode"></param>
        /// <param name="bDBClick">双击</param>
        /// <param name="isRowClick"></param>
        /// <returns></returns>
        public bool DealpgDetailData(DataGrid grid, int ARow, string cMode, bool bDBClick, bool isRowClick = false)
        {
            // Returns false for bill types without detail codes and for type 1 products. Otherwise
            // LoopGoodsNumberRunner does the work with the header warehouse.
            bool result;
           if (VchTypeHelper.NoDetailVchtypes(this.vchType))
            {
                return false;
            }
            if (grid.FindRowData(ARow).GetValue<int>("ptypetype") == 1)
            {
                return false;
            }

            string ktypeid = FormatData.ObjToString(Form.Ktype.Value);
            bool _isRowClick = isRowClick; result = LoopGoodsNumberRunner.DealBillpgDetailData(grid, ARow, cMode, bDBClick, this.billCurrState, ktypeid, 0, _isRowClick);

            return result;
        }
        #endregion

        #region 其它方法

        #region 明细码，序列号
        //明细码序列号处理1       
        internal void TcSnSelectorSelected(GraspControls.GraspXWSelectorEdit edit, Carpa.Collections.IHashObjectList list, bool isSelected)
        {
            // Only the first selected serial row is used. Its fields are renamed onto row keys:
            // outfactorydate to prodate, jobnumber to blockno, goodsorder to goodsno and price to
            // costprice.
            IHashObject rowdata = list[0];

            string ADate = rowdata.GetValue<string>("outfactorydate", string.Empty);
            string AuseDate = rowdata.GetValue<string>("usefulenddate", string.Empty);

            rowdata["costmode"] = rowdata.GetValue<int>("costmode", 0);
            rowdata["prodate"] = ADate;
            rowdata["usefulenddate"] = AuseDate;
            rowdata["blockno"] = rowdata.GetValue<string>("jobnumber", string.Empty);
            rowdata["goodsno"] = rowdata.GetValue<int>("goodsorder", 0);
            rowdata["costprice"] = rowdata.GetValue<decimal>("price", 0);
            ClientBillUtils.SetSysDefaultQty(rowdata);
            ClientBillUtils.SetMixQty(rowdata, "", 0, -1, 1);
            ClientBillUtils.SetPtypeValue(rowdata);
           
                rowdata["retailprice"] = rowdata.GetValue<decimal>("preprice4");
                // Retail total is qty times preprice4. For example, qty 2 at 3.5 gives 7.
                rowdata["retailtotal"] = rowdata.GetValue<int>("qty", 0) * rowdata.GetValue<decimal>("preprice4", 0);
            ClientBillUtils.RowComput(rowdata, "qty");
            // The row is passed as both arguments, so its own location ID is kept and only the
            // display fields are set.
            SetKAndSltype(rowdata, rowdata);

            edit.Grid.ModifySelectedRowData(rowdata);
        }

        /// <summary>
        /// 选择批次之后更新表格行数据
        /// </summary>
        /// <param name="rowData">表格行数据</param>
        /// <param name="selectedData">选择返回的数据</param>
        public void DealSelectPtypeInfo(IHashObject rowData, IHashObject selectedData)
        {
            string ptypeid = rowData.GetValue<string>("ptypeid", string.Empty);
            // A row without a product is left as it is.
            if (ptypeid == string.Empty)
            {
                return;
            }
            SetKAndSltype(rowData, selectedData);

            CostModel costModel = (CostModel)AppUtilsClient.GetCostModel(ptypeid);
            // Only batch-cost products take the batch's dates, numbers and cost. The sale price
            // becomes cost times unit rate, so cost 2.5 at rate 12 gives price 30.
            if (costModel == CostModel.BathCost)
            {
                rowData["prodate"] = selectedData.GetValue<string>("prodate", string.Empty);
                rowData["usefulenddate"] = selectedData.GetValue<string>("usefulenddate", string.Empty);
                rowData["blockno"] = selectedData.GetValue<string>("blockno", string.Empty);
                rowData["goodsno"] = selectedData.GetValue<int>("goodsorder", 0);
                rowData["goodsbatchid"] = selectedData.GetValue<string>("goodsbatchid", string.Empty);
                rowData["goodsorderid"] = selectedData.GetValue<string>("goodsorderid", string.Empty);        
                rowData["costprice"] = selectedData.GetValue<decimal>("costprice",0);
                ClientBillUtils.RowComput(rowData, "costprice");
                rowData["price"] = FormatData.FormatPrice(selectedData.GetValue<decimal>("costprice", 0) * rowData.GetValue<decimal>("urate", 0));
                ClientBillUtils.RowComput(rowData, "costprice");
            }
          

        }
        #endregion

        internal void DoFormLoading(object sender, EventArgs e)
        {
            // Columns are rebuilt before the selector modes are set, because the lookups below
            // need the new product columns.
            this.InitColumns();
            this.InitSelectorModel();
            // 设置TC查询的商品类型
            ptypeMode = GraspSelectorManager.FindSelector("ptype", "ptypemult").Clone();
            ptypeMode.Units.Remove(SelectorUnit.IsPtypeAttribute);
            ptypeMode.Units.Add(SelectorUnit.IsGift);
            ptypeMode.KtypeId = "";

            ptypeMode.Param["TC_FIND_TYPE"] = "PTYPE_GIFT";
            // The starting search date is the login date. UpdateTcMode later replaces it with the
            // bill date.
            ptypeMode.Param["TC_COND_DATE"] = Convert.ToDateTime(UserInfo.LoginDate).ToString("yyyy-MM-dd");
            (this.Form.Grid.FindColumn("pusercode") as GraspXWSelectorColumn).Mode = ptypeMode;
            (this.Form.Grid.FindColumn("pfullname") as GraspXWSelectorColumn).Mode = ptypeMode;

            // 为TC返回值添加处理回调函数
            (Form.Grid.FindColumn("pusercode") as GraspXWSelectorColumn).SelectorSelected += new EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(TcSelectorSelected);
            (Form.Grid.FindColumn("pfullname") as GraspXWSelectorColumn).SelectorSelected += new EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(TcSelectorSelected);

            //明细码序列号处理
            ((Form.Grid.FindColumn("pusercode") as GraspXWSelectorColumn).Selector as GraspSelector).bindSnSelf += TcSnSelectorSelected;
            ((Form.Grid.FindColumn("pfullname") as GraspXWSelectorColumn).Selector as GraspSelector).bindSnSelf += TcSnSelectorSelected; 
            // InitColumns set ConfigID to 1157, and this later assignment leaves 951 in place.
            this.Form.Grid.ConfigID = 951;
        }

        internal void DoFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {            
            // Closing is always cancelled first. The form then closes itself with Close(true) only
            // on the paths below.
            e.Cancel = true;
            // A browse bill, or a grid with no rows, closes at once without asking.
            if (this.billCurrState == BillCurrentState.Ndx || EmptyGrid())
            {
                Form.Close(true);
                return;    
            }
            string title = "请选择对本单据的处理，按《ESC》键放弃本次处理！";
            string[] buttonTexts = new string[]{ 
                   "保存单据(S)",
                    "废弃退出(C)"
            };
            CarpaClient.GraspMessageBox.Ask(title, "单据提示", buttonTexts, MsgBoxTypeEnum.Auto, 0, true,
                   (result) =>
                   {
                       // Choice 0 saves with flag 1 and does not close the form. Choice 1 closes
                       // without saving. Any other result keeps the page open.
                       if (result == 0)
                       {
                           SaveData(1);
                       }
                       if (result == 1)
                       {
                           this.Form.Close(true);
                       }
                   }
                   );
        }

        internal void DoSave(object sender, EventArgs e)
        {
            // Browse-only bills ignore the save command.
            if( this.billOpenState == BillOpenState.BrowseOnly)  return;
            SaveData(1);
        }

        internal void DoHelp(object sender, EventArgs e)
        {
            HelpOcx newhelp = new HelpOcx();
            newhelp.UseHelpChm("会员礼品领取");
        }

        internal void DoKeyPrint(object sender, EventArgs e)
        {
            // The print key simply clicks the form's print button.
            this.Form.Print.DoClick();
        }

        internal void DoKeyInsert(object sender, EventArgs e)
        {
            if (this.billOpenState == BillOpenState.BrowseOnly) return;
            // Focus moves to the close button first. The insert is queued, so it runs after the
            // grid loses focus.
            this.Form.Close.Focus();
           
            this.Form.Dispatcher.BeginInvoke(() => {
                int index = Form.Grid.SelectedRowIndex;
                // A blank row is inserted at the selected index and the selection stays on it.
                Form.Grid.InsertRowData(index, new HashObject());
                this.Form.Grid.SelectedRowIndex = index;
                this.Form.Grid.Focus();
            });
        }

        internal void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject _data = Form.Grid.SelectedRowData;
            if (_data == null || _data.Count == 0)
            {
                return;
            }
            if (e.Column.DataField == "qty")
            {
                // In mode 2, qty cannot be edited for products with detail-code kind 1 or 2 on
                // bill types in the detail-code sale list.
                if (SysData.TraDevVersion == 2 && !VchTypeHelper.NoDetailVchtypes(this.vchType))
                {
                    if (CarpaClient.Vch.ClientBillUtils.IspgManCode(_data.GetValue<int>("pgmancode"), 1) || CarpaClient.Vch.ClientBillUtils.IspgManCode(_data.GetValue<int>("pgmancode"), 2))
                    {
                        if (VchTypeHelper.PGSaleVchtypes(vchType))
                        {                          
                            e.Cancel = true;
                        }
                    }
                }
                if (SysData.TraDevVersion == 3 && !VchTypeHelper.NoSNVchtypes(this.vchType))
                {
                    // In mode 3, qty cannot be edited for serial-managed products, except on
                    // exchange bills.
                    if (_data.GetValue<int>("snmancode") == 1)
                    {
                        if (!VchTypeHelper.CheckExists(vchType, new VchType[] { VchType.EG_EXCHANGE_ORDER, VchType.EG_EXCHANGE_ALLOT_ORDER }))
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
            // Total-piece cells are editable only for detail-code kind 0, never for 1, and not for
            // 2 on detail-code sale types.
            if (SysData.TraDevVersion == 2 && e.Column.DataField == "pgholinqty")
            {
                if (!CarpaClient.Vch.ClientBillUtils.IspgManCode(_data.GetValue<int>("pgmancode"), 0))
                {
                    e.Cancel = true;
                }
                if (CarpaClient.Vch.ClientBillUtils.IspgManCode(_data.GetValue<int>("pgmancode"), 1))
                {
                    e.Cancel = true;
                }
                if (CarpaClient.Vch.ClientBillUtils.IspgManCode(_data.GetValue<int>("pgmancode"), 2) && VchTypeHelper.PGSaleVchtypes(vchType))
                {
                    e.Cancel = true;
                }
            }
            // Side quantity cannot be edited for type 1 products.
            if (e.Column.DataField == "sideqty" && _data.GetValue<int>("ptypetype") == 1)
            {
                e.Cancel = true;
            }
            // Flavour cells are editable only when the row's product is flavour-managed.
            if (SysData.TraDevVersion == 4)
            {
                if (e.Column.DataField == "kwusercode" || e.Column.DataField == "kwfullname")
                {
                    if (!CarpaClient.Vch.ClientBillUtils.IsKwManCode(_data.GetValue<string>("ptypeid", string.Empty)))
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            if (SysData.TraDevVersion == 2)
            {
                IHashObject rowData = this.Form.Grid.SelectedRowData; ;
                if (rowData == null)
                {
                    return;
                }
                string ktypeId = FormatData.ObjToString(Form.Ktype.Value);

                // Select-job bill types open detail codes in "O" mode, except transfer-out bills
                // with detail-code kind 2. Other types open in "I" mode.
                if (VchTypeHelper.SelectJobVchtypes(vchType))
                {
                    if (this.vchType == VchType.EG_TRANSFER_OUT_ORDER && CarpaClient.Vch.ClientBillUtils.IspgManCode(rowData.GetValue<int>("pgmancode"), 2))
                    {
                        return;
                    }
                    bool isRowClick = true; if (DealpgDetailData(this.Form.Grid, this.Form.Grid.SelectedRowIndex, "O", true, isRowClick))//颜色规格明细码
                    {
                        return;
                    }
                }
                else
                {
                    bool isRowClick = true; DealpgDetailData(this.Form.Grid, this.Form.Grid.SelectedRowIndex, "I", true, isRowClick);//颜色规格明细码
                }

            }
        }

        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            IHashObject rowData = this.Form.Grid.SelectedRowData;
            if (rowData == null || rowData.Count == 0)
            {
                return;
            }
            // A row missing either the product code or the name is deleted as the selection leaves
            // it.
            string pusercode = rowData.GetValue<string>("pusercode");
            string pfullname = rowData.GetValue<string>("pfullname");
            if (string.IsNullOrEmpty(pusercode) || string.IsNullOrEmpty(pfullname))
            {
                this.Form.Grid.DeleteSelectedRow();
                return;
            }
            if (SysData.TraDevVersion == 4)
            {
                // In mode 4, a flavour with only one of code and name is cleared completely.
                if (string.IsNullOrEmpty(rowData.GetValue<string>("kwusercode", "")) || string.IsNullOrEmpty(rowData.GetValue<string>("kwfullname", "")))
                {
                    rowData["kwtypeid"] = "";
                    rowData["kwusercode"] = "";
                    rowData["kwfullname"] = "";

                    this.Form.Grid.ModifySelectedRowData(rowData);
                }
            }

        }
        private bool IspgManCode(int pgManCode)
        {
            // True for 1 and 2 and false for any other value. For example, 0 gives false.
            if (pgManCode != 1)
            {
                return pgManCode == 2;
            }
            return true;
        }

        private bool EmptyGrid()
        {
            // True only when the grid has no non-null rows.
            IList gridList = null;
            gridList = Form.Grid.SaveData();
            if (gridList.Count > 0)
            {
                foreach (IHashObject dr in gridList)
                {
                    if (dr != null)
                    {
                        return false;
                    }
                }
            }
           return true;
        }
        #region ["视图的列设置"]
        public void InitColumns()
        {
           
            // The columns are built from scratch here, so nothing from an earlier configuration
            // remains.
            Form.Grid.ConfigID = 1157;
            Form.Grid.Columns.Clear();
            if (CarpaClient.SysCon.UseStockLocation)
            {
                // With locations enabled, the hidden location ID column comes first.
                this.Add(this.SltypeXWBaseInfoColumn(), "Grid");
            }
            // A hidden base-info column holds "ptypeid" behind the product code and name columns.
            Column ptypeidColumn = new XWBaseInfoColumn()
            {
                TypeName = "ptype",
                DataField = "ptypeid",
                DisplayFields = "",
                DisableFields = "pusercode,pfullname",
                IsReadOnly = true,
                IsVisible = false,
                OnlyExpandVisible = true
            };
          
                this.Add(ptypeidColumn, "Grid");
          
            // A hidden column carries the gift record ID. LoadOnePtype copies it from the selector
            // result.
            this.Add(this.SelectVipGiftGuid("礼品fguid_gift"), "Grid");
            this.Add(this.SelectPtypeColumnUserCode("礼品编号"), "Grid");
            this.Add(this.SelectPtypeColumnName("礼品全名"), "Grid");
            if (SysCon.UseStockLocation)
            {
                this.Add(this.SelectSLtypeColumnUserCode("发货货位编号"),"Grid");
                this.Add(this.SelectSLtypeColumnName("发货货位全名"), "Grid");
            }
            Column column = this.BillUNameColumn();
            this.Add(column, "Grid");
            this.Add(this.BillProdateColumn(), "Grid");
            this.Add(this.BillUsefulEndDateColumn(), "Grid");
            this.Add(this.BillBlocknoColumn(), "Grid");
            // Mode 2 adds whole-piece quantity, detail code and total-piece columns.
            if (SysData.TraDevVersion == 2)
            {
                this.Add(HHColumn.ReportPGholQtyWithSummaryKindColumn("整件数量", "pgholqty", true, true), "Grid");
                this.Add(HHColumn.ReportPGManCodeColumn("明细码", "pgdetail", true, true), "Grid");
                this.Add(HHColumn.ReportPGholInQtyWithSummaryKindColumn("总件数", "pgholinqty", true, false), "Grid");
            }
            if (SysData.TraDevVersion == 4)
            {
                Column kwtypeidColumn = new XWBaseInfoColumn()
                {
                    TypeName = "kwtype",
                    DataField = "kwtypeid",
                    DisplayFields = "",
                    DisableFields = "kwusercode,kwfullname",
                    IsReadOnly = true,
                    IsVisible = false,
                    OnlyExpandVisible = true
                };

                
                this.Add(kwtypeidColumn, "Grid");
                // Both flavour columns share one cloned mode object limited to valid flavours, and
                // both send picks to TcKwSelectedOrEnter.
                GraspControls.Tc.SelectorMode kwSelectMode;

                kwSelectMode = GraspSelectorManager.FindSelector("kwtype","kwtype").Clone();
                kwSelectMode.Units.Add(SelectorUnit.IsValid);
                GraspControls.GraspXWSelectorColumn kwusercode;
                GraspControls.GraspXWSelectorColumn kwfullname;
                kwusercode=new GraspXWSelectorColumn
                    {
                        TypeName = "kwtype",
                        ModeName = "",
                        Caption = CarpaClient.SysData.KwTypeName + "编号",
                        DataField = "kwusercode",
                        Width = 120
                    };
                    kwusercode.Mode= kwSelectMode;
                    (kwusercode.Selector as CarpaClient.Tc.GraspSelector).bindDataSelf += new CarpaClient.Tc.GraspSelector.BindDataSelf(TcKwSelectedOrEnter);
                // Flavour columns are added to Form.Grid directly, not through Add.
                this.Form.Grid.Columns.Add(kwusercode);

                kwfullname = new GraspXWSelectorColumn
                    {
                        TypeName = "kwtype",
                        ModeName = "",
                        Caption = CarpaClient.SysData.KwTypeName + "全名",
                        DataField = "kwfullname",
                        Width = 150
                    };
                kwfullname.Mode= kwSelectMode;
                    (kwfullname.Selector as CarpaClient.Tc.GraspSelector).bindDataSelf += new CarpaClient.Tc.GraspSelector.BindDataSelf(TcKwSelectedOrEnter);
                    this.Form.Grid.Columns.Add(kwfullname);
               
            }
            {
                Galbenia.Windows.Controls.Column column3 = this.QtyColumn();
                // Quantity changes are checked against the amount limit, and a double-click opens
                // serial entry.
                column3.Change += new EventHandler<ColumnChangeEventArgs>(this.DoQtyChange);
                column3.DoubleClick += new EventHandler(this.DoQtyDoubleClick);
                this.Add(column3, "Grid");
            }

            // The side quantity column is visible only in mode 1.
            Column sideQtycolumnInfo = this.QtyColumn("副单位数量", "sideqty", (CarpaClient.SysData.TraDevVersion == 1), false, 0);
                    
            this.Add(sideQtycolumnInfo, "Grid");
            // The unit, rate, batch, dlyorder, product type and cost columns are hidden and
            // read-only. They carry values that saving and the detail readers use.
            this.Add(HHColumn.IntColumn("商品单位ID", "unit", false, true), "Grid");
            this.Add(HHColumn.UnitRateColumn("单位关系", "urate", false, true), "Grid");
            this.Add(HHColumn.IntColumn("批次", "goodsno", false, true), "Grid");
            this.Add(HHColumn.TextColumn("单据DLYORDER", "dlyorder", false, true, HorizontalAlignment.Left, 0), "Grid");
            this.Add(HHColumn.IntColumn("商品属性", "ptypetype", false, true), "Grid");
            this.Add(HHColumn.PriceColumn("原成本价", "oldcostprice", false, true), "Grid");
            this.Add(this.ZeroPriceColumn(), "Grid");
            this.Add(HHColumn.MemoColumnWithLength("备注", "vchmemo", true, false, 100), "Grid");
     
            ReportCommon.BusinessColumn(new XWGrid[]
            {
                this.Form.Grid
            });
        }

        public void Add(Galbenia.Windows.Controls.Column column, string gridName = "Grid")
        {
            // Throws when no grid has that name.
            Galbenia.Windows.Controls.XWGrid grid = Form.FindControl<XWGrid>(gridName);
            if (grid == null) throw new Exception("表格" + gridName + "保存在！");

            grid.Columns.Add(column);
        }
        //===录入数量
        internal void DoQtyChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = (sender as Column).OwningGrid;
            int rowIndex = grid.SelectedRowIndex;
            IHashObject _data = grid.SelectedRowData;
            if (_data == null)
            {
                return;
            }
            // The changed column's name goes to the row calculator and is used to restore the old
            // value.
            string column = (sender as Column).DataField;
            // The price is set to the retail price before any check, so the amount tested is qty
            // times retail price.
            _data["price"] = _data.GetValue<decimal>("retailprice", 0);
            decimal price =string.IsNullOrEmpty(_data.GetValue<string>("price",string.Empty))?0: _data.GetValue<decimal>("price", 0);
            decimal qty = string.IsNullOrEmpty(_data.GetValue<string>("qty", string.Empty)) ? 0 : _data.GetValue<decimal>("qty", 0);
            string ptypeId = _data.GetValue<string>("ptypeid", string.Empty);
            if (CustomString.Empty(ptypeId))
            {
                return;
            }
            // For example, qty 200000 at price 6000 gives 1.2e9, which is over 1e9, so the cell
            // gets its old value back and a message is shown.
            decimal amountTotal = qty * price;
            IHashObject eArgs = e.RowData as IHashObject;
            //相乘后的 数量*单价 即金额列的值 的数值超出报错 并自动还原为录入之前的值
            if (Math.Abs(amountTotal) > 1000000000)
            {
                if (eArgs == null)
                {
                    return;
                }
                eArgs[column] = e.OldValue;
                grid.ModifySelectedRowData(eArgs);
                GraspMessageBox.Show("运算结果金额列超过允许的值，系统将自动还原为修改前的值!");
                return;
            }
            //相乘后的 数量* 零售单价 即零售金额列的值 的数值超出报错 并自动还原为录入之前的值
            decimal amountRetailTotal = qty * FormatData.GetHashObject<decimal>(eArgs, "retailprice", 0);
            if (Math.Abs(amountRetailTotal) > 1000000000)
            {
                if (eArgs == null)
                {
                    return;
                }
                eArgs[column] = e.OldValue;
                grid.ModifySelectedRowData(eArgs);
                GraspMessageBox.Show("运算结果零售金额列超过允许的值，系统将自动还原为修改前的值!");
                return;
            }

            // The row is recalculated from the changed column and written back.
            GridRowCalculateHandler.ChangeCloumn(column, _data);
            grid.ModifyRowData(rowIndex, _data, true);
        }
        /// <summary>
        /// 双击录入序列号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoQtyDoubleClick(object sender, EventArgs e)
        {
                // Flag 1 with the sentinel cost, so serial entry reads the batch values from the
                // row.
                bool isRowClick = true; SnInput(1, this.Form.Grid, this.Form.Grid.SelectedRowData, this.Form.Grid.SelectedRowIndex, -9999999999m, "", "", "", isRowClick);
        }

       internal void DoKtypeDoubleClick(object sender, EventArgs e)
        {
            BillPtypeUnitAction action;

            // Draft and browse bills ignore unit change.
            if (this.billCurrState == BillCurrentState.Draft || this.billCurrState == BillCurrentState.Ndx)
            {
                return;
            }
            IHashObject rowdata = this.Form.Grid.SelectedRowData;
            if (rowdata == null)
            {
                return;
            }
            // Only plain goods can change unit: product type, detail-code kind and serial kind all
            // 0.
            if (rowdata.GetValue<int>("ptypetype", 0) == 0 && rowdata.GetValue<int>("pgmancode", 0) == 0 && rowdata.GetValue<int>("snmancode", 0) == 0)
            {
                /* 单位换算*/
               action = new BillPtypeUnitAction();

                if (!rowdata.ContainsKey("ptypeid"))
                {
                    return;
                }
                action.PageParams["ptypeid"] = rowdata["ptypeid"];
                action.PageParams["pfullname"] = rowdata["pfullname"];
                action.ExecuteModal();
                // The OK handler is attached after ExecuteModal returns. It copies the unit name,
                // code and rate before it tests the rate.
                action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                {
                    var rowdata2 = (action.Form.Grid.SelectedRowData);

                    int ucode = rowdata2.GetValue<int>("ucode", 0);
                    rowdata["uname"] = rowdata2["unit1"];
                    rowdata["unit"] = ucode;
                    rowdata["urate"] = rowdata2["urate"];
                    // A rate of 0 or less shows the message and closes the dialog. By then the row
                    // already holds that rate.
                    if (rowdata2.GetValue<decimal>("urate", 0) <= 0)
                    {
                        GraspMessageBox.Show("所选的商品辅助单位不存在或单位关系为0,请重新选择！", () => { action.Form.Close(); });
                        return;
                    }
                    this.GetBillCostPrice(rowdata);
                    ClientBillUtils.SetRowComput(rowdata, "retailprice", rowdata2.GetValue<decimal>("preprice4", 0));
                    // A value in "maxerrorvalue" after the retail recalculation closes the dialog
                    // and reports that the amount went over the limit.
                    if (rowdata.GetValue<string>("maxerrorvalue", string.Empty) != string.Empty)
                    {
                        action.Form.Close();
                        UIUtils.CheckError(true, "运算结果金额列超过允许的值，系统将自动还原为修改前的值。");
                    }
                    this.Form.Grid.ModifySelectedRowData(rowdata);
                };
            }
        }
        #region zeroPriceColumn()
        public Column ZeroPriceColumn(string caption = "零成本", string datafield = "zerocostprice", bool isVisible =false, bool isReadOnly = true)
        {
            // Hidden and read-only by default. SaveToDly sends its value as "handinputzero".
            return new NumberColumn()
            {
                Caption = caption,
                DataField = datafield,
                Width = 120,
                IsReadOnly = isReadOnly,
                IsVisible= isVisible
            };
        }
        #endregion
        #region ["列定义开始"]
        private Column SelectPtypeColumnUserCode(string caption = "礼品编号")
        {
            GraspXWSelectorColumn column;
            // Product code selector column. UpdateTcMode fills its mode parameters each time it
            // opens.
            column = new GraspXWSelectorColumn
            {
                TypeName = "ptype",
                ColumnName = "pusercode",
                ModeName = "",
                Caption = caption,
                DataField = "pusercode",
                Width = 120,
                DisplayField = "pusercode",
                AllowAddColumn=true               
            };
            return column;
        }

        private Column SelectPtypeColumnName(string caption = "礼品全名")
        {
            GraspXWSelectorColumn column;
            // Product name selector column. It is not a tab stop, so tabbing skips it.
            column = new GraspXWSelectorColumn
            {
                TypeName = "ptype",
                ColumnName = "pfullname",
                ModeName = "",
                Caption = caption,
                DataField = "pfullname",
                Width = 120,
                DisplayField = "pfullname",
                IsTabStop=false
            };
            return column;
        }

        private Column SelectVipGiftGuid(string caption = "礼品fguid_gift",bool isVisible=false)
        {
            GraspXWSelectorColumn column;
            // Hidden by default and not a tab stop.
            column = new GraspXWSelectorColumn
            {
                TypeName = "ptype",
                ColumnName = "fguid_gift",
                ModeName = "",
                Caption = caption,
                DataField = "fguid_gift",
                Width = 120,
                DisplayField = "fguid_gift",
                IsTabStop=false,
                IsVisible = isVisible
            };
            return column;
        }


        private Column BillUNameColumn(string caption = "单位", string datafield = "uname", bool isVisible = true, bool isReadOnly = true)
        {
           
                Galbenia.Windows.Controls.TextColumn column;
                column = new Galbenia.Windows.Controls.TextColumn
                {
                    Caption = caption,
                    DataField = datafield,
                    Width = 120,
                    MaxLength = 100,
                    IsReadOnly = isReadOnly,
                    IsVisible = isVisible
                };
            
                return column;
        }
      
        private Column BillProdateColumn(string caption = "生产日期", string datafield = "prodate", bool isVisible = true, bool isReadOnly = true)
        {
            // IsVisible is set to false no matter what the isVisible argument says. Batch, end
            // date and batch number columns do the same.
            return new DateColumn()
            {
                Caption = caption,
                DataField = datafield,
                Width = 120,
                IsReadOnly = isReadOnly,
                IsVisible = false,
                MaxValue = Convert.ToDateTime("2500-12-31"),
                MinValue = Convert.ToDateTime("1900-01-01")
            };
        }
        public Column BillUsefulEndDateColumn(string caption = "有效期至", string datafield = "usefulenddate", bool isVisible = true, bool isReadOnly = true)
        {
            Column column;
            column = new GraspMouthDateColumn
            {
                Caption = caption,
                DataField = datafield,
                Width =120,
                IsReadOnly = isReadOnly,
                IsVisible = false,
                MaxValue = Convert.ToDateTime("2500-12-31"),
                MinValue = Convert.ToDateTime("1900-01-01")
            };
            return column;
        }
        private Column BillBlocknoColumn(string caption = "批号", string datafield = "blockno", bool isVisible = true, bool isReadOnly = true)
        {
            Galbenia.Windows.Controls.TextColumn column;
            column = new Galbenia.Windows.Controls.TextColumn
            {
                Caption = caption,
                DataField = datafield,
                Width = 120,
                MaxLength = 20,
                IsReadOnly = isReadOnly,
                IsVisible = false
            };
            return column;
        }

        private Galbenia.Windows.Controls.Column QtyColumn(string caption = "数量", string datafield = "qty", 
            bool isVisible = true, bool isReadOnly = false, decimal MinValue = -1000000000m)
        {
            // Bounds of ±1e9 match the amount limit checked in DoQtyChange and GetUnitInfo. Zero
            // shows as an empty cell.
            var column1 = new GraspExpressionTextColumn
            {
                Caption = caption,
                DataField = datafield,
                DecimalScale=DitDefInfo.DitQty,
                TextAlign = HorizontalAlignment.Left,
                SummaryKind = ColumnSummaryKind.Sum,
                Width = 100,
                MaxValue = 1000000000,
                MinValue = -1000000000,
                TypeName = "qty",
                IsReadOnly = isReadOnly,
                IsVisible=isVisible,              
                DisplayEmptyForZero = true               
            };
            return column1;
        }
        #endregion

        #endregion

        #endregion

        #region 载入会员卡的信息
        internal void DoButtonClickCardno(object sender, EventArgs e)
        {
            ButtonEdit txt = sender as ButtonEdit;
            // ActMode 1 leaves both search texts empty, so the button always opens the search
            // dialog.
            SelectVipCondData(txt, 0, 1);
        }
      
        internal void SelectVipCondData(ButtonEdit edit, int SFlag, int ActMode)
        {
            // Swallows one call that comes right after a lookup. For example, Enter fills the card
            // and sets IsEnter, then a click that follows is ignored and the flag is cleared.
            if (IsEnter)
            {
                IsEnter = false;
                return;
            }

            string AFlightNumber = string.Empty;
            string sCon = string.Empty;
            // ActMode 0 searches by the typed text: card number when SFlag is 0, holder name when
            // SFlag is 1.
            if (ActMode == 0)
            {
                if (SFlag == 0)
                {
                    AFlightNumber = Form.Cardno.Text.Trim();
                    sCon = ""; //姓名
                }
                else
                {
                    AFlightNumber = "";
                    sCon = Form.HolderName.Text.Trim();
                }
            }
            VipQueryCondSVAction action = new VipQueryCondSVAction();
            action.PageParams["CondFlag"] = 1;
            action.PageParams["szcard"] = AFlightNumber;
            action.PageParams["szname"] = sCon;
            // A direct lookup runs only for typed text that is not empty. Exactly one match fills
            // the header without a dialog, no match is reported, and two or more fall through to
            // the dialog.
            if ((SFlag == 0 && ActMode == 0 && AFlightNumber != "") || ((SFlag == 1 && ActMode == 0 && sCon != "")))
            {
                IHashObject VipHisInfo = new HashObject();
                var ProxyVipHisInfo = new VipQueryCondServiceProxy();
                VipHisInfo = ProxyVipHisInfo.GetVipInfo(action.PageParams);

                int RecordCount = 0;
                RecordCount = VipHisInfo.GetValue<int>("rowcount");
                if (RecordCount == 1)
                {
                    if (VipHisInfo != null)
                    {
                        // A stopped, lost or expired card is reported before its fields are filled
                        // in.
                        if (VipHisInfo.GetValue<int>("cardstate") == 1 || VipHisInfo.GetValue<int>("cardstate") == 2)
                        {
                            Form.Cardno.Focus(true);
                            CurBtnFlag = 0;
                            UIUtils.CheckError(true, "该卡已经停用或挂失");
                        }
                        if (VipHisInfo.GetValue<int>("validdateflag") == 1)
                        {
                            Form.Cardno.Focus(true);
                            CurBtnFlag = 0;
                            UIUtils.CheckError(true, "该卡不在有效期内！");
                        }
                    }
                    Form.CardId.Value =  VipHisInfo.GetValue<string>("cardid");
                    Form.Cardno.Text =  VipHisInfo.GetValue<string>("cardno");
                    Form.HolderName.Text =  VipHisInfo.GetValue<string>("holdername");
                    Form.VipCardType.Text = VipHisInfo.GetValue<string>("cardtypename").Trim();
                    Form.Phone.Text =  VipHisInfo.GetValue<string>("holdertel");
                    // The fresh values are saved so DealFormDis can restore them later.
                    fsCardno = this.Form.Cardno.Text;
                    fsHolderName = this.Form.HolderName.Text;
                    // Holder, type and phone become read-only and focus moves to the handler. This
                    // is queued until the current event finishes.
                    this.Form.Dispatcher.BeginInvoke(() =>
                    {
                        this.Form.HolderName.IsReadOnly = true;
                        this.Form.VipCardType.IsReadOnly = true;
                        this.Form.Phone.IsReadOnly = true;
                        this.Form.Etype.Focus(true);
                    });
                    IsEnter = true;
                    return;
                }

                UIUtils.CheckError(RecordCount == 0, "没有找到符合条件的会员卡。");
            }

            // The dialog's OK handler is attached after ExecuteModal and fills the header the same
            // way as a direct match.
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                if (action.resultObj != null)
                {
                    if (action.resultObj.GetValue<int>("cardstate") == 1 || action.resultObj.GetValue<int>("cardstate") == 2)
                    {
                        Form.Cardno.Focus(true);
                        CurBtnFlag = 0;
                        UIUtils.CheckError(true, "该卡已经停用或挂失");
                    }
                    if (action.resultObj.GetValue<int>("validdateflag") == 1)
                    {
                        Form.Cardno.Focus(true);
                        CurBtnFlag = 0;
                        UIUtils.CheckError(true, "该卡不在有效期内！");
                    }
                }
                Form.CardId.Value =  action.resultObj.GetValue<string>("cardid");
                this.Form.Cardno.Text = action.resultObj.GetValue<string>("cardno");
                this.Form.HolderName.Text = action.resultObj.GetValue<string>("holdername");
                this.Form.VipCardType.Text = action.resultObj.GetValue<string>("cardtypename").Trim();
                this.Form.Phone.Text = action.resultObj.GetValue<string>("holdertel");
                fsCardno = this.Form.Cardno.Text;
                fsHolderName = this.Form.HolderName.Text;
                this.Form.Dispatcher.BeginInvoke(() =>
                {
                    this.Form.HolderName.IsReadOnly = true;
                    this.Form.VipCardType.IsReadOnly = true;
                    this.Form.Phone.IsReadOnly = true;
                    this.Form.Etype.Focus(true);
                });
                IsEnter = true;
            };
        }

        internal void DoKeyDownCardno(object sender, System.EventArgs e)
        {
            // Every key clears IsEnter, so only the event right after a lookup is swallowed. Key
            // code 13 (Enter) searches by card number.
            IsEnter = false;
            ButtonEdit txt = sender as ButtonEdit;
            if ((((System.Windows.Input.KeyEventArgs)(e)).PlatformKeyCode == 13))
            {
                this.SelectVipCondData(txt, 0, 0);
            }

        }

        internal void DoKeyDownHolderName(object sender, System.EventArgs e)
        {
            ButtonEdit txt = sender as ButtonEdit;
            // Enter in the holder name searches by name.
            if ((((System.Windows.Input.KeyEventArgs)(e)).PlatformKeyCode == 13))
            {
                this.SelectVipCondData(txt, 1, 0);
            }

        }

        internal void DoButtonClickHolderName(object sender, EventArgs e)
        {
            ButtonEdit txt = sender as ButtonEdit;
            // The button opens the dialog with both search texts empty.
            SelectVipCondData(txt, 1, 1);
        }

        internal void OnLostFocusCardno(object sender, EventArgs e)
        {
            // Leaving the card field runs the same restore logic as leaving the holder name.
            this.DealFormDis();

        }

        internal void OnLostFocusHolderName(object sender, EventArgs e)
        {
            this.DealFormDis();
        }

        private void DealFormDis()
        {
            // Runs only when the card number or holder name differs from the last lookup. A
            // non-empty card is restored, and an empty card clears holder, type and phone. For
            // example, card A was loaded and B typed, so A is put back. If the card is cleared,
            // the holder ends up empty and is not restored.
            if (this.fsCardno != this.Form.Cardno.Text || this.fsHolderName != this.Form.HolderName.Text)
            {
                if (this.Form.Cardno.Text.Trim() != string.Empty)
                {
                    this.Form.Cardno.Text = this.fsCardno;
                }
                else
                {

                    this.Form.HolderName.Text = string.Empty;
                    this.Form.VipCardType.Text = string.Empty;
                    this.Form.Phone.Text = string.Empty;

                }
                if (this.Form.HolderName.Text != string.Empty)
                {
                    this.Form.HolderName.Text = this.fsHolderName;
                }
            }

        }
        #endregion

        #region 按Ctrl+U键切换单位
        internal void DoKeyCtrlU(object sender, EventArgs e)
        {
            // Ctrl+U changes the selected row's unit.
            DoChangeUnit(sender, e);
        }

        internal void DoChangeUnit(object sender, EventArgs e)
        {
            var rowdata = ((DataGrid)this.Form.FindControl<XWGrid>("Grid")).SelectedRowData;
            if (rowdata == null)
            {
                return;
            }
            // Only plain goods change unit, under the same test as DoKtypeDoubleClick.
            if (rowdata.GetValue<int>("ptypetype", 0) == 0 && rowdata.GetValue<int>("pgmancode", 0) == 0 && rowdata.GetValue<int>("snmancode", 0) == 0)
            {
                GetUnitInfo(rowdata, "C");
            }
        }

        public void GetUnitInfo(IHashObject _data, string type)
        {
            // No product, no unit name, an abandoned or browse bill, or a type 1 product leaves
            // the row unchanged.
            string ptypeId = _data.GetValue<string>("ptypeid", String.Empty);
            if (string.IsNullOrEmpty(ptypeId))
            {
                return;
            }
            if (string.IsNullOrEmpty(_data.GetValue<string>("uname", String.Empty)))
            {
                return;
            }
            if (billCurrState == BillCurrentState.Abandon || billCurrState == BillCurrentState.Ndx)
            {
                return;
            }
            if (_data.GetValue<int>("ptypetype") == 1) return;
            bool result = false;
            int ucode = 0;
            decimal urate = 0;
            decimal retailPrice = 0;
            ucode = _data.GetValue<int>("unit", 0);
            // The request carries the current unit, rate, barcode and prices. SwitchMultiUnit
            // returns the next unit with "result" telling whether it switched.
            IHashObject newdata = new HashObject();
            newdata["ptypeid"] = _data.GetValue<string>("ptypeid", String.Empty);
            newdata["ucode"] = _data.GetValue<int>("unit", 0);
            newdata["uname"] = _data.GetValue<string>("uname", String.Empty);
            newdata["barcode"] = ClientBillUtils.GetUnitBaseInfo("barcode", ptypeId, _data.GetValue<int>("unit", 0));
            newdata["urate"] = _data.GetValue<decimal>("urate", 0);
            newdata["retailprice"]=_data.GetValue<decimal>("retailprice", 0);
            newdata["preprice1"] = _data.GetValue<decimal>("preprice1", 0);


            newdata = ClientBillUtils.SwitchMultiUnit(newdata);
            result = newdata.GetValue<bool>("result", false);
            if (result)
            {
                ucode = newdata.GetValue<int>("ucode", 0);
                urate = newdata.GetValue<decimal>("urate", 0);
                retailPrice = newdata.GetValue<decimal>("retailprice", 0);
            }
            if (!result) return;
            // A new rate of 0 or less shows a message and leaves the row as it was.
            if (urate <= 0)
            {
                GraspMessageBox.Show("所选的商品辅助单位不存在或单位关系为0,请重新选择！",
                    () => { }
                    );
                return;
            }
            // Uses the current qty with the new retail price. 1e9 is the same limit as
            // DoQtyChange.
            if (Math.Abs(_data.GetValue<decimal>("qty") * retailPrice) > 1000000000)
            {
                UIUtils.CheckError(true, "运算结果金额列超过允许的值，系统将自动还原为修改前的值。");
            }
            // Retail price, unit and mixed quantity are applied before UnitPriceChange
            // recalculates cost and rewrites the row.
            ClientBillUtils.SetRowComput(_data, "retailprice", retailPrice);
            ClientBillUtils.SetUcodeValue(_data, ucode, true);
            ClientBillUtils.SetMixQty(_data, "", 0, -1, 1);
            UnitPriceChange(_data, newdata);
        }

        public virtual void UnitPriceChange(IHashObject _data, IHashObject unitData)
        {
            // Cost price is looked up again unless the row's bill state is 1 or 3.
            if (ClientBillUtils.BillStateToInt(_data) != 1 && ClientBillUtils.BillStateToInt(_data) != 3)
            {
                GetBillCostPrice(_data);
            }
            // The row is recalculated from qty and written to the selected grid row.
            ClientBillUtils.RowComput(_data, "qty");
            this.Form.FindControl<XWGrid>("Grid").ModifySelectedRowData(_data);
        }
        protected void GetBillCostPrice(IHashObject rowData)
        {
            string ktype = string.Empty;
            decimal qty = 0;
            decimal price = 0;

            int unit = rowData.GetValue<int>("unit", 0);
            string ptypeId = rowData.GetValue<string>("ptypeid", string.Empty);
            // The rate of the row's unit comes from the cache before the empty-product check.
            decimal urate = Convert.ToDecimal(ClientBillUtils.GetUnitBaseInfo("urate", ptypeId, unit));

            if (CustomString.Empty(ptypeId))
            {
                return;
            }
           
            // On largess bill types, a row marked as a gift in "pstutas" keeps its price.
            if ((VchTypeHelper.LargessVchtypes(vchType))
              && rowData.GetValue<string>("pstutas") == "赠品")
            {
                return;
            }
  
            // A modified bill uses the old cost price, scaled by the unit rate when the unit is
            // not 0. For example, old cost 2 at rate 12 gives price 24.
            if (billOpenState == BillOpenState.ModifyOnly)
            {
                price = rowData.GetValue<decimal>("oldcostprice", 0);
                if (unit != 0) price = FormatData.FormatPrice(price * urate);
                rowData["price"] = price;
                return;
            }
              //成本方式查找
            CostModel fifo = (CostModel)AppUtilsClient.GetCostModel(rowData.GetValue<string>("ptypeid", string.Empty));
            // Batch-cost products take the row's cost price, scaled the same way.
            if (fifo == CostModel.BathCost)
            { 
                price = rowData.GetValue<decimal>("costprice", 0);
                if (unit != 0)
                   price = FormatData.FormatPrice(price * urate);
            }
            else
            {
                // Other products ask for the cost of the quantity going out, sent as a negative
                // base amount. For example, qty 3 at rate 12 becomes -36, and anything below -1e9
                // is capped at -1e9.
                qty = (-1) * FormatData.StringToQty(rowData.GetValue<string>("qty", "0"), 0);
                if (unit != 0) 
                    qty = FormatData.FormatQty(qty * urate);
                IHashObject newdata = new HashObject();
                newdata["ptypeid"] = ptypeId;
                // ktype is never given a value, so the warehouse is always sent empty.
                newdata["ktypeid"] = ktype;
                newdata["ucode"] = unit;
                newdata["qty"] = qty < -1000000000 ? -1000000000 : qty;
                newdata["jobnumber"] = string.Empty;
                newdata["prodate"] = string.Empty;
                newdata["kwtypeid"] = rowData.GetValue<string>("kwtypeid",string.Empty);
                newdata["goodsbatchid"] = rowData.GetValue<string>("goodsbatchid", string.Empty);
                newdata["costmode"] = (int)fifo;
                newdata["costtotal"] = price;
                price = CarpaClient.FormatData.FormatPrice(CarpaClient.CalculateData.GetOnePCostTotal(newdata));

            }
            // The price found is written with SetRowComput so the other row values follow it.
            ClientBillUtils.SetRowComput(rowData, "price", price);
        }
        #endregion

        #region ["货位及库存处理"]


        /// <summary>
        /// 检查单个商品的负库存
        /// </summary>
        /// <param name="data">选择的商品数据集</param>
        /// <param name="obj">当前商品</param>
        /// <param name="index">当前行下标</param>
        /// <param name="Goodslist">通过检查的商品</param>
        /// <param name="grid">表格对象</param>
        private void CheckOneStockNegt(IList data, IHashObject obj, int index, IList Goodslist, DataGrid grid = null)
        {
            string storageId;

            // The check is skipped, and the item accepted, when negative stock warnings are off,
            // when this bill type is not checked, when the cost mode is not 0, or when the item
            // has no product.
            if (!SysCon.NegGoodsInfo || !VchTypeHelper.CheckStockNegtVchtypes(vchType, "Grid"))
            {
                Goodslist.Add(obj);
                CheckOneStockWarn(data, index + 1, Goodslist, grid);
                return;
            }
            if (obj.GetValue<int>("costmode", 0) != 0)
            {
                Goodslist.Add(obj);
                CheckOneStockWarn(data, index + 1, Goodslist, grid);
                return;
            }

            storageId = string.Empty;
            storageId = FormatData.ObjToString(Form.Ktype.Value);
            IHashObject sendData = new HashObject();
            sendData["ptypeid"] = obj["ptypeid"];
            sendData["kwtypeid"] = "";
            sendData["ktypeid"] = storageId;
            sendData["costtotal"] = 0; 
            if (CustomString.Empty(obj.GetValue<string>("ptypeid", string.Empty)))
            {
                Goodslist.Add(obj);
                CheckOneStockWarn(data, index + 1, Goodslist, grid);
                return;
            }
            // A "returnValue" other than -1 means stock is fine. The item is accepted and the
            // chain moves to the next index.
            BillService.CheckPtypeNegativeStocks(sendData, (stockObj) =>
            {
                if (stockObj.GetValue<int>("returnValue", 0) != -1)
                {
                    Goodslist.Add(obj);
                    CheckOneStockWarn(data, index + 1, Goodslist, grid);
                    return;
                }
                String messagebox = String.Format("商品已经出现负库存，请确定操作是否继续进行？\n商品编号：{0}；商品全名：{1}；\n库存数量：{2}", obj["pusercode"], obj["pfullname"], FormatData.FormatQty(stockObj.GetValue<decimal>("@dcosttotal", 0)));
                // With negative stock the user confirms. Only a yes adds the item, but both
                // answers return focus to qty and continue the chain, so one refusal drops only
                // that item.
                GraspMessageBox.Confirm(messagebox,(isTrue)=>
                {
                    if (isTrue)
                    {
                        Goodslist.Add(obj);
                        this.Form.Dispatcher.BeginInvoke(() =>
                        {
                            grid.Focus();
                            grid.Columns["qty"].Focus();
                        });
                    }
                    if (!isTrue)
                    {           
                        this.Form.Dispatcher.BeginInvoke(() =>
                        {
                            grid.Focus();
                            grid.Columns["qty"].Focus();
                        });
                    }
                    CheckOneStockWarn(data, index + 1, Goodslist, grid);
                });
            });

        }


        /// <summary>
        /// 	逐行检查库存
        /// </summary>
        /// <param name="data">返回商品数据集</param>
        /// <param name="index">开始判断行的索引</param>
        /// <param name="Goodslist">通过检查的商品</param>
        /// <param name="grid">表格对象</param>
        private void CheckOneStockWarn(IList data, int index, IList Goodslist, DataGrid grid = null)
        {
            // The chain ends when every item is checked or when the next item would fall past the
            // grid's last row. For example, with 5 picks, selected row 498 and 500 rows, it stops
            // at index 2, so only 2 items reach AfterPTypeSelector.
            if (index >= data.Count || grid.SelectedRowIndex + index >= grid.RowCount)
            {
               this.AfterPTypeSelector(Goodslist, grid);
                // The accepted list is cleared after use, so the next run starts empty.
                Goodslist.Clear();
                return;
            }
            int k = index;
            IHashObject obj = (IHashObject)data[k];
            CheckOneStockNegt(data, obj, k, Goodslist, grid);
        }

        internal void AfterPTypeSelector(IList data, DataGrid grid = null)
        {
            // Nothing is done for an empty list.
            if (data == null || data.Count == 0)
            {
                return;
            }
            var Ptypelist = new HashObjectList();
            foreach (IHashObject Pdata in data)
            {
               // Items with "sonnum" not 0 are skipped. Only those with 0 become rows.
               if (Pdata.GetValue<int>("sonnum") == 0)
               { 

                   IHashObject ptypeInfo = LoadOnePtype(Pdata);
                   Ptypelist.Add(ptypeInfo);
               }
            }
            // LoopGoodsNumberRunner puts the new rows into the grid.
            LoopGoodsNumberRunner.Run(this.Form.Grid, Ptypelist, this.Form, false);
        }

        private IHashObject LoadOnePtype(IHashObject row)
        {
            IHashObject newRowData =new HashObject();
            string ptypeId = row.GetValue<string>("ptypeid",string.Empty);
            newRowData["ptypeid"] = ptypeId;
            // The gift record ID, names and codes are copied as they are from the selector item.
            newRowData["fguid_gift"] = row.GetValue<string>("fguid_gift", string.Empty);
            newRowData["pfullname"] = row.GetValue<string>("pfullname", string.Empty); 
            newRowData["pusercode"] = row.GetValue<string>("pusercode", string.Empty);
           
            if (SysData.TraDevVersion == 2 && !VchTypeHelper.NoDetailVchtypes(vchType))
            {
                
                    // Detail codes are cleared for kinds 1 and 2, or when IspgManCode accepts kind
                    // 0, and only in mode 2 for bill types that carry them.
                    if (CarpaClient.Vch.ClientBillUtils.IspgManCode(row.GetValue<int>("pgmancode", 0), 0) || row.GetValue<int>("pgmancode", 0) == 1 || row.GetValue<int>("pgmancode", 0) == 2)
                    {
                        ClearpgDetailData(newRowData);
                    }
                      
            }

            if (SysData.TraDevVersion == 3 && !VchTypeHelper.NoSNVchtypes(vchType))
            {
                ClearSnData(newRowData);
            }
            // newRowData has no qty yet, so 0 is passed and SetSYSDEFAULTQTY decides whether it
            // becomes 1. Type 1 products always get 1.
            if (SetSYSDEFAULTQTY(row, newRowData.GetValue<decimal>("qty")))
            {
                newRowData["qty"] = 1;
            }
            if (row.GetValue<string>("ptypetype", string.Empty) == "1")
            {
                newRowData["qty"] = 1;
            }
            if (!CustomString.Empty(ptypeId))
            {
                // The product ID is added only once.
                if (!ptypeList.Contains(ptypeId)) ptypeList.Add(row.GetValue<string>("ptypeid"));
            }
            newRowData["unit"] = row.GetValue<int>("ucode",0);
            newRowData["uname"] = ClientBillUtils.GetUnitBaseInfo("name", newRowData.GetValue<string>("ptypeid"), row.GetValue<int>("ucode"));
            newRowData["urate"] = row.GetValue<decimal>("urate", 0);
            newRowData["pgmancode"] = row.GetValue<int>("pgmancode", 0);
            newRowData["pgholinqty"] = 0;
            newRowData["snmancode"] = row.GetValue<int>("snmancode", 0);
            newRowData["kwmancode"] = row.GetValue<int>("kwmancode", 0);
            newRowData["ptypetype"] = row.GetValue<int>("ptypetype", 0);
            newRowData["costmode"] = row.GetValue<int>("costmode",0);
            newRowData["qty_gift"] = row.GetValue<int>("qty_gift", 0);
            newRowData["date_begin"] = row.GetValue<string>("date_begin", String.Empty);
            newRowData["date_end"] = row.GetValue<string>("date_end", String.Empty);
            newRowData["ubarcode"] = row.GetValue<string>("ubarcode", String.Empty);

            newRowData["kwtypeid"] = row.GetValue<string>("kwtypeid", string.Empty);
            newRowData["kwusercode"] = row.GetValue<string>("kwusercode", string.Empty);
            newRowData["kwfullname"] = row.GetValue<string>("kwfullname", string.Empty);

            return newRowData;
        }
        /// <summary>
        /// 清空明细码
        /// </summary>
        /// <param name="nrow"></param>
        private void ClearpgDetailData(IHashObject nrow)
        {
            // Only in mode 2: qty, piece counts and the detail string are zeroed so they can be
            // entered again.
            if (SysData.TraDevVersion != 2) return;
            nrow["qty"] = 0;
            nrow["pgholqty"] = 0;
            nrow["pgholinqty"] = 0;
            nrow["pgdetailstr"] = string.Empty;
        }

        private void ClearSnData(IHashObject nrow)
        {
            // Only in mode 3: qty goes to 0 and the serial list is dropped.
            if (SysData.TraDevVersion != 3) return;
            nrow["qty"] = 0;
            nrow["sndetails"] = null;
        }
        /// <summary>
        /// 检查是否输入数量是默认1
        /// </summary>
        /// <param name="row"></param>
        /// <param name="qty"></param>
        /// <returns></returns>
        private bool SetSYSDEFAULTQTY(IHashObject row, decimal qty)
        {
            // Answers whether a default qty of 1 applies. A qty already set, or the setting off,
            // gives false.
            if (qty != 0)
            {
                return false;
            }
            if (!SysCon.QtyDefault)
            {
                return false;
            }
            // Detail-code kind 1 in mode 2 gets no default, because its qty comes from the codes.
            if ((((SysData.TraDevVersion == 2) && !VchTypeHelper.NoDetailVchtypes(this.vchType)) && row.GetValue<int>("pgmancode") == 1))
            {
                return false;
            }
            // In mode 3, types that drop serials get 1, serial-managed products on serial types
            // get none, and all others get 1.
            if (SysData.TraDevVersion == 3)
            {
                if (VchTypeHelper.SntoNosn(this.vchType))
                {
                    return true;
                }
                if (!VchTypeHelper.NoSNVchtypes(vchType) && (row.GetValue<int>("snmancode") == 1))
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region 右键菜单事件

        internal void DoPopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // The serial menu item is added only in mode 3 for bill types that use serials.
            if (SysData.TraDevVersion == 3 && !VchTypeHelper.NoSNVchtypes(this.vchType))
            {
                IList<IHashObject> menuItemPtys = new List<IHashObject>();
                bool bFlag = true;


                var rowData = this.Form.Grid.SelectedRowData;
                if (rowData == null)
                {
                    bFlag = false;
                }
                else
                {
                    int ptypeType = rowData.GetValue<int>("ptypetype");
                    int costmode = Convert.ToInt32(AppUtilsClient.GetCostModel(rowData.GetValue<string>("ptypeid", string.Empty)));
                    // The item is disabled when no row is selected, for type 1 products, and for
                    // cost modes 1 and 2.
                    if (ptypeType == 1 || costmode == 1 || costmode == 2)
                    {
                        bFlag = false;
                    }
                }
                menuItemPtys.Add(new HashObject(new[] { "text", "begingroup", "IsEnabled" }, new object[] { "序列号", true, bFlag }));
                PopupMenu grid_pm = e.PopupMenu;
                for (int i = 0; i < menuItemPtys.Count; i++)
                {
                    var hash = menuItemPtys[i];
                    MenuItem menuItemPty = new Galbenia.Windows.Controls.MenuItem()
                    {
                        BeginGroup = hash.GetValue<bool>("begingroup"),
                        Text = hash.GetValue<string>("text"),
                        IsEnabled = hash.GetValue<bool>("IsEnabled")
                    };
                    menuItemPty.Click += new EventHandler(GridPopopMenuClick);
                    // A new MenuItem is built on each load, but it is added only if the menu does
                    // not already hold a matching item.
                    if (!ClientBillUtils.CheckContainsMenuItem(grid_pm, menuItemPty))
                    {
                        grid_pm.Items.Add(menuItemPty);
                    }
                }
            }

        }

        internal void GridPopopMenuClick(object sender, System.EventArgs e)
        {

            var subItem = sender as MenuItem;
            // Items are matched by their text.
            switch (subItem.Text)
            {
                case "序列号":
                    {
                            // Flag 0 with the sentinel cost, so serial entry works from the row's
                            // own values.
                            bool isRowClick = true; SnInput(0, this.Form.Grid, this.Form.Grid.SelectedRowData, this.Form.Grid.SelectedRowIndex, -9999999999m, "","","", isRowClick);
                        return;
                    }
            }
        }
        #endregion

        internal void TcKwSelectedOrEnter(GraspControls.GraspXWSelectorEdit edit, Carpa.Collections.IHashObjectList list, bool isSelected)
        {
            // Only mode 4 handles flavours, and an empty pick does nothing.
            if (SysData.TraDevVersion != 4) return;
            if (list.Count < 1) return;
            this.LoopKwtypeList(list, 0);
        }

        private void LoopKwtypeList(IHashObjectList selectKwtypeList, int index)
        {
            // Recursion ends after the last pick, or when the selected row has no product.
            if (index == selectKwtypeList.Count) return;

            int curIndex = this.Form.Grid.SelectedRowIndex;
            // Works on a clone of the selected row, so each pick copies the product with its own
            // flavour.
            IHashObject rowData = this.Form.Grid.SelectedRowData == null ? new HashObject() : this.Form.Grid.SelectedRowData.Clone();
            if(string.IsNullOrEmpty(rowData.GetValue<string>("ptypeid",string.Empty)))
            {
                return;
            }
           
            IHashObject row = selectKwtypeList[index];
            rowData["kwusercode"] = row.GetValue<string>("kwusercode", string.Empty);
            rowData["kwfullname"] = row.GetValue<string>("kwfullname", string.Empty);
            rowData["kwtypeid"] = row.GetValue<string>("kwtypeid", string.Empty);
            
            bool isModify = false;
            // For example, selected row 4 and three picks fill rows 4, 5 and 6: index 0 overwrites
            // row 4 and the others insert rows. Past the end, a row is appended first when the
            // default row count is above 1.
            int newRowIndex = curIndex + index;
            if (newRowIndex >= this.Form.Grid.RowCount && this.Form.Grid.DefaultRowCount > 1)
            {
                isModify = true;
            }
            IHashObject originalRowData = this.Form.Grid.FindRowData(newRowIndex);
            if (index == 0 || originalRowData == null)
            {
                if (isModify) this.Form.Grid.GridInsertRowAt(newRowIndex);
                this.Form.Grid.ModifyRowData(newRowIndex, rowData, true);
            }else
            {              
                this.Form.Grid.InsertRowData(newRowIndex, rowData);
            }
           
            //回到原来的焦点行
            if (index + 1 == selectKwtypeList.Count)
            {
                this.Form.Grid.SelectedRowIndex = newRowIndex;
            }
            else
            {
                this.Form.Grid.SelectedRowIndex = curIndex;
            }
            // Batch-cost rows stop here for batch selection. ShowBathPtype carries the recursion
            // on afterwards.
            if (rowData.GetValue<int>("costmode", 0) == (int)CostModel.BathCost)
            {
                ShowBathPtype(selectKwtypeList,index,this.Form.Grid,rowData,newRowIndex);
                return;
            }
            this.LoopKwtypeList(selectKwtypeList, index + 1);
        }

        private void ShowBathPtype(IHashObjectList selectKwtypeList, int index,DataGrid grid,IHashObject rowData,int mIndex)
        {
            // Parameters come from the header and the row. Missing Ktype2, Btype or HidBillType
            // controls give empty values or 0.
            var goodsBathAction = new PtypeGoodsBacthAction();
            IHashObject sendArg = new HashObject();
            sendArg["vchtype"] = this.vchType;
            sendArg["ktypeid"] = this.Form.FindControl<GraspXWSelectorEdit>("Ktype") == null ?
                (object)string.Empty : this.Form.FindControl<GraspXWSelectorEdit>("Ktype").Value;
            goodsBathAction.PageParams["sltypeid"] = rowData.GetValue<string>("sltypeid", string.Empty);
            sendArg["ktypeid2"] = this.Form.FindControl<GraspXWSelectorEdit>("Ktype2") == null ?
                (object)string.Empty : this.Form.FindControl<GraspXWSelectorEdit>("Ktype2").Value;
            sendArg["billtype"] = this.Form.FindControl<HiddenField>("HidBillType") == null ?
                (object)0 : this.Form.FindControl<HiddenField>("HidBillType").Value;
            goodsBathAction.PageParams["ptypeid"] = rowData["ptypeid"];
            goodsBathAction.PageParams["ktypeid"] = ClientBillUtils.SelectPtypeGoodsBatchGetKtype(grid.Name, sendArg, rowData, false);
            goodsBathAction.PageParams["btypeid"] = this.Form.FindControl<GraspXWSelectorEdit>("Btype") == null ?
                (object)string.Empty : this.Form.FindControl<GraspXWSelectorEdit>("Btype").Value;
            goodsBathAction.PageParams["kwtypeid"] = rowData.GetValue<string>("kwtypeid", string.Empty);
            goodsBathAction.PageParams["pubmode"] = ClientBillUtils.GetBatchPubMode(this.vchType);
            goodsBathAction.PageParams["vchtype"] = this.vchType;
            goodsBathAction.PageParams["kwmancode"] = rowData.GetValue<int>("kwmancode",0);
            if (SysData.TraDevVersion == 4)
            {
                // In mode 4, a show flag of 0 or more skips the dialog and uses GoodsTemp
                // directly.
                int showFlag = goodsBathAction.GetShowBatchFlag();
                if (showFlag >= 0)
                {
                    this.DealSelectPtypeInfo(rowData, goodsBathAction.GoodsTemp);
                    grid.ModifyRowData(mIndex, rowData, true);
                    this.LoopKwtypeList(selectKwtypeList, index + 1);
                    this.SetGridRowFocus(Form.Grid);
                    return;
                }
            }
            goodsBathAction.ExecuteModal();
            // OK and Cancel both apply GoodsTemp and move on to the next pick. Only OK moves focus
            // through SetGridRowFocus.
            goodsBathAction.Form.Ok += (sender1, e) =>
            {
                this.DealSelectPtypeInfo(rowData, goodsBathAction.GoodsTemp);
                grid.ModifyRowData(mIndex, rowData, true);
                this.LoopKwtypeList(selectKwtypeList, index + 1);
                this.SetGridRowFocus(Form.Grid);
            };
            goodsBathAction.Form.Cancel += (sender2, e2) =>
            {
                this.DealSelectPtypeInfo(rowData, goodsBathAction.GoodsTemp);
                grid.ModifyRowData(mIndex, rowData, true);
                this.LoopKwtypeList(selectKwtypeList, index + 1);
            };
        }
    }

}
