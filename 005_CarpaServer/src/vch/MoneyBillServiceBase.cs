/*
 * Drives one money bill type from page setup to audit: it fills the page context, builds new
 * bills, steps to the previous or next saved bill, loads an index row and its detail rows into one
 * map for the page, looks up account rows for the grid, and saves, deletes and audits bills. Every
 * method except IfBillAuditing shares the one DbHelper made in the constructor, including its open
 * transaction and the parameters queued with AddParameter, which the code expects the next execute
 * call on that helper to pick up. Saving runs the check hooks, then the index, then the details in
 * one transaction, and may then audit in a second one. Subclasses override the Initialize hooks to
 * put head, grid and menu field lists into the context, which loading and saving read back.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.vch
{
    /// <summary>
    /// 单据主控类
    /// </summary>
    /// <remarks>
    /// 有关核心部分的命名都须统一前缀以免冲突。如：_VchCode，而不是_Vchcode
    /// </remarks>
    public class MoneyBillServiceBase : IMoneyBillService, IDisposable
    {
        #region 数据访问/事件交互

        /// <summary>
        /// Bill type code kept as text. It is compared with "4" and "66", passed through
        /// Convert.ToInt32 for some helpers, and written straight into the previous/next SQL, so it
        /// has to hold numeric text.
        /// </summary>
        public string _VchType;
        /// <summary>
        /// The one helper this instance owns from construction until Dispose. Loading, saving,
        /// deleting and auditing all run on it, so an open transaction on it spans every call made
        /// between BeginTransaction and Commit or Rollback.
        /// </summary>
        public DbHelper _dbHelper;

        /// <summary>
        /// Page service whose Context dictionary carries values both ways: InitializeBill and the
        /// hooks write into it for the page, and LoadBillDetail and SaveCheckBillIndex later read
        /// the field lists back from it.
        /// </summary>
        public PageService _Service;

        /// <summary>
        /// Incoming page values. NewLoadBill reads every header field and the details list from
        /// here, so the caller has to set it before calling that method.
        /// </summary>
        public IHashObject PageParams
        {
            set { _PageParams = value; }
            get { return _PageParams; }
        }

        /// <summary>
        /// Lets Dispose run its cleanup once; later calls find it already true and do nothing.
        /// </summary>
        private bool _disposed=false;

        /// <summary>
        /// Starts as an empty map, so GetValue calls in NewLoadBill still have a map to read when
        /// PageParams was never assigned.
        /// </summary>
        public IHashObject _PageParams = new HashObject();  //页面参数

        /// <summary>
        /// Ordered pairs of column name and default value. Each detail row built by LoadBillDetail
        /// and each lookup row built by QueryGridBaseInfo_InitRow has exactly these columns, in
        /// this order.
        /// </summary>
        public IHashObjectList _GridFields = new HashObjectList(); //Grid列的默认值(参考资料)

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pgService">系统页面服务</param>
        /// <param name="strVchType">单据类型</param>
        public MoneyBillServiceBase(PageService pgService,string strVchType)
        {
            // Only the type code and the page service come from the caller. The helper and the
            // grid column list are built here for each instance.
            _VchType = strVchType;
            // Each instance opens its own helper here and keeps it until Dispose.
            _dbHelper = AppUtils.CreateDbHelper();
            _Service = pgService;

            #region GridField
            // Text columns default to "" and the three amount columns default to 0, so a loaded
            // row that lacks an amount shows zero rather than empty text.
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "typeid", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "usercode", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "fullname", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "firstfullname", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "total", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "jtotal", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "dtotal", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "comment", "" }));
            #endregion
        }



        /// <summary>
        /// Standard dispose pattern. The true flag tells Dispose(bool) that managed members may
        /// still be touched. No finalizer is declared in this class.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The guard makes a repeated Dispose call a no-op, so the connection, command and
            // helper are released at most once.
            if (!this._disposed)
            {
                if (disposing)
                {
                    //清理托管资源
                    this._dbHelper.Connection.Dispose();
                    // Connection, then command, then the helper itself are released in that order,
                    // and only when called from Dispose().
                    this._dbHelper.Command.Dispose();
                    this._dbHelper.Dispose();
                }
            }
            // Set outside the if, so after the first call the object counts as disposed whichever
            // flag was passed.
            _disposed = true;
        }
        #endregion

        #region 单据初始化
        /// <summary>
        /// 初始化单据，是页面的能力
        /// </summary>
        /// <returns></returns>
        public void InitializeBill()
        {
            // Fills the context the page reads on open. The type code comes first, then the title
            // from the type's "name" entry, then the save-after-recode flag, then the three hooks,
            // then config and limits. LoadBillFromBtn calls this on every step so that
            // InfoMenuField is set before LoadBillDetail reads it.
            _Service.Context["VchType"] = _VchType;
            _Service.Context["BillTitle"] = VchServiceUtils_BaseInfo.GetVchTypeInfo(_dbHelper, _VchType)["name"].ToString();
            // The flag is true only when user config syscon 146 reads "0". Any other value,
            // including a custom one, gives false.
            _Service.Context["AllowSaveWhenRecode"] = (AppUtils.CheckUserConfig("syscon", "146", "0") == "0") ? true : false;//BillConstraint.EnableSaveWhenReocdeModified。是否反审后才能修改
            InitializeHead();
            InitializeGrid();
            InitializeMenu();
            VchServiceUtils_Config.SetVchConfig(_dbHelper, _VchType, _Service.Context);
            VchServiceUtils_Limit.SetVchLimit(_dbHelper, _VchType, _Service.Context);
        }
        #endregion

        #region 初始化单据 表头/列表/菜单

        /// <summary>
        /// 初始化头部结构
        /// </summary>
        protected virtual void InitializeHead()
        {
            // The base class has no head fields. With null here SaveCheckBillIndex stops after its
            // fixed checks and never calls CheckBtype or CheckKtype.
            _Service.Context["InfoHeadField"] = null;
        }
        /// <summary>
        /// 初始化Grid结构
        /// </summary>
        protected virtual void InitializeGrid()
        {
            //数据源列表。 _GridField用来表示界面显示的grid列。
            //InfoGridField 对应于数据库的字段，显示在界面上的基本上都是通过函数得到的，和界面显示的_GridField对应。(InfoGridField通过SQL都可以找到，而_GridField里的很多列是在GridFieldFill填入的，通过函数得到的)
            //界面列基本上和数据库给的详细信息列相同，但部分列需要存储过程执行后返回
            _Service.Context["InfoGridField"] = null;
        }
        /// <summary>
        /// 初始化菜单
        /// </summary>
        protected virtual void InitializeMenu()
        {
            // The base class has no menu. While this stays null, LoadBillDetail skips every
            // usedtype 2 row, so cash, bank and ticket are not copied onto the bill.
            _Service.Context["InfoMenuField"] = null;
        }
        #endregion

        #region 单据新建/加载/刷新
        /// <summary>
        ///  新建单据 （页面的能力）
        /// </summary>
        /// <returns></returns>
        public virtual IHashObject NewBill()
        {
            // Blank bill for manual entry. It takes the date from the type's config rather than
            // today, leaves the header ids empty, and carries no details key.
            IHashObject Bill = new HashObject();
            Bill["vchtype"] = _VchType;
            Bill["date"] = VchServiceUtils_Config.GetBillDate(_VchType);
            // A number is generated up front only when system setting 13 equals 1. Otherwise it
            // stays "" and is typed in by the user or left empty.
            Bill["number"] = AppUtils.CheckSysCon(13, 0) == 1 ? GetVchNumber(Bill) : "";
            // "1" tells SaveBill to call FZModifyVchnumber after saving so the numbering sequence
            // moves on. For example a generated number gives "1", and "" gives "0".
            Bill["isnewnumber"] = string.IsNullOrEmpty(Bill["number"].ToString()) ? "0" : "1";
            Bill["etypeid"] = "";
            Bill["efullname"] = "";
            Bill["dtypeid"] = "";
            Bill["dfullname"] = "";
            Bill["summary"] = "";
            Bill["comment"] = "";
            //多门店账务管理 如果当前门店是总店并且门店字段需要默认当前门店号
            string JmBill_BranchDataFeild = VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType));
            // The helper returns the name of the branch field for this type. For a branch operator
            // with a non-empty name, that field gets the user's branch id and the matching name
            // key gets the branch name: bcfullname2 when the field is bctypeid2, bcfullname for
            // any other field name.
            if (AppUtils.UserInfo.IsJmOperator && !string.IsNullOrEmpty(JmBill_BranchDataFeild))
            {
                Bill[JmBill_BranchDataFeild] = AppUtils.UserInfo.BranchID;     //JmBill_BranchDataFeild=“branchid”
                if (JmBill_BranchDataFeild == "bctypeid2")
                    Bill["bcfullname2"] = AppUtils.UserInfo.BranchName;
                else
                    Bill["bcfullname"] = AppUtils.UserInfo.BranchName;
            }
            // Types 4 and 66 get phid 4 and 7. Other types get no phid key, and SaveBillIndex then
            // sends phid 0 through its GetValue default. These same two types have their
            // gatheringdly rows deleted when a loaded bill is saved again.
            if (_VchType == "4")
            {
                Bill["phid"] = 4;
            }
            else if (_VchType == "66")
            {
                Bill["phid"] = 7;
            }
            // Draft-delete prompt from system setting 85, plus the two delete limits copied from
            // the user's rights. YWCG_XGTRCG also decides whether LoadBillFromBtn_GetVchCode shows
            // other users' drafts.
            Bill["delDraftTip"] = (AppUtils.CheckSysCon(85, 0) == 1 ? true : false);
            Bill["draftDel"] = UserLimit.YWCG_SCCG;
            Bill["draftOtherDel"] = UserLimit.YWCG_XGTRCG;
            // "A" marks a new bill. LoadBill sets "M", and SaveBillIndex checks for "M" before it
            // clears linked gatheringdly rows.
            Bill["EditState"] = VchCodeChangeState.A.ToString();
            //这是复制的原单单和上张单中的lastinputno，操作员
            Bill["UserID"] = AppUtils.UserInfo.UserID;
            // The entering user is both UserID and inputno. SaveBillIndex sends inputno from the
            // current user again, whatever value this key holds by then.
            Bill["inputno"] = AppUtils.UserInfo.UserID;
            Bill["inputnoname"] = AppUtils.UserInfo.UserName;
            
            return Bill;
        }

        /// <summary>
        /// 公共增加：新单据、原单复制、开单取款
        /// </summary>
        /// <returns></returns>
        public virtual IHashObject NewLoadBill()
        {
            // Shared builder for new, copied and withdrawal bills. Unlike NewBill it dates the
            // bill today, copies header ids and names, the business partner, the branch, phid and
            // details from PageParams, and adds no branch defaults for branch operators.
            IHashObject Bill = new HashObject();
            Bill["vchtype"] = _VchType;
            Bill["date"] = AppUtils.GetCruDate();
            Bill["number"] = AppUtils.CheckSysCon(13, 0) == 1 ? GetVchNumber(Bill) : "";
            Bill["isnewnumber"] = string.IsNullOrEmpty(Bill["number"].ToString()) ? "0" : "1";
            //将传进来的值赋值Bill
            Bill["etypeid"] = PageParams.GetValue<string>("etypeid");
            Bill["efullname"] = PageParams.GetValue<string>("efullname");
            Bill["dtypeid"] = PageParams.GetValue<string>("dtypeid");
            Bill["dfullname"] = PageParams.GetValue<string>("dfullname");
            Bill["summary"] = PageParams.GetValue<string>("summary");
            Bill["comment"] = "";
            Bill["bctypeid"] = PageParams.GetValue<string>("bctypeid");
            Bill["bcfullname"] = PageParams.GetValue<string>("bcfullname");
            Bill["btypeid"] = PageParams.GetValue<string>("btypeid");
            Bill["bfullname"] = PageParams.GetValue<string>("bfullname");

            Bill["delDraftTip"] = (AppUtils.CheckSysCon(85, 0) == 1 ? true : false);
            Bill["draftDel"] = UserLimit.YWCG_SCCG;
            Bill["draftOtherDel"] = UserLimit.YWCG_XGTRCG;
            Bill["EditState"] = VchCodeChangeState.A.ToString();
            //这是复制的原单单和上张单中的lastinputno，操作员
            Bill["UserID"] = AppUtils.UserInfo.UserID;
            Bill["inputno"] = AppUtils.UserInfo.UserID;
            Bill["inputnoname"] = AppUtils.UserInfo.UserName;
            // Unlike NewBill, phid is taken from the caller for any type instead of being set from
            // the type code.
            Bill["phid"] = PageParams.GetValue<string>("phid");

            // Taken as a plain IList so the caller's prepared grid rows pass through untouched.
            // SaveBillDetail later walks this list and casts each item to HashObject.
            Bill["details"] = PageParams.GetValue<IList>("details");
            
            return Bill;
        }

        /// <summary>
        /// Handles the previous/next buttons. The result map holds returndata -1 with a message
        /// when there is no neighbour or anything fails, or returndata 0 plus the loaded bill under
        /// "bill".
        /// </summary>
        public virtual IHashObject LoadBillFromBtn(IHashObject Params)
        {
            // Runs first so the menu field list is in the context before LoadBill reaches
            // LoadBillDetail.
            InitializeBill();
            IHashObject objResult = new HashObject();

            int vchCode = 0;

            try
            {
                vchCode = LoadBillFromBtn_GetVchCode(Params);   //传入单据编号
                if (vchCode == 0)
                {
                    //说明V2中没找到当前页面要求的已保存的单据
                    objResult["returndata"] = -1;
                    // Only loadtag -1 counts as "previous". Any other value, including a missing
                    // one, reports the "next" message.
                    objResult["returnmessage"] = Params.GetValue<int>("loadtag") == -1 ? "未找到上一张单据！" : "未找到下一张单据！";
                }
                else
                {
                    //加载已经保存的单据
                    objResult["bill"] = LoadBill(vchCode, 0);
                    // LoadBill returns a map holding only vchcode when the index or detail load
                    // fails, and this branch still reports success in that case.
                    objResult["returndata"] = 0;
                    objResult["returnmessage"] = "";
                }
            }
            catch
            {
                // Every exception, SQL errors included, becomes this one message. It is neither
                // rethrown nor logged.
                objResult["returndata"] = -1;
                objResult["returnmessage"] = "加载单据错误！";
            }
            return objResult;
        }
        /// <summary>
        /// 获得上一张或下一张单据编号
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        public virtual int LoadBillFromBtn_GetVchCode(IHashObject Params)
        {

            // Builds and runs one SQL batch. It prepares three rights tables, then selects the
            // nearest vchcode of the same type below (previous) or above (next) the current one,
            // among drafts or among saved bills, limited to the user's branches. It returns 0 when
            // nothing is found.
            string strSQL = "";
            int inVchCode = Params.GetValue<int>("vchcode");
            int inDraft = Params.GetValue<int>("draft");

            // Each temp table is created only if it does not already exist for this session, so
            // repeated steps on the same connection reuse the first result.
            strSQL += "IF OBJECT_ID('tempdb..#branch') IS NULL ";
            // Branch operators pass their own branch id. Other users pass "%" so the function
            // covers every branch they may see.
            strSQL += string.Format(" select * into #branch from  FN_GetPowerRangeBCList('{0}','{1}'); ", AppUtils.UserInfo.UserID, AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID : "%"); //取到当前用户能够查看的门店，如果当前门店不是总店，查找门店挡墙门店
            strSQL += " IF OBJECT_ID('tempdb..#btype') IS NULL  ";
            strSQL += string.Format(" select * into #btype from FN_GetPowerRangeBList('{0}','%','1,2,3,4,6,7'); ", AppUtils.UserInfo.UserID);
            strSQL += " IF OBJECT_ID('tempdb..#employee') IS NULL  ";
            strSQL += string.Format(" select * into #employee from FN_GetPowerRangeEList('{0}','%');", AppUtils.UserInfo.UserID);

            //按上张
            if (Params.GetValue<int>("loadtag") == -1)
            {
                if (inVchCode == 0)
                {
                    // A new bill has code 0, so "previous" uses 9999999 as the ceiling. For
                    // example, with saved codes 5, 8 and 12 and current 0, MAX below 9999999 gives
                    // 12. "Next" from 0 gives MIN above 0, which is 5.
                    inVchCode = 9999999;
                }
                // draft 1 walks drafts only. Any other draft value walks the saved states 2 and 4,
                // the same states LoadBillDetail reads from dlya.
                if (inDraft == 1)
                    strSQL += String.Format("select max(n.Vchcode) VchCode " +
                                        "from Dlyndx n where n.draft =1 and n.vchcode<{0} and n.vchtype={1} ", inVchCode, _VchType);
                else
                    strSQL += String.Format("select max(n.vchcode) vchcode from dlyndx n where n.draft in (2, 4) and n.vchcode<{0} and n.vchtype={1} ", inVchCode, _VchType);     
            }
            else
            {
                // Same filters as the previous branch, but MIN with > looks forward.
                if (inDraft == 1)
                    strSQL += String.Format("select Min(n.Vchcode) VchCode " +
                                        "from Dlyndx n where n.draft =1 and n.vchcode>{0} and n.vchtype={1} ", inVchCode, _VchType);
                else
                    strSQL += String.Format("Select Min(n.Vchcode) VchCode from Dlyndx n where n.draft in (2, 4) and n.vchcode>{0} and n.Vchtype={1} ", inVchCode, _VchType);
            }

            //门店权限
            if (AppUtils.UserInfo.IsJmOperator)
                strSQL += string.Format(" and (n.branchid='{0}' or n.branchid2='{0}') ", AppUtils.UserInfo.BranchID);
            else
                strSQL += " and exists(Select 1 from #branch bc Where bc.branchid=n.branchid or bc.branchid=n.branchid2) ";

            // For drafts, a user without the right to edit others' drafts only steps through
            // drafts whose InputNo is their own id.
            if (inDraft == 1 && !UserLimit.YWCG_XGTRCG)
                strSQL += "and (n.InputNo='" + AppUtils.UserInfo.UserID + "' ) ";

            // ExecuteSQL returns the last select's result, and that select ends with the filters
            // added after it.
            DataTable dt = _dbHelper.ExecuteSQL(strSQL);
            // An aggregate over no rows still returns one row holding NULL, so the empty-text test
            // is what detects "not found". Both cases return 0, which the caller treats as
            // missing.
            if (dt.Rows.Count == 0 || string.IsNullOrEmpty(dt.Rows[0][0].ToString()))
                return 0;
            else
                return Convert.ToInt32(dt.Rows[0][0]);

        }


        /// <summary>
        /// Reads the index row and then the detail rows into one map and marks it as an existing
        /// bill. If either step fails, the returned map holds only vchcode, so callers can check
        /// for keys such as "details".
        /// </summary>
        public virtual IHashObject LoadBill(int VchCode, int LoadTag)
        {
            IHashObject Bill = new HashObject();


            // Short-circuit order matters. LoadBillDetail reads draft, vchtype and redword from
            // the map that LoadBillIndex fills, so details are loaded only after the index has
            // succeeded.
            if (LoadBillIndex(VchCode, Bill) < 0 || LoadBillDetail(VchCode, Bill) < 0)
            {
                Bill = new HashObject();
                Bill["vchcode"] = VchCode;
                return Bill;
            }
            // "M" puts the page in modify mode. SaveBillIndex uses it, together with types 4 and
            // 66, to clear linked gatheringdly rows.
            Bill["EditState"] = VchCodeChangeState.M.ToString();
            Bill["delDraftTip"] = (AppUtils.CheckSysCon(85, 0) == 1 ? true : false);
            Bill["draftDel"] = UserLimit.YWCG_SCCG;
            Bill["draftOtherDel"] = UserLimit.YWCG_XGTRCG;
            Bill["UserID"] = AppUtils.UserInfo.UserID;
            return Bill;
        }
        /// <summary>
        /// 加载单据索引
        /// </summary>
        /// <param name="VchCode"></param>
        /// <param name="Bill"></param>
        public virtual int LoadBillIndex(int VchCode, IHashObject Bill)
        {

            // Returns -1 when the query throws, -2 when no index row exists, and 0 once the map is
            // filled. The select adds display names through lookups on employee, department,
            // partner, stock, branch and input user ahead of every DlyNdx column.
            string strSQL = "";

            strSQL += "Select ";
            strSQL += "(Select fullname From Employee Where typeid = n.EtypeId) as efullname,";
            strSQL += "(Select fullname From Department Where typeid = n.DtypeId) as dfullname,";
            strSQL += "(Select fullname From Btype Where typeid = n.BtypeId) as bfullname,";
            strSQL += "(Select fullname From Stock Where typeid = n.KtypeId) as kfullname,";
            strSQL += "(Select fullname From Stock Where typeid = n.KtypeId2) as kfullname2,";
            // Exposes branchid and branchid2 again as bctypeid and bctypeid2, the keys the page
            // and SaveBillIndex use for the branch.
            strSQL += "branchid as bctypeid,branchid2 as bctypeid2,";
            strSQL += "(Select fullname From branch Where branchid = n.branchid) as bcfullname,";
            strSQL += "(Select fullname From branch Where branchid = n.branchid2) as bcfullname2,";
            strSQL += "(Select fullname From Employee Where typeid = n.inputno) as inputnoname,";
            strSQL += "n.* From DlyNdx n Where VchCode=" + VchCode.ToString();

            DataTable dt;
            try
            {
                dt = _dbHelper.ExecuteSQL(strSQL);
            }
            catch
            {
                return -1;
            }

            if (dt.Rows.Count == 0) return -2;
            //索引信息
            foreach (DataColumn column in dt.Columns)
            {
                // Column names are lowercased so later lookups such as "draft" and "number" match.
                // If two columns differ only in case, the later one overwrites the earlier.
                Bill[column.ColumnName.ToLower()] = dt.Rows[0][column];
            }

            //对草稿计算单据号 
            if (Bill.GetValue<int>("draft") == 1 && string.IsNullOrEmpty(Bill.GetValue<string>("number")) && AppUtils.CheckSysCon(13, 0) == 1)
            {
                Bill["number"] = VchServiceUtils_BaseInfo.GetVchNumber(Bill, _Service);
                Bill["isnewnumber"] = string.IsNullOrEmpty(Bill["number"].ToString()) ? "0" : "1";
            }
                
            // The audit state is stored on the bill. SaveBillIndex treats -1 as a signal to clear
            // pending audit records before saving.
            Bill["auditstate"] = AppUtils.GetAuditState(VchCode, false); //审核状态
            return 0;

        }
        /// <summary>
        /// //加载单据详细信息，表格内容
        /// </summary>
        /// <param name="VchCode"></param>
        /// <param name="Bill"></param>
        public virtual int LoadBillDetail(int VchCode, IHashObject Bill)
        {
            // Saved bills (draft 2 or 4) read their rows from dlya and get a sign from GetCalcSign
            // based on type, draft and redword. All others read bakdly and keep sign 1. Rows with
            // usedtype 1 become grid rows. Rows with usedtype 2 feed cash, bank and ticket on the
            // bill.
            string strSQL = "";
            string strDeatilTableName = ""; //对应的表有两个（草稿的表和保存的表）
            int CalcSign = 1;

            if (Bill["draft"].ToString() == "2" || Bill["draft"].ToString() == "4")
            {
                strDeatilTableName = "dlya";
                // Needs "redword" on the bill, so this branch relies on LoadBillIndex having
                // copied that column from DlyNdx.
                CalcSign = VchServiceUtils_Data.GetCalcSign(Bill["vchtype"].ToString(), Convert.ToInt32(Bill["draft"]), Bill["redword"].ToString(), "");
            }
            else
                strDeatilTableName = "bakdly";

            strSQL = "";
            strSQL += "select b.*, ";
            strSQL += "a.typeid,a.usercode,a.fullname ";
            // Left join on branch and typeid, so a detail row whose account is not found still
            // comes back, without the atype name columns.
            strSQL += "from " + strDeatilTableName + " b left join atype a on a.branchid=b.branchid And a.typeid=b.atypeid ";
            strSQL += "where vchcode= " + VchCode.ToString() + " ";
            // Ordering by dlyorder keeps rows in the order they were entered, and that order is
            // the grid's row order.
            strSQL += "Order by dlyorder";


            IHashObjectList Details;
            try
            {
                Details = _dbHelper.Select(strSQL);
            }
            catch
            {
                return -1;
            }

            // With no rows the method returns -2 and leaves the map without details. LoadBill then
            // throws the whole map away.
            if (Details.Count == 0) return -2;


            string vchCodeType = "";
            string accountSubject = "";
            IHashObjectList vchDetail = new HashObjectList(); //详细表格
            //将查询到的单据详细信息Details中的IHashObject 添加到vchDetail中
            IList objMenuFields = (IList)_Service.Context["InfoMenuField"];
            foreach (IHashObject detail in Details)
            {
                vchCodeType = detail["typeid"].ToString(); //详细表格中的项目名称
                // Builds one line per row: name, full-width colon, total rounded to Pub_Total
                // decimals, then CRLF. Math.Round on decimal rounds halves to even, so 12.345 with
                // 2 decimals shows 12.34. The amount is the stored value, before the prepayment
                // flip below.
                accountSubject = accountSubject + detail["fullname"].ToString() + "：" + Math.Round(Convert.ToDecimal(detail["total"]), AppUtils.ConfigNum.Pub_Total).ToString() + "\r\n";

                //预收的原单redword<>4,只有草稿 redword =4。所以直接判断VchCodeType
                //在详细表格中 如果是收款-预收金额
                if (vchCodeType == VchServiceUtils_BillAtypeId.DF_YUSHOU && (Bill["draft"].ToString() == "2" || Bill["draft"].ToString() == "4"))
                {
                    // Only prepayment rows of saved bills are negated, and in the row itself, so
                    // the grid copy below starts from the flipped value.
                    detail["total"] = Convert.ToDecimal(detail["total"]) * (-1);
                }
                //dlya和bakdly中共用相似字段添加到新HashObject tempITM 填充到添加到vchDetail中
                //detail["usedtype"]=1:数据录入表格  2.账户录入栏位

                #region //如果数据录入表格-填充vchDetail

                if (detail.GetValue<string>("usedtype") == "1")
                {
                    // Each grid row gets exactly the _GridFields columns. A column the query did
                    // not return takes its default. When CalcSign is not positive, each value goes
                    // through GetFieldCalcSignValue; otherwise it is copied as it is.
                    IHashObject tempITM = new HashObject();
                    string tempFieldName = "";
                    foreach (IHashObject fieldInfo in _GridFields)
                    {
                        tempFieldName = fieldInfo.GetValue<string>("datafield");
                        // 调整单据的正反来修改正负
                        if (CalcSign > 0)
                            tempITM[tempFieldName] = detail.ContainsKey(tempFieldName) ? detail[tempFieldName] : fieldInfo["defaultvalue"];
                        else
                            tempITM[tempFieldName] = detail.ContainsKey(tempFieldName) ? VchServiceUtils_Data.GetFieldCalcSignValue(tempFieldName, detail[tempFieldName], CalcSign) : fieldInfo["defaultvalue"];
                    }
                    vchDetail.Add(tempITM); //vchDetail里的每个hashObject存储查询到的单据详细信息详单的单个大栏目的内容（应收帐款 预收帐款。。。。
                }
                #endregion

                #region//如果账户录入栏位-调整相关钱的值
                // Account rows only count when the subclass built a menu. Each of the three checks
                // also needs GetListIndex for that menu name to return more than zero.
                if (objMenuFields != null && objMenuFields.Count > 0 && detail.GetValue<string>("usedtype") == "2")
                {
                    vchCodeType = detail["typeid"].ToString();

                    // Cash needs an exact typeid match. If several rows match, the last one's
                    // signed total remains.
                    if (VchServiceUtils_Data.GetListIndex(objMenuFields, "name", "Cash") > 0 && vchCodeType == VchServiceUtils_BillAtypeId.DF_Cash)
                        Bill["cash"] = Convert.ToDecimal(detail["total"]) * CalcSign;

                    // Bank matches by prefix. The length test comes first so that Substring is
                    // never asked for more characters than a short typeid has.
                    if (VchServiceUtils_Data.GetListIndex(objMenuFields, "name", "Bank") > 0 && vchCodeType.Length >= VchServiceUtils_BillAtypeId.DF_Bank.Length && vchCodeType.Substring(0, VchServiceUtils_BillAtypeId.DF_Bank.Length) == VchServiceUtils_BillAtypeId.DF_Bank)
                    {
                        Bill["bankatypeid"] = vchCodeType;
                        Bill["bankafullname"] = detail["fullname"];
                        // The bank account id, its name and the signed total are all stored, and
                        // SaveBillDetail_Atype reads them back to rebuild the bank row.
                        Bill["banktotal"] =Convert.ToDecimal(detail["total"]) * CalcSign;
                    }

                    if (VchServiceUtils_Data.GetListIndex(objMenuFields, "name", "Ticket") > 0 && vchCodeType == VchServiceUtils_BillAtypeId.DF_Ticket)
                        Bill["ticket"] = Convert.ToDecimal(detail["total"]) * CalcSign;
                }
                
                #endregion
                
                
            }

            // Replaces any details already on the map with the rebuilt grid rows. Account rows are
            // not part of this list.
            Bill["details"] = vchDetail; //加载数据单据的详细信息，会显示在表格上
            // Multi-line text made up of every detail row, grid rows and account rows alike.
            Bill["accountsubject"] = accountSubject; //查看付款栏的：应收账款  预收 ..

            return 0;
        }
        #endregion

        #region 获得单据号

        /// <summary>
        /// Virtual hook used by NewBill and NewLoadBill. LoadBillIndex calls the utility directly,
        /// so overriding this does not change numbering for reloaded drafts.
        /// </summary>
        public virtual string GetVchNumber(IHashObject Bill)
        {
            return VchServiceUtils_BaseInfo.GetVchNumber(Bill, _Service);
        }

        #endregion

        #region 查询业务伙伴信息/平衡额

        /// <summary>
        /// 通过业务伙伴编号查询业务伙伴信息
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public virtual IHashObject QueryBtypeInfo(string typeid)
        {
            // Calls FZGetBaseInfo in mode "B" for one partner id and returns its first row, or
            // null when no row comes back.
            IHashObject Params = new HashObject();
            Params["cmode"] = "B";
            Params["sztypeid"] = typeid;

            IHashObjectList Details = _dbHelper.ProcedureSelect("FZGetBaseInfo", Params);

            if (Details.Count > 0) return Details[0];

            return null;
        }
        /// <summary>
        /// Looks up leaf accounts for the grid. "types" is a comma-separated list of id prefixes,
        /// each queried on its own, with results appended in list order. For example "1201,6302"
        /// runs two queries. An empty string gives one empty prefix of length 0, and that matches
        /// every leaf account of the branch.
        /// </summary>
        public virtual IList QueryGridBaseInfo(IHashObject Params)
        {

            string[] Types = Params.GetValue<string>("types").Split(',');
            string strVchType = Params.GetValue<string>("vchtype");
            string strBCTypeID = Params.GetValue<string>("bctypeid");
            string SQLWhere = Params.GetValue<string>("filter");
            string SearchType = Params.GetValue<string>("searchtype");
            IHashObjectList objResult = new HashObjectList();
            string strSQL = "";

            for (int i = 0; i < Types.Length; i++)
            {
                string strType = Types[i]; //每个#身份码通过循环分开查询身份码是‘1205%’的业务伙伴在Atype中的属性
                //strSQL 为查询的结果，每个strType只有一个符合t条件的。
                strSQL = "SELECT a.*";
                // firstfullname is the name of the account whose typeid equals the first five
                // characters of this one, in the same branch.
                strSQL += ",(select fullname from atype where branchid=@branchid And typeid=left(a.typeid,5)) as firstfullname ";
                strSQL += "FROM Atype a ";
                // Keeps undeleted accounts with no children whose id begins with the prefix. The
                // prefix length parameter makes the substring compare exactly the prefix.
                strSQL += "WHERE branchid=@branchid And (a.deleted = 0) and substring(a.TypeId,1, @typelen) = @typeid  and a.sonnum=0 ";

                //和业务伙伴 账户类别的分类情况如下：
                //1 客户，2 供应商 3 仓库 4 职员 5 费用 6 银行账户 7 自定义 8 综合 注：8 是客户，供应商，职员的综合
                //4205 往来客户,1201 默认客户 ,6301 现金 6302 银行

                _dbHelper.AddParameter("@branchid", strBCTypeID ?? "");
                // The three parameters are added again on every pass because each Select takes the
                // ones queued before it.
                _dbHelper.AddParameter("@typelen", strType.Length);
                _dbHelper.AddParameter("@typeid", strType);

                IHashObjectList Data = _dbHelper.Select(strSQL);
                IHashObject objType;

                foreach (IHashObject atype in Data)
                {
                    objType = new HashObject();
                    // InitRow resets the reused map object to every grid column set to null, and
                    // FillRow then copies the name fields, so every result row has the same keys.
                    QueryGridBaseInfo_InitRow(objType);
                    QueryGridBaseInfo_FillRow(atype, objType);

                    objResult.Add(objType);
                }
            }
            return (IList)objResult;
        }

        public virtual void QueryGridBaseInfo_InitRow(IHashObject objResult)
        {
            // Clears first so leftover keys cannot survive. Columns start as null here, not as
            // their _GridFields default.
            objResult.Clear();
            foreach (IHashObject field in _GridFields)
                objResult.Add(field.GetValue<string>("datafield"), null);
        }

        public virtual void QueryGridBaseInfo_FillRow(IHashObject objType, IHashObject objResult)
        {
            // Keys are copied to an array first because assigning objResult[name] inside a loop
            // over the live Keys collection would break that enumeration.
            string[] tempList = new string[objResult.Count];
            objResult.Keys.CopyTo(tempList, 0);

            foreach (string name in tempList)
            {
                switch (name)
                {
                    case "typeid":
                    case "usercode":
                    case "fullname":
                    case "firstfullname":
                        {
                            // Only typeid, usercode, fullname and firstfullname are copied, and
                            // only when present and not null. Amounts and comment stay null.
                            if (objType.ContainsKey(name) && objType[name] != null)
                                objResult[name] = objType[name];
                            break;
                        }
                }
            }
        }


        /// <summary>
        /// 获得业务伙伴的账户平衡额
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        public virtual IHashObject QueryBtypeBalance(IHashObject Params)
        {
            // The base type has no balance query and returns an empty map. Types that show a
            // balance override this.
            IHashObject objResult = new HashObject();
            return objResult;
        }

        #endregion

        #region 单据保存/删除
        /// <summary>
        /// 删除单据
        /// </summary>
        /// <param name="VchCode">单据编号</param>
        /// <returns></returns>
        public virtual bool DelBill(int VchCode)
        {
            // Deletes the bakdly detail rows and then the index row in one transaction. It commits
            // and returns true only when both procedures return 0 and the transaction is still
            // open. Otherwise it rolls back if still open and returns false.
            _dbHelper.BeginTransaction();

            int result = 0;
            int result2 = 0;
            result = _dbHelper.ExecuteReturnValueProcedure("FZDeleteDly", "bakdly", VchCode, 0);
            result2 = _dbHelper.ExecuteReturnValueProcedure("FZDeleteDlyndx", VchCode);

            if (_dbHelper.HasBegunTransaction && result == 0 && result2 == 0)
            {
                _dbHelper.CommitTransaction();
                return true;
            }
            else
            {
                if (_dbHelper.HasBegunTransaction) _dbHelper.RollbackTransaction();
                return false;
            }

        }

        /// <summary>
        /// 保存单据（无值的项不修改）
        /// </summary>
        /// <param name="Bill">请注意Bill记录了Vchtype,一张单据只有一个类型</param>
        /// <returns>单据是否保存成功（1是，0否），-1错误信息</returns>
        public virtual IHashObject SaveBill(IHashObject Bill)
        {
            // The bill's own "branchid" key, read up front and used later for CheckBillPass on an
            // edited bill.
            string JMBillBranchID = Bill.GetValue<string>("branchid");
            // One transaction covers the checks, the index, the details and the number update, so
            // a failure in any of them undoes the rest.
            _dbHelper.BeginTransaction();

            try
            {
                // Check hooks run first. A VchCheckException thrown here skips every write and
                // reaches the catch below.
                SaveCheckBillIndex(Bill);
                SaveCheckBillDetail(Bill);

                #region 默认最后一张单据的开单日期 以便录入下一张单据的时候将以最后一张单据的日期来初始化
                // When user config syscon 142 is "1", the saved date is kept in the session under
                // "billdate_" plus the type code.
                if (AppUtils.CheckUserConfig("syscon", "142", "0") == "1")
                    System.Web.HttpContext.Current.Session["billdate_" + _VchType] = Bill.GetValue<string>("date");
                #endregion

                // Index before details: SaveBillIndex writes the vchcode returned by the procedure
                // into the bill, and SaveBillDetail reads that code for its rows.
                SaveBillIndex(Bill);
                SaveBillDetail(Bill);


                #region 如果此单据是新单据加单据号,则修改相应的单据号
                if (Bill.GetValue<string>("isnewnumber", "0") == "1")
                {
                    // Runs only for bills whose number was generated by the system, passing the
                    // type as an int and the bill's date.
                    _dbHelper.ExecuteReturnValueProcedure("FZModifyVchnumber", Convert.ToInt32(_VchType), Bill.GetValue<string>("date"));
                }
                #endregion


                // The save is committed before the audit check, so the checks in the next block
                // run against a stored bill.
                _dbHelper.CommitTransaction();

                //保存单据后，验证是否需要审核。
                //保存成功，新加载新的单据。传入Bill结果判断是否要审核。如果没有审核，正常加载NewBill (SaveNewBill)
                //1和0保存，2和3直接审核。
                //审核错误，返回原单据，并且恢复单据修改/原单提示；如果修改错误，增加提示“您刚刚录入的新单据已经通过了审核，详细信息请点击查看明细”
                if (Bill.GetValue<string>("savetag") == "1" || Bill.GetValue<string>("savetag") == "0")
                {
                    // SaveBillIndex copied the incoming vchcode to oldvchcode, so 0 here means a
                    // new bill. A new bill always goes through CheckBillNeedAuditing. An edited
                    // bill only does so when CheckBillPass returns false.
                    if (Bill.GetValue<int>("oldvchcode") == 0)
                    {
                        //新录
                        VchServiceUtils.CheckBillNeedAuditing(Bill, true, this);
                    }
                    else
                    {
                        //原单修改
                        if (!VchServiceUtils.CheckBillPass(Bill.GetValue<int>("oldvchcode"),_VchType, JMBillBranchID))
                        {
                            VchServiceUtils.CheckBillNeedAuditing(Bill, true,this);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A VchCheckException carries a Result map, and that map is what the page gets
                // back. Any other exception rolls back and is rethrown to the caller.
                if (e is VchCheckException)
                {
                    IHashObject objReturnTemp = ((VchCheckException)e).Result;
                    // Both audit confirmation types are returned without a rollback here. When
                    // savetag is "1" and an old code exists, a cleanup procedure runs first.
                    if ((string)objReturnTemp["type"] == "auditingconfirm" || (string)objReturnTemp["type"] == "haveauditingconfirm")
                    {
                        
                        if (Bill.GetValue<string>("savetag") == "1" && Bill.GetValue<int>("oldvchcode") != 0)
                        {
                            int resultTemp = 0;
                            // "auditingconfirm" clears audit records of the old code.
                            // "haveauditingconfirm" deletes the bill just saved under the new
                            // code.
                            if ((string)objReturnTemp["type"] == "auditingconfirm")
                            {
                                //删除审核中的信息
                                resultTemp = _dbHelper.ExecuteReturnValueProcedure("FN_DELErrorAuditingVchCode", Bill.GetValue<int>("oldvchcode"));
                            }
                            else if ((string)objReturnTemp["type"] == "haveauditingconfirm")
                            {
                                //删除生成的已经保存的单据
                                resultTemp = _dbHelper.ExecuteReturnValueProcedure("FN_DELErrorVchCode", Bill.GetValue<int>("vchcode"));
                            }
                        }
                        return objReturnTemp;
                    }

                    // Any other check failure rolls back and returns the check's result map. The
                    // error is logged only when it wraps an inner exception.
                    _dbHelper.RollbackTransaction();
                    if (e.InnerException != null)
                    {
                        WebUtils.LogError("Pass Error", e);
                    }
                    return objReturnTemp;
                }
                else
                {
                    _dbHelper.RollbackTransaction();
                    throw;
                }
            }

            // savetag "0" returns right away with a fresh blank bill. Any other value runs
            // Auditing in its own transaction, and a VchCheckException from the audit comes back
            // as its result map.
            string passState = Bill.GetValue<string>("savetag");
            if (passState == "0")
            {
                return VchServiceUtils.CreateOkResult(Bill, NewBill());
            }
            else
            {
                try
                {
                    // Auditing reads the new vchcode and oldvchcode that SaveBillIndex left on the
                    // bill.
                    Auditing(Bill);
                    
                    return VchServiceUtils.CreateOkResult(Bill, NewBill());
                }
                catch (Exception e)
                {
                    if (e is VchCheckException)
                    {
                        IHashObject objReturnTemp = ((VchCheckException)e).Result;
                        if (e.InnerException != null)
                            WebUtils.LogError("Pass Error", e);

                        return objReturnTemp;
                    }
                    else
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// 监测点，用于在保存前做额外的检查，应由子类重载
        /// </summary>
        /// <param name="Bill"></param>
        public virtual void SaveCheckBillIndex(IHashObject Bill)
        {

            // Fixed checks in order: state, date, number, employee, department, then save rights
            // for this type. SaveBill treats a VchCheckException from any of them as a rejection.
            VchServiceUtils_BillCheck.CheckBillState(_dbHelper, Bill, this);
            VchServiceUtils_BillCheck.CheckDate(_dbHelper, Bill);
            VchServiceUtils_BillCheck.CheckNumber(_dbHelper, Bill);
            VchServiceUtils_BillCheck.CheckEtype(_dbHelper, Bill);  //职员
            VchServiceUtils_BillCheck.CheckDtype(_dbHelper, Bill);  //部门
            VchServiceUtils_BillCheck.CheckOpTypeLimit(_dbHelper, _VchType, Bill);    //保存权限
            //监测其他业务伙伴：1.往来客户2.往来供应商3.仓库
            InitializeHead();
            // InitializeHead is called again just before this so the context holds the head
            // fields. Null means a type without head fields and ends the checks.
            IHashObjectList objFields = (IHashObjectList)_Service.Context["InfoHeadField"];
            if (objFields == null) return; //无任何前缀以及是区域的，无表头必输栏位就没有必要赋值
            foreach (IHashObject field in objFields)
            {
                // Btype fields go to CheckBtype, Ktype and Ktype2 fields go to CheckKtype with the
                // field's settings, and all other field names are skipped.
                switch (field["name"].ToString())
                {
                    case "Btype":
                        VchServiceUtils_BillCheck.CheckBtype(_dbHelper, Bill, field);
                        break;
                    case "Ktype":
                    case "Ktype2":
                        VchServiceUtils_BillCheck.CheckKtype(_dbHelper, Bill, field);
                        break;
                }
            }
        }

        /// <summary>
        /// 监测点，用于在保存前保存各个明细出现额外检查，应由子类重载
        /// </summary>
        /// <param name="Bill"></param>
        public virtual void SaveCheckBillDetail(IHashObject Bill)
        { }

        /// <summary>
        /// 保存单据索引
        /// </summary>
        /// <param name="Bill"></param>
        public virtual void SaveBillIndex(IHashObject Bill)
        {

            // Writes the DlyNdx row through a stored procedure and stores the code it returns back
            // on the bill. It also clears audit records, clears linked rows and fills the summary
            // beforehand, and updates the partner's totals afterwards for some types.
            int VchCode = Bill.GetValue<int>("vchcode", 0);

            //如果反审，清除审核记录
            if (Bill.GetValue<int>("auditstate") == -1)
            {
                // auditstate -1 comes from LoadBillIndex. Those pending audit records are removed
                // before the bill is written again.
                ClearAuditing(VchCode);

            }
            
            #region 准备保存单据

            // Procedure name chosen below: insert or update. The parameters queued after it are
            // passed with that call.
            string strPro = "";
            //更新原先单据信息(对应库存表的库存、库存成本和单位成本，因没有仓库不必更新）
            Bill["oldvchcode"] = Bill.GetValue<int>("vchcode", 0);

            // 'M'.ToString() is "M". For a loaded bill of type 4 or 66, rows in gatheringdly that
            // point at the old code are deleted before it is saved again.
            if(Bill["EditState"].ToString()=='M'.ToString() && (_VchType == "4" || _VchType =="66"))
            {
                _dbHelper.ExecuteNonQuerySQL("delete from gatheringdly where gatheringvchcode=" + Bill.GetValue<int>("oldvchcode"));
            }

            // An empty summary is filled from GetComment when system setting 33 is 1. A summary
            // that is not empty is kept as it is.
            if (Bill.GetValue<string>("summary") == "" && AppUtils.CheckSysCon(33, 0) == 1)
            {
                //0 录入单据初打印是否生成摘要。系统缺省是不打印的。
                //系统优化  将摘要的取值取消. 摘要通过服务端计算获得. 支持综合计算!
                Bill["summary"] = VchServiceUtils.GetComment(Bill);
            }

            // savetag "1" always uses the insert procedure, even for a loaded bill, and sets draft
            // to 3 so it is stored as pending audit. Otherwise code 0 inserts and any other code
            // updates. inputno is the current user in every case.
            if (Bill.GetValue<string>("savetag") == "1")
            {
                strPro = "FZInsertDlyNdxExpand";
                _dbHelper.AddParameter("inputno", AppUtils.UserInfo.UserID);
                Bill["draft"] = 3;//将草稿转为反审核中
            }
            else
            {

                if (VchCode == 0)
                {
                    strPro = "FZInsertDlyNdxExpand";

                    _dbHelper.AddParameter("inputno", AppUtils.UserInfo.UserID);
                }
                else
                {
                    strPro = "FZUpdateDlyNdxExpand";
                    _dbHelper.AddParameter("inputno", AppUtils.UserInfo.UserID);
                }
            }
            #endregion

            #region 保存单据索引
            try
            {
                // The existing code is sent even to the insert procedure, alongside oldvchcode, so
                // the procedure receives both.
                _dbHelper.AddParameter("vchcode", Bill.GetValue<int>("vchcode"));
                // A date that passes CheckIsDate is formatted with DateToStr. A missing or invalid
                // date is replaced by today's date.
                _dbHelper.AddParameter("date", Bill.ContainsKey("date") && VchServiceUtils_BillCheck.CheckIsDate(Bill["date"]) ? AppUtils.DateToStr(Bill.GetValue<DateTime>("date")) : AppUtils.DateToStr(DateTime.Today));
                _dbHelper.AddParameter("number", Bill.GetValue<string>("number"));
                _dbHelper.AddParameter("vchtype", Bill.GetValue<int>("vchtype"));
                _dbHelper.AddParameter("summary", Bill.GetValue<string>("summary", ""));
                _dbHelper.AddParameter("comment", Bill.GetValue<string>("comment", ""));
                _dbHelper.AddParameter("btypeid", Bill.GetValue<string>("btypeid", ""));
                _dbHelper.AddParameter("etypeid", Bill.GetValue<string>("etypeid", ""));
                _dbHelper.AddParameter("ktypeid", Bill.GetValue<string>("ktypeid", ""));
                _dbHelper.AddParameter("ktypeid2", Bill.GetValue<string>("ktypeid2", ""));
                _dbHelper.AddParameter("ifcheck", Bill.GetValue<int>("ifcheck", 0));
                _dbHelper.AddParameter("checke", Bill.GetValue<string>("checke", ""));
                _dbHelper.AddParameter("skipflag", Bill.GetValue<int>("skipflag", 0));
                // Defaults to "1" when the bill has no draft key. The savetag "1" path above has
                // already put 3 there.
                _dbHelper.AddParameter("draft", Bill.GetValue<string>("draft", "1"));
                _dbHelper.AddParameter("vipcardid", Bill.GetValue<int>("vipcardid", 0));
                _dbHelper.AddParameter("vipdiscount", Bill.GetValue<int>("vipdiscount", 0));
                _dbHelper.AddParameter("bartertype", Bill.GetValue<int>("bartertype", 0));
                _dbHelper.AddParameter("dtypeid", Bill.GetValue<string>("dtypeid", ""));
                _dbHelper.AddParameter("limittime", Bill.GetValue<string>("limittime", ""));
                _dbHelper.AddParameter("inputno1", Bill.GetValue<string>("inputno1", ""));
                _dbHelper.AddParameter("inputno2", Bill.GetValue<string>("inputno2", ""));
                _dbHelper.AddParameter("inputno3", Bill.GetValue<string>("inputno3", ""));
                _dbHelper.AddParameter("inputno4", Bill.GetValue<string>("inputno4", ""));
                _dbHelper.AddParameter("inputno5", Bill.GetValue<string>("inputno5", ""));
                _dbHelper.AddParameter("zddiscount", Bill.GetValue<decimal>("zddiscount", 0));
                _dbHelper.AddParameter("zddiscountprice", Bill.GetValue<decimal>("zddiscountprice", 0));
                _dbHelper.AddParameter("preferential", Bill.GetValue<decimal>("preferential", 0));
                _dbHelper.AddParameter("atypeid", Bill.GetValue<string>("atypeid", ""));
                _dbHelper.AddParameter("atypetotal", Bill.GetValue<decimal>("atypetotal", 0));
                _dbHelper.AddParameter("expandid", (Bill.ContainsKey("expandid") && (Bill["expandid"] != null)) ? Bill.GetValue<string>("expandid") : "");
                _dbHelper.AddParameter("ifout", 0);
                // The branch comes from bctypeid, the key the page and LoadBillIndex use.
                // branchid2 is always sent empty.
                _dbHelper.AddParameter("branchid", Bill.GetValue<string>("bctypeid"));
                _dbHelper.AddParameter("branchid2", "");
                _dbHelper.AddParameter("siteid", Bill.GetValue<int>("siteid", 0));
                _dbHelper.AddParameter("retailbackflag", 0);
                _dbHelper.AddParameter("orderlist", "");
                _dbHelper.AddParameter("qty", 0);
                _dbHelper.AddParameter("total", (Bill.ContainsKey("total") && (Bill["total"] != null)) ? Bill.GetValue<decimal>("total") : 0);
                _dbHelper.AddParameter("phid", Bill.GetValue<int>("phid", 0));
                // Sent as text, "0" when the key is missing or null.
                _dbHelper.AddParameter("oldvchcode", (Bill.ContainsKey("oldvchcode") && (Bill["oldvchcode"] != null)) ? Bill.GetValue<string>("oldvchcode") : "0");
               
                int result = _dbHelper.ExecuteReturnValueProcedure(strPro);

                // The return value is stored before it is checked, so after -1, -2 or -3 the bill
                // carries that negative code.
                Bill["vchcode"] = result;

                if (result == -1)
                {
                    throw VchCheckException.CreateError("创建单据索引失败，请确认后重试！");
                }
                else if (result == -2)
                {
                    throw VchCheckException.CreateError("试用版已到期，请换正版");
                }
                else if (result == -3)
                {
                    throw VchCheckException.CreateError("版本错误");
                }

                #region 更新业务伙伴的应收应付总额

                //客户供应商合一 这类的不必修改BtypeId,结果会出BUG
                if (VchServiceUtils_VchSet.CheckVch_YSYFTotal(_VchType) != 0)
                {
                    if (Bill.GetValue<string>("savetag") == "1")
                    {
                        IHashObject Data = VchServiceUtils_BaseInfo.GetBtypeYSYF(_dbHelper, Bill);

                        decimal nysyftotal = Data.GetValue<decimal>("ysyftotal"); //业务伙伴账户
                        decimal nOldYsYfTotal = Bill.GetValue<decimal>("ysyftotal", 0); //原单业务伙伴应收应付总额
                        decimal nNewYsYfTotal = Bill.GetValue<decimal>("ljysyftotal", 0) - (nysyftotal - nOldYsYfTotal); //月结金额

                        string strSQL = "";

                        strSQL = "Update dlyndx Set YSYFTotal={1}, LJYSYFTotal={2} Where vchcode={0} ";
                        // Placeholders {0}, {1} and {2} are the code, the partner balance and the
                        // derived monthly total.
                        strSQL = string.Format(strSQL, Bill.GetValue<int>("vchcode"), nysyftotal, nNewYsYfTotal);

                        _dbHelper.ExecuteNonQuerySQL(strSQL);
                    }
                }
                #endregion

            }
            catch (Exception e)
            {
                // Every exception from this block, including the VchCheckException raised just
                // above, goes to CheckSystemExceptionError. Its handling decides what SaveBill's
                // catch receives.
                VchServiceUtils.CheckSystemExceptionError(true, e, e.Message);
            }
            #endregion

        }

        /// <summary>
        /// 保存单据详细信息
        /// </summary>
        /// <param name="Bill"></param>
        public virtual void SaveBillDetail(IHashObject Bill)
        {
            // Rewrites all bakdly rows for the bill. It deletes the existing rows, inserts one row
            // per grid line with usedtype 1, then adds the account rows through
            // SaveBillDetail_Atype. It reads the vchcode that SaveBillIndex just stored.
            string strSQL = "";
            int VchCode = Bill.GetValue<int>("vchcode");

            try
            {
                // Deleting every bakdly row first means removed grid lines do not survive. The
                // later inserts rebuild the full set.
                strSQL = "Delete BakDly Where Vchcode=" + VchCode.ToString();
                _dbHelper.ExecuteNonQuerySQL(strSQL);
            }
            catch (Exception e)
            {
                VchServiceUtils.CheckSystemExceptionError(true, e, "清除原单据明细信息错误！");
            }

            int result = 0;

            IList detList = Bill["details"] as IList;
            // Each item has to be a HashObject for the foreach cast to work. A line whose typeid
            // is null or empty is skipped without error.
            foreach (HashObject det in detList)
            {
                // '对于数据录入表格，如果项目名称为'',则这行就可以不保存了。
                if (string.IsNullOrEmpty((string)det["typeid"]))
                    continue;

                try
                {
                    _dbHelper.AddParameter("vchcode", VchCode);
                    // Only typeid, total and comment come from the line. Partner, employee,
                    // branch, date and department come from the header, and the other columns are
                    // constants.
                    _dbHelper.AddParameter("atypeid", det.GetValue<string>("typeid"));
                    _dbHelper.AddParameter("branchid", Bill.GetValue<string>("bctypeid"));
                    //3.如果没有业务伙伴（btypeid为""）的单据，只传递 etypeid
                    _dbHelper.AddParameter("btypeid", string.IsNullOrEmpty(Bill.GetValue<string>("btypeid")) ? "" : Bill.GetValue<string>("btypeid"));
                    _dbHelper.AddParameter("etypeid", string.IsNullOrEmpty(Bill.GetValue<string>("etypeid")) ? "" : Bill.GetValue<string>("etypeid"));
                    _dbHelper.AddParameter("ktypeid", "");
                    _dbHelper.AddParameter("ktypeid2", "");
                    _dbHelper.AddParameter("ptypeid", "");
                    _dbHelper.AddParameter("qty", 0);
                    _dbHelper.AddParameter("discount", 0);
                    _dbHelper.AddParameter("discountprice", 0);
                    _dbHelper.AddParameter("costtotal", 0);
                    _dbHelper.AddParameter("costprice", 0);
                    _dbHelper.AddParameter("blockno", "");
                    _dbHelper.AddParameter("goodsno", "");
                    _dbHelper.AddParameter("price", 0);
                    // The total is saved as the line holds it. No CalcSign is applied here.
                    _dbHelper.AddParameter("total", det.GetValue<decimal>("total"));
                    _dbHelper.AddParameter("prodate", "");
                    _dbHelper.AddParameter("taxprice", 0);
                    _dbHelper.AddParameter("taxtotal", 0);
                    _dbHelper.AddParameter("comment", string.IsNullOrEmpty(det.GetValue<string>("comment")) ? "" : det.GetValue<string>("comment"));
                    _dbHelper.AddParameter("date", Bill.ContainsKey("date") && VchServiceUtils_BillCheck.CheckIsDate(Bill["date"]) ? AppUtils.DateToStr(Bill.GetValue<DateTime>("date")) : AppUtils.DateToStr(DateTime.Today));
                    //这个是添加到数据录入表里的
                    _dbHelper.AddParameter("usedtype", 1);
                    _dbHelper.AddParameter("period", 1);
                    _dbHelper.AddParameter("tax_total", 0);
                    _dbHelper.AddParameter("tax", 0);
                    _dbHelper.AddParameter("discounttotal", 0);
                    _dbHelper.AddParameter("ncostmode", 0);
                    _dbHelper.AddParameter("vchtype", Bill.GetValue<string>("vchtype"));
                    _dbHelper.AddParameter("unit", 1);
                    _dbHelper.AddParameter("nordercode", 0);
                    _dbHelper.AddParameter("norderdlycode", 0);
                    _dbHelper.AddParameter("deptid", Bill.GetValue<string>("dtypeid"));
                    _dbHelper.AddParameter("colorid", 0);
                    _dbHelper.AddParameter("vipdiscount", 0);
                    _dbHelper.AddParameter("convert", 0);
                    _dbHelper.AddParameter("roworder", 0);
                    _dbHelper.AddParameter("bargaintotal", 0);
                    _dbHelper.AddParameter("ifsupply", 0);
                    _dbHelper.AddParameter("marketdiscount", 0);
                    _dbHelper.AddParameter("marketdiscount1", 0);
                    _dbHelper.AddParameter("salemoney", 0);

                    result = _dbHelper.ExecuteReturnValueProcedure("FZInsertBakDly");
                }
                catch (Exception e)
                {
                    // The error text uses the line's "__rowIndex", so every saved line is expected
                    // to carry that key.
                    VchServiceUtils.CheckSystemExceptionError(true, e, "第{0}行，单据明细信息保存错误！", ((object)det["__rowIndex"]).ToString());
                }
            }
            // Account rows are written after the grid rows, inside the same transaction SaveBill
            // opened.
            SaveBillDetail_Atype(Bill);
        }

        public virtual void SaveBillDetail_Atype(IHashObject Bill)
        {
            // Builds up to three usedtype 2 rows from the bill's cash, bank and ticket amounts,
            // leaving out any zero or missing amount. This is the reverse of how LoadBillDetail
            // reads usedtype 2 rows back onto the bill.
            IHashObjectList typeList = new HashObjectList();
            IHashObject itm;

            if (Bill.GetValue<decimal>("cash", 0) != 0)
            {
                itm = new HashObject();
                // Cash is written under DF_BaseCash, with "msg" used only in the error text.
                itm.Add("typeid", VchServiceUtils_BillAtypeId.DF_BaseCash);
                itm.Add("total", Bill.GetValue<decimal>("cash"));
                itm.Add("msg", "现金");
                typeList.Add(itm);
            }
            // A bank row needs both a selected account id and a total other than zero. The account
            // id becomes the row's atypeid.
            if (Bill.GetValue<string>("bankatypeid", "") != "" && Bill.GetValue<decimal>("banktotal", 0) != 0)
            {
                itm = new HashObject();
                itm.Add("typeid", Bill.GetValue<string>("bankatypeid"));
                itm.Add("total", Bill.GetValue<decimal>("banktotal"));
                itm.Add("msg", "账户");
                typeList.Add(itm);
            }
            if (Bill.GetValue<decimal>("ticket", 0) != 0)
            {
                itm = new HashObject();
                itm.Add("typeid", VchServiceUtils_BillAtypeId.DF_Ticket);
                itm.Add("total", Bill.GetValue<decimal>("ticket"));
                itm.Add("msg", "代金券");
                typeList.Add(itm);
            }
            foreach (HashObject att in typeList)
            {
                try
                {
                    _dbHelper.AddParameter("vchcode", Bill.GetValue<int>("vchcode"));
                    _dbHelper.AddParameter("atypeid", att.GetValue<string>("typeid"));
                    _dbHelper.AddParameter("branchid", Bill.GetValue<string>("bctypeid"));
                    //3.如果没有业务伙伴（btypeid为""）的单据，只传递 etypeid
                    _dbHelper.AddParameter("btypeid", string.IsNullOrEmpty(Bill.GetValue<string>("btypeid")) ? "" : Bill.GetValue<string>("btypeid"));
                    _dbHelper.AddParameter("etypeid", string.IsNullOrEmpty(Bill.GetValue<string>("etypeid")) ? "" : Bill.GetValue<string>("etypeid"));
                    _dbHelper.AddParameter("ktypeid", "");
                    _dbHelper.AddParameter("ktypeid2", "");
                    _dbHelper.AddParameter("ptypeid", "");
                    _dbHelper.AddParameter("qty", 0);
                    _dbHelper.AddParameter("discount", 0);
                    _dbHelper.AddParameter("discountprice", 0);
                    _dbHelper.AddParameter("costtotal", 0);
                    _dbHelper.AddParameter("costprice", 0);
                    _dbHelper.AddParameter("blockno", "");
                    _dbHelper.AddParameter("goodsno", "");
                    _dbHelper.AddParameter("price", 0);
                    _dbHelper.AddParameter("total", att.GetValue<decimal>("total"));
                    _dbHelper.AddParameter("prodate", "");
                    _dbHelper.AddParameter("taxprice", 0);
                    _dbHelper.AddParameter("taxtotal", 0);
                    _dbHelper.AddParameter("comment", "");
                    _dbHelper.AddParameter("date", Bill.ContainsKey("date") && VchServiceUtils_BillCheck.CheckIsDate(Bill["date"]) ? AppUtils.DateToStr(Bill.GetValue<DateTime>("date")) : AppUtils.DateToStr(DateTime.Today));
                    //账户录入表里的类型都是2
                    _dbHelper.AddParameter("usedtype", 2);
                    _dbHelper.AddParameter("period", 1);
                    _dbHelper.AddParameter("tax_total", 0);
                    _dbHelper.AddParameter("tax", 0);
                    _dbHelper.AddParameter("discounttotal", 0);
                    _dbHelper.AddParameter("ncostmode", 0);
                    _dbHelper.AddParameter("vchtype", Bill.GetValue<string>("vchtype"));
                    _dbHelper.AddParameter("unit", 0);
                    _dbHelper.AddParameter("nordercode", 0);
                    _dbHelper.AddParameter("norderdlycode", 0);
                    _dbHelper.AddParameter("deptid", Bill.GetValue<string>("dtypeid"));
                    _dbHelper.AddParameter("colorid", 0);
                    _dbHelper.AddParameter("vipdiscount", 0);
                    _dbHelper.AddParameter("convert", 0);
                    _dbHelper.AddParameter("roworder", 0);
                    _dbHelper.AddParameter("bargaintotal", 0);
                    _dbHelper.AddParameter("ifsupply", 0);
                    _dbHelper.AddParameter("marketdiscount", 0);
                    _dbHelper.AddParameter("marketdiscount1", 0);
                    _dbHelper.AddParameter("salemoney", 0);

                    _dbHelper.ExecuteReturnValueProcedure("FZInsertBakDly");
                }
                catch (Exception e)
                {
                    // The row's "msg" names which account row failed in the error message.
                    VchServiceUtils.CheckSystemExceptionError(true, e, "单据{0}保存错误！", ((object)att["msg"]).ToString());
                }
            }
        }
        #endregion

        #region 审核单据
        /// <summary>
        /// Runs FZZ_CreateDly in its own transaction on the shared helper, with the new code, the
        /// old code, audit flag 1 and the current user. Any output message goes into a local map.
        /// </summary>
        public virtual void Auditing(IHashObject Bill)
        {
            int result = 0;
            IHashObject message = null;
            int VchCode = Bill.GetValue<int>("vchcode", 0);
            int oldVchCode = Bill.GetValue<int>("oldvchcode", 0);
            //正反审核处理：修改或者反审核后保存或保存并审核。
            int ifAudit = 1;

            _dbHelper.BeginTransaction();

            try
            {
                // The three empty strings and three zero amounts are fixed arguments. Only the
                // codes, the audit flag and the user change between calls.
                result = _dbHelper.ExecuteOutputParameterProcedureAndReturnValue(
                    "FZZ_CreateDly", out message, VchCode,
                    string.Empty, string.Empty, string.Empty, oldVchCode.ToString(),
                    0m, 0m, 0m, ifAudit, AppUtils.UserInfo.UserID);
            }
            catch (Exception err)
            {
                _dbHelper.RollbackTransaction();
                // After the rollback the error goes to CheckSystemExceptionError with true, under
                // the "AuditingBilla" message.
                VchServiceUtils.CheckSystemExceptionError(true, err, "创建单据索引失败AuditingBilla，请确认后重试！");
            }
            //返还错误信息，回滚审核事务。
            if (result < 0)
            {
                // A negative result rolls back the audit. A separate transaction then deletes the
                // just-saved bill through FN_DELErrorVchCode and commits only when that procedure
                // returns 0. The result code then goes to AuditingErrorMessageCw.
                _dbHelper.RollbackTransaction();
                _dbHelper.BeginTransaction();
                int delresult = _dbHelper.ExecuteReturnValueProcedure("FN_DELErrorVchCode", VchCode);
                if (delresult == 0)
                    _dbHelper.CommitTransaction();
                else
                    _dbHelper.RollbackTransaction();
                VchServiceUtils.AuditingErrorMessageCw(result);
            }
            else
            {
                _dbHelper.CommitTransaction();
            }
        }

        /// <summary>
        /// 清除审核过程记录项
        /// </summary>
        /// <returns></returns>
        public int ClearAuditing(int vchcode)
        {
            // Removes pending audit records (ifaudit -1, billindextype 1) for one code and returns
            // what ExecuteNonQuerySQL reports.
            return _dbHelper.ExecuteNonQuerySQL("delete from auditingBill where ifaudit=-1 and billindextype=1 and vchcode ='" + vchcode.ToString() + "'");
        }

        /// <summary>
        /// 提交单据或者反审核单据
        /// </summary>
        /// <param name="ifConfirm">True说明提交，False反审核</param>
        /// <param name="billIndexType">0是订货，1出货</param>
        /// <param name="vchcode">单据编号</param>
        /// <returns></returns>
        public virtual void IfBillAuditing(bool ifConfirm, int billIndexType, int vchcode)
        {
            // Uses its own helper inside using, not _dbHelper, so it runs outside any transaction
            // open on the shared helper and is disposed at the end.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string strSQL = string.Empty;
                if (ifConfirm)
                {
                    // Submitting does nothing for code 0 (new bill) or -1 (failed save), so those
                    // cases return without a message.
                    if ( vchcode != 0 && vchcode != -1)   //针对新单与保存没成功的单据传递的vchcode=-1
                    {
                        int result = 0;
                        try
                        {
                            dbHelper.AddParameter("@VchCode", vchcode);
                            dbHelper.AddParameter("@BillIndexType", billIndexType);
                            dbHelper.AddParameter("@OperatorETypeID", AppUtils.UserInfo.UserID);
                            // Queues the bill for audit with its index type and the operator's id.
                            result = dbHelper.ExecuteReturnValueProcedure("FN_AddDataToAuditingBill");
                        }
                        catch
                        {
                            AppUtils.CheckError(true, "该单据提交审核失败！");
                        }
                        // -2 is tested before the general non-zero test so a repeat submission
                        // gets its own message.
                        AppUtils.CheckError(result == -2, "该单据已经提交审核，不能重复提交，请确认后重试！");
                        AppUtils.CheckError(result != 0, "该单据提交审核失败！请确认后重试！");
                    }
                }
                else
                {
                    // Revoking: type 0 sets IfAudit to -2 in dlyndxorder. Any other type sets the
                    // dlyndx row back to draft 1.
                    if (billIndexType == 0)
                    {
                        dbHelper.AddParameter("@vchcode", vchcode);
                        dbHelper.ExecuteNonQuerySQL("UPDATE dlyndxorder SET IfAudit=-2 WHERE vchcode=@vchcode");
                    }
                    else
                    {
                        dbHelper.AddParameter("@vchcode", vchcode);
                        dbHelper.ExecuteNonQuerySQL("UPDATE dlyndx SET draft=1 WHERE vchcode=@vchcode");
                    }
                }
            }

        }
        #endregion

    }
}
