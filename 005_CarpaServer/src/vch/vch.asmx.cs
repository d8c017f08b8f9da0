/*
 * Prepares the server side of a goods bill page: it fills the page service's Context with bill
 * type data, grid column definitions, configuration and limits, and it builds blank bills for new
 * entry. The constructor seeds a fixed, ordered list of default grid fields. InitializeBill reads
 * type info and then runs the virtual InitializeHead, InitializeGrid and InitializeMenu hooks in
 * that order before applying config and limits. InitializeGrid merges the VchCon column rows into
 * the default list by position. One database helper is created on first use and shared by every
 * method, and Dispose tears down its connection, command and helper.
 */
using System;

using Galbenia.Web.Ajax;

using System.Data;
using Carpa;
using Galbenia.Web.Script;
namespace CarpaServer.vch {
    public partial class GoodsBillServiceBase : IGoodsBillService, IDisposable {
        /// <summary>
        /// Bill type code as a string: it is compared to literals such as "211" and also passed
        /// through Convert.ToInt32 in InitializeGrid and NewBill, so it must parse as an integer
        /// there.
        /// </summary>
        public string _VchType;
        public PageService _Service;

        /// <summary>
        /// Wraps the public _PageParams field, so reads and writes through either name see the same
        /// object.
        /// </summary>
        public IHashObject PageParams {
            get { return _PageParams; }
            set { _PageParams = value; }
        }

        /// <summary>
        /// Creates the helper through AppUtils on the first read and returns that same instance on
        /// every later read.
        /// </summary>
        public DbHelper _dbHelper {
            get {
                if (mydbHelper == null) {
                    mydbHelper = AppUtils.CreateDbHelper();
                }
                return mydbHelper;
            }
        }

        private DbHelper mydbHelper = null;
        private bool _disposed = false;
        public IHashObject _PageParams = new HashObject();
        public IHashObjectList _GridFields = new HashObjectList();
        public bool _IsVirtualGoods = false;
        /// <summary>
        /// Boundary index for InitializeGrid: VchCon rows below it always take the default field at
        /// the same index, and rows at or above it with custfieldid &gt; 0 become custom columns
        /// inserted at this index.
        /// </summary>
        private int _DefaultColCount = 33;
        private int AcceptDraft = 0;

        /// <summary>
        /// Stores the type and page service, then seeds _GridFields with datafield/defaultvalue
        /// pairs. Their order matters, because InitializeGrid gives VchCon row i the datafield of
        /// entry i.
        /// </summary>
        public GoodsBillServiceBase(PageService pgService, string strVchType) {
            _VchType = strVchType;
            _Service = pgService;
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "usercode", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "fullname", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "colorname", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "temp_makedate", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "temp_goodsnumber", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "packusercode", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "packname", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "packqty", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "sizename", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "qty", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "unit1", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "unitrate", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "unit2", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "qtysum2", "0" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "unitmark", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "unit2qty", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "price", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "total", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "retailprice", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "retailtotal", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "discount", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "vipdiscount", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "discountprice", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "discounttotal", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "convert", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "bargaintotal", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "yssizeid", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "ysqty", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "tax", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "taxtotal", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "taxprice", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "tax_total", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "marketdiscount", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "marketdiscount1", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "salemoney", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "opid", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "comment", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "typeid", "" }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "costmode", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "colorid", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "sizeid", 0 }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { VchServiceUtils_CSDataField.DF_ColorList, null }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { VchServiceUtils_CSDataField.DF_SizeList, null }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { VchServiceUtils_CSDataField.DF_CS, null }));
            _GridFields.Add(new HashObject(new string[] { "datafield", "defaultvalue" }, new object[] { "singleunit", 1 }));
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Reading _dbHelper here creates a helper if none exists yet. _disposed is set outside the
        /// check, so a second call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!_disposed) {
                if (disposing) {
                    _dbHelper.Connection.Dispose();
                    _dbHelper.Command.Dispose();
                    _dbHelper.Dispose();
                }
            }
            _disposed = true;
        }

        public virtual void InitializeBill() {
            // Type info is read first because BillTitle and GridDefaultDisplayMode come from its
            // "name" and "defdisplaymode" values.
            IHashObject vchTypeInfo = VchServiceUtils_BaseInfo.GetVchTypeInfo(_dbHelper, _VchType);
            _Service.Context["VchType"] = _VchType;
            _Service.Context["BillTitle"] = vchTypeInfo["name"].ToString();
            _Service.Context["GridDefaultDisplayMode"] = vchTypeInfo.GetValue<string>("defdisplaymode");
            // AllowSaveWhenRecode is true only when user config 146 is "0", and ShowPic only when
            // config 252 is "1"; "0" is the fallback passed to CheckUserConfig for both.
            _Service.Context["AllowSaveWhenRecode"] = AppUtils.CheckUserConfig("syscon", "146", "0") == "0";
            _Service.Context["ShowPic"] = AppUtils.CheckUserConfig("syscon", "252", "0") == "1";
            // The hooks run before SetVchConfig and SetVchLimit, so those two calls get a Context
            // that already holds InfoHeadField, InfoGridField and InfoMenuField.
            InitializeHead();
            InitializeGrid();
            InitializeMenu();
            VchServiceUtils_Config.SetVchConfig(_dbHelper, _VchType, _Service.Context);
            VchServiceUtils_Limit.SetVchLimit(_dbHelper, _VchType, _Service.Context);
        }

        protected virtual void InitializeHead() {
            // The base class has no head fields. Subclasses override this hook to supply them.
            _Service.Context["InfoHeadField"] = null;
        }

        protected virtual void InitializeGrid() {
            string sql = "";
            // Converting to int and back keeps only a number in the SQL text. A non-numeric
            // _VchType throws FormatException instead.
            sql = sql + "Select * From VchCon Where VchType = " + Convert.ToInt32(_VchType).ToString();
            sql += " Order by ColumnNo";
            IHashObjectList columns = _dbHelper.Select(sql);
            int custIndex = 1;
            for (int i = 0; i < columns.Count; i++) {
                IHashObject column = columns[i];
                // Example: a custom row at index 33 becomes custvalue1 and is inserted at index
                // 33. A second custom row becomes custvalue2 and is inserted at 33 as well, which
                // pushes custvalue1 to 34 and the following defaults one place further.
                if (i >= _DefaultColCount && column.GetValue<int>("custfieldid") > 0) {
                    column["datafield"] = "custvalue" + custIndex.ToString();
                    // The custom column keeps its own custfieldid as custvalueid and gets an empty
                    // default, plus whatever GetCustValue returns for it.
                    column["custvalue"] = VchServiceUtils_BaseInfo.GetCustValue(_dbHelper, column);
                    column["defaultvalue"] = "";
                    column["custvalueid"] = column.GetValue<string>("custfieldid");
                    _GridFields.Insert(_DefaultColCount, column);
                    custIndex++;
                } else {
                    // Copies datafield and defaultvalue from the entry currently at index i onto
                    // the database row, then replaces that entry with the row, so the row's other
                    // VchCon columns come along.
                    column["datafield"] = _GridFields[i].GetValue<string>("datafield");
                    column["defaultvalue"] = _GridFields[i]["defaultvalue"];
                    _GridFields[i] = column;
                }
            }
            // Read-only marks are applied only after the merge, so they apply to the final list,
            // custom columns included.
            VchServiceUtils_Limit.SetVchReadOnlyField(_dbHelper, _VchType, _GridFields, "");
            _Service.Context["InfoGridField"] = _GridFields;
        }

        protected virtual void InitializeMenu() {
            // The base class has no menu. Subclasses override this hook to supply one.
            _Service.Context["InfoMenuField"] = null;
        }

        public virtual IHashObject NewBill() {
            IHashObject bill = new HashObject();
            bill["vchtype"] = _VchType;
            bill["date"] = VchServiceUtils_Config.GetBillDate(_VchType);
            // A number is generated only when system setting 13 is 1. The date and type are set
            // first, so GetVchNumber receives a bill that already has them.
            bill["number"] = AppUtils.CheckSysCon(13, 0) == 1 ? GetVchNumber(bill) : "";
            // isnewnumber is "1" exactly when a number was filled in, and "0" for the empty
            // string.
            bill["isnewnumber"] = string.IsNullOrEmpty(bill["number"].ToString()) ? "0" : "1";
            bill["etypeid"] = "";
            bill["efullname"] = "";
            bill["dtypeid"] = "";
            bill["dfullname"] = "";
            bill["summary"] = "";
            bill["comment"] = "";
            // Only types 211, 212 and 218 get phid = 1. Other types leave the key unset.
            if (_VchType == "211" || _VchType == "212" || _VchType == "218") {
                bill["phid"] = 1;
            }
            string branchField = VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType));
            // Branch and stock defaults are filled only for Jm operators whose bill type maps to a
            // non-empty branch field.
            if (AppUtils.UserInfo.IsJmOperator && !string.IsNullOrEmpty(branchField)) {
                // Picks the user's default, non-deleted stock in their branch, limited to stocks
                // returned by FN_GetPowerRangeStockList for the user.
                string sql = "SELECT TypeID ktypeid,FullName kfullname FROM dbo.Stock a ";
                sql += " WHERE EXISTS(SELECT 1 FROM dbo.FN_GetPowerRangeStockList('{0}','') b WHERE a.TypeID = b.TypeID)";
                sql += " AND a.BranchID='{1}' AND a.Deleted='0' AND a.IsDefault='1'";
                // Single quotes are doubled before the IDs are formatted into the quoted SQL
                // literals.
                sql = string.Format(sql, Convert.ToString(AppUtils.UserInfo.UserID).Replace("'", "''"), Convert.ToString(AppUtils.UserInfo.BranchID).Replace("'", "''"));
                // The result may be null when no stock matches. Each stock field then falls back
                // to an empty string.
                IHashObject stock = _dbHelper.SelectFirstRow(sql);
                bill[branchField] = AppUtils.UserInfo.BranchID;
                // When the branch field is "bctypeid2", the second branch name and second stock
                // fields are filled. Otherwise the first branch name is filled, and the stock goes
                // to ktypeid2 only for types 16, 17 and 21.
                if (branchField == "bctypeid2") {
                    bill["bcfullname2"] = AppUtils.UserInfo.BranchName;
                    bill["ktypeid2"] = stock == null ? "" : stock.GetValue<string>("ktypeid", "");
                    bill["kfullname2"] = stock == null ? "" : stock.GetValue<string>("kfullname", "");
                } else {
                    bill["bcfullname"] = AppUtils.UserInfo.BranchName;
                    if (_VchType == "16" || _VchType == "17" || _VchType == "21") {
                        bill["ktypeid2"] = stock == null ? "" : stock.GetValue<string>("ktypeid", "");
                        bill["kfullname2"] = stock == null ? "" : stock.GetValue<string>("kfullname", "");
                    } else {
                        bill["ktypeid"] = stock == null ? "" : stock.GetValue<string>("ktypeid", "");
                        bill["kfullname"] = stock == null ? "" : stock.GetValue<string>("kfullname", "");
                    }
                }
            }
            // Both discounts start as the string "100", not as numbers.
            bill["sysdiscount"] = "100";
            bill["vipdiscount"] = "100";
            // delDraftTip is a bool taken from system setting 85. The two draft keys carry
            // UserLimit constants rather than checked results.
            bill["delDraftTip"] = AppUtils.CheckSysCon(85, 0) == 1;
            bill["draftDel"] = UserLimit.YWCG_SCCG;
            bill["draftOtherDel"] = UserLimit.YWCG_XGTRCG;
            // "A" marks the bill as newly added. The check indexes start at -1 and checknumber
            // starts at 0.
            bill["EditState"] = "A";
            bill["UserID"] = AppUtils.UserInfo.UserID;
            bill["checkindex"] = -1;
            bill["PtypeMiniNumCheckIndex"] = -1;
            bill["checknumber"] = 0;
            // The value comes from a query for an active syscon row with order 89, read through
            // ExecuteIntSQL.
            bill["checkArap"] = _dbHelper.ExecuteIntSQL("select 1 from syscon  where [order]=89 and  stats=1");
            bill["inputno"] = AppUtils.UserInfo.UserID;
            bill["inputnoname"] = AppUtils.UserInfo.UserName;
            return bill;
        }

        /// <summary>
        /// The base implementation returns the given bill unchanged. Subclasses can override it to
        /// adjust the bill.
        /// </summary>
        public virtual IHashObject NewBranchPHApplyBill(IHashObject Bill) {
            return Bill;
        }
    }
}
