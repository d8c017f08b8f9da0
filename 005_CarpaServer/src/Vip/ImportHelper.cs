/*
 * Imports VIP card rows from an uploaded .xls or .xlsx workbook into the VipCards table.
 * UploadData checks the upload's suffix and size, looks up the nested reader class named for that
 * suffix and builds it by reflection. The ExcelImport constructor loads card types, permitted
 * branches, existing card numbers and card-type/branch bindings before any row is read. CheckData
 * validates each sheet row and records one display row per sheet row, with any error text in its
 * message column. Only rows with an empty message are converted into the typed DataCenter table.
 * When an import is requested, SaveData fetches an update tag, stamps it on every row and bulk
 * copies the table, and outcomes travel through the IHashObject keys returndata and returnmessage.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using CarpaServer.vch;

namespace CarpaServer.Vip
{
    /// <summary>
    /// Instance fields carry one upload's state between UploadData, CheckFile and SaveData, and
    /// each UploadData call overwrites them.
    /// </summary>
    public class ImportHelper
    {

        /// <summary>
        /// 导入返回的结果
        /// </summary>
        public IHashObject importReturn = null;

        /// <summary>
        /// 导入的文件
        /// </summary>
        private System.Web.HttpPostedFile importFile = null;

        /// <summary>
        /// 导入的数据
        /// </summary>
        private System.Data.DataTable importDataTable = null;

        /// <summary>
        /// Wrapper for the posted file; a null wrapper makes UploadData return an empty table
        /// without creating importReturn.
        /// </summary>
        public class FileInfo
        {
            public System.Web.HttpPostedFile File1;
        }

        /// <summary>
        /// Returns the display table built by the reader, with one string row per sheet row plus a
        /// message column. When isImp is true it also saves the valid rows and fills every
        /// still-empty message with the overall success or failure text.
        /// </summary>
        public DataTable UploadData(FileInfo fileInfo, bool isImp)
        {
            if (fileInfo == null)
                return new DataTable();
            // Stays an empty table when no reader runs, so the method never returns null once
            // fileInfo is present.
            DataTable dtReturn = new DataTable();
            importReturn = new HashObject();
            importFile = fileInfo.File1;
            // CheckFile sets this to the reader class name mapped to the suffix, e.g.
            // "ExcelImport" for "cards.xlsx"; it must start empty for that check to detect an
            // unknown suffix.
            string subffix = "";
            //检查文件
            if (importFile == null)
            {
                // -2 is the code used throughout for input that fails a check; SaveData uses 1 for
                // success and -1 for a failed save.
                importReturn["returndata"] = -2;
                importReturn["returnmessage"] = string.Format("请选择导入的文件！");
            }
            else if (CheckFile(importFile, importReturn, ref subffix))
            {
                // The map value must equal the name of a public nested class here that derives
                // from ImportBase, because GetNestedType with no binding flags finds only public
                // nested types. A new file format therefore needs both an ImportFileType entry and
                // a nested class of that name.
                Type importType = this.GetType().GetNestedType(subffix);
                // Creating the instance runs the reader's constructor, which for ExcelImport
                // queries the database for every lookup table before any row is read.
                var importBase = importType.Assembly.CreateInstance(importType.FullName) as ImportBase;
                // Returns the typed rows that passed validation and, through the ref argument, the
                // display table covering every sheet row read.
                importDataTable = importBase.CheckData(importFile, ref dtReturn);
            }
            // A returnmessage entry exists only when the file check failed, because CheckFile
            // writes nothing on success; that flag and its text go to CheckError before anything
            // is saved.
            VchServiceUtils.CheckError(importReturn.Keys.Contains("returnmessage"), importReturn.GetValue<string>("returnmessage",""));
            if (isImp)
            {
                string tips = "";
                // SaveData overwrites returndata and returnmessage with its own outcome and
                // reports false for any exception, including the null reference thrown when
                // importDataTable is null because no reader ran.
                if (SaveData(importDataTable, importReturn))
                    tips = "导入成功！";
                else
                    tips = "导入失败！";

                // Rows that failed validation keep their own message. Only rows with a null or
                // empty message get the tips text, and those are exactly the rows CheckData passed
                // on for saving.
                for (int i = 0; i < dtReturn.Rows.Count; i++)
                {
                    if (dtReturn.Rows[i]["message"] == DBNull.Value || string.IsNullOrEmpty(dtReturn.Rows[i]["message"].ToString()))
                        dtReturn.Rows[i]["message"] = tips;
                }
            }
            return dtReturn;
        }

        /// <summary>
        /// 导入类型
        /// </summary>
        protected IHashObject ImportFileType
        {
            get
            {
                // Built on first access and then reused for the life of the instance.
                if (objFileType == null)
                {
                    objFileType = new HashObject();
                    // Keys are matched case-insensitively against the end of the file name by
                    // CheckFile; values are nested class names resolved by UploadData.
                    objFileType.Add(".xls", "ExcelImport");
                    objFileType.Add(".xlsx", "ExcelImport");
                }
                return objFileType;
            }
        }

        /// <summary>
        /// 检查导入的文件
        /// </summary>
        private bool CheckFile(System.Web.HttpPostedFile _file, IHashObject _objReturn, ref string _subffix)
        {
            // Collects the suffixes that did not match so the error text can list them; they are
            // appended without separators, so the text reads e.g. ".xls.xlsx".
            StringBuilder sb = new StringBuilder();
            //检查文件类型
            foreach (string key in ImportFileType.Keys)
            {
                // EndsWith with ignoreCase true and a null culture compares using the current
                // culture, so "DATA.XLS" still maps to ExcelImport.
                if (_file.FileName.EndsWith(key, true, null))
                {
                    _subffix = ImportFileType[key].ToString();
                    // The first matching key wins, and keys after it are not appended to the list.
                    break;
                }
                else
                    sb.Append(key);
            }
            // _subffix is written only on a match, so an empty value here means no suffix matched.
            if (string.IsNullOrEmpty(_subffix))
            {
                _objReturn["returndata"] = -2;
                _objReturn["returnmessage"] = string.Format("文件类型不正确，必须是以下类型：{0}！", sb.ToString());
                return false;
            }
            // A zero-byte upload is rejected only after the suffix check, so an empty "a.txt"
            // reports the suffix error instead.
            if (_file.ContentLength == 0)
            {
                _objReturn["returndata"] = -2;
                _objReturn["returnmessage"] = "导入文件没有内容！";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Backing field for ImportFileType, null until that property is first read.
        /// </summary>
        private IHashObject objFileType;

        /// <summary>
        /// 导入的列
        /// </summary>
        private static IHashObject Columns = new HashObject() 
        { 
            {"CardNo", typeof(string)},
            {"HolderName", typeof(string)},
            {"CardTypeID", typeof(int)},
            {"ValidDate", typeof(string)},
            {"CardState", typeof(int)},
            {"HandOutDept", typeof(string)},
            {"HolderTel", typeof(string)},
            {"Birthday", typeof(string)},
            {"HolderID", typeof(string)},
            {"HandOutDate", typeof(string)},
            {"Email", typeof(string)},
            {"Sex", typeof(string)},
            {"HolderAdd", typeof(string)},
            {"Holderwork", typeof(string)},
            {"Comment", typeof(string)},
            {"AllConsume", typeof(decimal)},
            {"AllIntegral", typeof(int)},
            {"UndoIntegral", typeof(int)},
            {"UpdateTag", typeof(int)}
        };

        /// <summary>
        /// Process-wide cached update tag, where -1 means not yet fetched. Once set, including to 0
        /// after a failed fetch, it is never refreshed, and it only supplies the DataCenter default
        /// that SaveData later replaces.
        /// </summary>
        private static int UpateTag = -1;

        /// <summary>
        /// 获取更新标号
        /// </summary>
        private static void SetUpdateTag()
        {
            // Only the first call in the process queries XW_GetUpdateTag; later calls keep the
            // cached value.
            if (UpateTag == -1)
            {
                try
                {
                    DbHelper dbHelper = AppUtils.CreateDbHelper();
                    dbHelper.AddParameter("BaseType", "VipCards");
                    dbHelper.AddOutputParameter("UpdateTag", 0);
                    IHashObject results;
                    dbHelper.ExecuteOutputParameterProcedureAndReturnValue("XW_GetUpdateTag", out results);
                    // The procedure's output parameter arrives in results under the same name that
                    // was registered.
                    UpateTag = results.GetValue<int>("UpdateTag");
                }
                catch
                {
                    // Any failure of the call leaves the tag at 0 rather than -1, so later imports
                    // do not retry.
                    UpateTag = 0;
                }
            }
        }

        /// <summary>
        /// Bulk copies _dt into VipCards. It returns true and writes returndata 1 on success, or
        /// returns false with returndata -1 on any exception, including a null _dt or a failing
        /// procedure call.
        /// </summary>
        private bool SaveData(System.Data.DataTable _dt, IHashObject _objReturn)
        {
            try
            {
                int UpdateTag = 0;
                // A fresh tag is fetched on every save, independently of the cached UpateTag.
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@BaseType", "VipCards");
                    object v = 0;
                    dbHelper.AddOutputParameter("@UpdateTag", v);
                    IHashObject objResult = dbHelper.ExecuteOutputParameterProcedure("XW_GetUpdateTag");
                    // The output value is read back under the "@UpdateTag" key it was registered
                    // with.
                    UpdateTag = Convert.ToInt32(objResult["@UpdateTag"]);
                }

                // Every row gets the same tag, replacing the cached default InitDataTable set on
                // the column.
                for (int i = 0; i < _dt.Rows.Count; i++)
                {
                    _dt.Rows[i]["UpdateTag"] = UpdateTag;
                }

                // Opens its own connection from the current user's connection string; it does not
                // share the DbHelper used above.
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(AppUtils.UserInfo.ConnectionString))
                {
                    // Maps each Columns key to the destination column of the same name, so
                    // DataCenter column names must match VipCards column names.
                    foreach (var col in Columns.Keys)
                    {
                        bulkCopy.ColumnMappings.Add(new SqlBulkCopyColumnMapping(col, col));
                    }
                    bulkCopy.DestinationTableName = "VipCards";
                    // An exception thrown here is caught below and reported as a failed import.
                    bulkCopy.WriteToServer(_dt);
                }

                _objReturn["returndata"] = 1;
                _objReturn["returnmessage"] = string.Format("导入成功！");
            }
            catch (Exception)
            {
                _objReturn["returndata"] = -1;
                _objReturn["returnmessage"] = string.Format("导入失败！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Base class for file readers. InitDataTable prepares the typed DataCenter and loads the
        /// lookup tables, and the protected helpers check one value or row against them. Derived
        /// classes must call InitDataTable before using any helper, because the lookup tables start
        /// null.
        /// </summary>
        public abstract class ImportBase
        {
            /// <summary>
            /// Implementations return the rows ready for saving and pass back, through the ref
            /// argument, a display table with one message per input row.
            /// </summary>
            public abstract DataTable CheckData(System.Web.HttpPostedFile _file, ref DataTable _showDataTable);

            protected void InitDataTable()
            {
                // Makes sure UpateTag is fetched before it becomes the default of the UpdateTag
                // column.
                SetUpdateTag();
                // Column order follows the key order of Columns. CheckData reads converted rows by
                // index from dr[0] to dr[17], which assumes the display table built from the same
                // keys keeps that order.
                foreach (var key in Columns.Keys)
                {
                    this.DataCenter.Columns.Add(new DataColumn(key, Columns[key] as Type));
                }
                // Today's date as yyyy-MM-dd is the default, used only when a row does not assign
                // HandOutDate.
                this.DataCenter.Columns["HandOutDate"].DefaultValue = DateTime.Now.ToString("yyyy-MM-dd");
                this.DataCenter.Columns["UpdateTag"].DefaultValue = UpateTag;
                // With the 19 entries in Columns this is 17.
                this.ColLen = this.DataCenter.Columns.Count - 2;
                // Card type names resolve to OrderID, and IsAllowAdd and IsStop feed
                // IsIntegralType and CardTypeIsStop.
                this.dtCardType = this.dbHelper.ExecuteSQL("SELECT OrderID,Name,IsAllowAdd,IsStop FROM VipCardTypes");
                // Only branches returned by FN_GetPowerRangeBCList for the current user can match,
                // so a branch outside that range reads as nonexistent. Single quotes in the user
                // ID are doubled for the SQL literal.
                this.dtBranch = this.dbHelper.ExecuteSQL(string.Format("SELECT BranchID,FullName,sonnum FROM dbo.FN_GetPowerRangeBCList('{0}','')", (AppUtils.UserInfo.UserID + "").Replace("'", "''")));
                // Card numbers of cards not marked deleted, used by the already-exists checks.
                this.dtCard = this.dbHelper.ExecuteSQL("SELECT CardNo FROM vipcards WHERE deleted=0");
                // Pairs of card type and branch that may be used together, read by IsCardBranch.
                this.dtCardBound = this.dbHelper.ExecuteSQL("SELECT CardTypeId,BranchId FROM VipCardBound");
            }

            #region 初始数据

            /// <summary>
            /// Returns the OrderID of the type whose Name matches, or 0 when none does, so callers
            /// treat 0 as not found. The name goes into a quoted DataTable.Select filter; names
            /// reaching here through RowValidate have already passed its quote check.
            /// </summary>
            protected int InitCardType(string _CardName)
            {
                DataRow[] drs = this.dtCardType.Select(string.Format(" Name = '{0}'", _CardName));
                if (drs.Length > 0)
                    return Convert.ToInt32(drs[0]["OrderID"]);
                else
                    return 0;
            }

            /// <summary>
            /// True when the named type has IsAllowAdd=0; RowValidate rejects every type for which
            /// this is false.
            /// </summary>
            protected bool IsIntegralType(string _CardName)
            {
                return this.dtCardType.Select(string.Format(" Name = '{0}' AND IsAllowAdd=0", _CardName)).Length > 0;
            }

            /// <summary>
            /// True when the named type has IsStop=1; false also when the name matches no type.
            /// </summary>
            protected bool CardTypeIsStop(string _CardName)
            {
                return this.dtCardType.Select(string.Format(" Name = '{0}' AND IsStop=1", _CardName)).Length > 0;
            }

            /// <summary>
            /// Maps the status text to a code: 停用 0, 使用 1, 挂失 2, 作废 3. Any other text, including an
            /// empty one, gives -1, which RowValidate treats as not found.
            /// </summary>
            protected int InitCardStatus(string _CardStatus)
            {
                switch (_CardStatus)
                {
                    case "停用":
                        return 0;
                    case "使用":
                        return 1;
                    case "挂失":
                        return 2;
                    case "作废":
                        return 3;
                    default:
                        return -1;

                }
            }

            /// <summary>
            /// Looks up the branch by FullName among the user's permitted branches. On a match it
            /// returns BranchID and sets the ref count to that branch's sonnum; otherwise it
            /// returns an empty string and leaves the count unchanged.
            /// </summary>
            protected string InitBranch(string _BranchId, ref int _BranchIdSonnum)
            {
                DataRow[] drs = this.dtBranch.Select(string.Format(" FullName = '{0}'", _BranchId));
                if (drs.Length > 0)
                {
                    _BranchIdSonnum = Convert.ToInt32(drs[0]["sonnum"].ToString());
                    return (drs[0]["BranchID"].ToString());
                }
                else
                    return "";
            }

            /// <summary>
            /// True when VipCardBound pairs this card type OrderID with this branch ID.
            /// </summary>
            protected bool IsCardBranch(int _cardtypeid, string _branchid)
            {
                DataRow[] drs = this.dtCardBound.Select(string.Format(" CardTypeId={0} AND BranchId = '{1}'", _cardtypeid, _branchid));
                return drs.Length > 0;
            }

            #endregion

            #region 判断重复

            /// <summary>
            /// 检查导入的卡号是否存在
            /// </summary>
            /// <param name="_objReturn"></param>
            /// <returns></returns>
            protected bool CardNoCheck(IHashObject _objReturn)
            {
                // The DataColumn expression len(CardNo) counts characters; 18 is also the card
                // number limit in RowValidate.
                DataRow[] drs = this.DataCenter.Select(" len(CardNo)>18");
                if (drs.Length > 0)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = string.Format("卡号:'{0}'太长，最多18个字符！", drs[0]["CardNo"]);
                    return true;
                }
                else
                {
                    // Repeats within DataCenter are checked before existence in the database, and
                    // each check reports only the first offending number.
                    string cstr = this.CheckCardNoRepeat();

                    if (!string.IsNullOrEmpty(cstr))
                    {
                        _objReturn["returndata"] = -2;
                        _objReturn["returnmessage"] = string.Format("卡号:'{0}'重复！", cstr);
                        return true;
                    }

                    cstr = this.CheckCardNoExists();

                    if (!string.IsNullOrEmpty(cstr))
                    {
                        _objReturn["returndata"] = -2;
                        _objReturn["returnmessage"] = string.Format("卡号:'{0}'已存在！", cstr);
                        return true;
                    }

                    // Returning false means no problem was found, so true signals an error
                    // recorded in _objReturn.
                    return false;
                }
            }

            protected string CheckCardNoExists()
            {
                // Inner join of DataCenter with the existing cards on CardNo; the first matching
                // number is returned, or an empty string when none match.
                var ie = from dc in this.DataCenter.AsEnumerable() join cd in dtCard.AsEnumerable() on dc.Field<string>("CardNo") equals cd.Field<string>("CardNo") select new { cardno = dc.Field<string>("CardNo") };
                if (ie.Count() > 0)
                {
                    return ie.First().cardno;
                }
                else
                    return "";
            }

            /// <summary>
            /// 检查卡号是否重复
            /// </summary>
            /// <returns></returns>
            protected string CheckCardNoRepeat()
            {
                // Groups DataCenter rows by CardNo and keeps groups with more than one row, so
                // rows A, B, A give A.
                var ie = from dc in this.DataCenter.AsEnumerable() group dc by dc.Field<string>("CardNo") into c select new { cardno = c.Key, counts = c.Count() } into cs where cs.counts > 1 select cs;
                if (ie.Count() > 0)
                    return ie.First().cardno;
                else
                    return "";
            }

            #endregion

            /// <summary>
            /// 检查数据是否符合要求
            /// </summary>
            /// <param name="array"></param>
            /// <returns></returns>
            protected bool RowValidate(object[] array, IHashObject _objReturn, DataTable Insdt)
            {
                // Array positions: 0 card number, 1 holder, 2 card type name, 3 valid date, 4
                // status text, 5 branch full name, 6 phone, 7 birthday, 8 ID number, 9 issue date,
                // 10 e-mail, 11 sex, 12 address, 13 workplace, 14 comment, 15 total spend, 16
                // total points, 17 pending points. Each failure writes returndata -2 and a
                // message, then stops. The message marks a row as rejected downstream, not the
                // return value.
                int _cardtypeid = 0;
                int _cardstatus = -1;
                string _branchid = "";
                int _branchidsonnum = 0;

                DateTime _validdate, _birthday, _handoutdate;
                decimal _allconsume = 0;
                int _allintegral = 0, _undointegral = 0;

                #region 检查敏感数据

                // Required fields are checked first, so a row missing several of them reports only
                // the first in this order.
                if (string.IsNullOrEmpty(array[0].ToString()))
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "卡号不能为空！";
                    return false;
                }

                if (string.IsNullOrEmpty(array[2].ToString()))
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "卡类型不能为空！";
                    return false;
                }

                if (string.IsNullOrEmpty(array[4].ToString()))
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "卡状态不能为空！";
                    return false;
                }

                if (string.IsNullOrEmpty(array[5].ToString()))
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "发卡机构不能为空！";
                    return false;
                }

                if (string.IsNullOrEmpty(array[15].ToString()))
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "累积消费金额为数字格式且不能为空！";
                    return false;
                }

                if (string.IsNullOrEmpty(array[16].ToString()))
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "累积积分为数字格式且不能为空！";
                    return false;
                }
                if (string.IsNullOrEmpty(array[17].ToString()))
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "未处理积分为数字格式且不能为空！";
                    return false;
                }
                #endregion

                #region 检查内容合法性

                // Splitting on any of these characters yields more than one piece exactly when at
                // least one is present; for example "A'1" splits into two pieces and is rejected.
                string specialchar = "'\"\\~$%^&*<>?|`×[]§";
                //检查特殊字符
                if (array[0].ToString().Split(specialchar.ToCharArray()).Length > 1)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "卡号中不能包含以下特殊字符：" + specialchar + "！";
                    return false;
                }
                if (array[1].ToString().Split(specialchar.ToCharArray()).Length > 1)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "持卡人中不能包含以下特殊字符：" + specialchar + "！";
                    return false;
                }
                if (array[2].ToString().Split(specialchar.ToCharArray()).Length > 1)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "卡类型中不能包含以下特殊字符：" + specialchar + "！";
                    return false;
                }
                if (array[4].ToString().Split(specialchar.ToCharArray()).Length > 1)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "卡状态中不能包含以下特殊字符：" + specialchar + "！";
                    return false;
                }
                if (array[5].ToString().Split(specialchar.ToCharArray()).Length > 1)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "发卡机构中不能包含以下特殊字符：" + specialchar + "！";
                    return false;
                }
                if (array[6].ToString().Split(specialchar.ToCharArray()).Length > 1)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "持卡人电话中不能包含以下特殊字符：" + specialchar + "！";
                    return false;
                }
                if (array[8].ToString().Split(specialchar.ToCharArray()).Length > 1)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "证件号中不能包含以下特殊字符：" + specialchar + "！";
                    return false;
                }
                if (array[10].ToString().Split(specialchar.ToCharArray()).Length > 1)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "E-mail中不能包含以下特殊字符：" + specialchar + "！";
                    return false;
                }
                if (array[12].ToString().Split(specialchar.ToCharArray()).Length > 1)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "地址中不能包含以下特殊字符：" + specialchar + "！";
                    return false;
                }
                if (array[13].ToString().Split(specialchar.ToCharArray()).Length > 1)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "工作单位中不能包含以下特殊字符：" + specialchar + "！";
                    return false;
                }
                if (array[14].ToString().Split(specialchar.ToCharArray()).Length > 1)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "备注中不能包含以下特殊字符：" + specialchar + "！";
                    return false;
                }
                string cst = this.CheckCardNoExists();
                // A number already in the database sets an error message but returns true.
                // InsertRow still records that message, so CheckData leaves the row out.
                DataRow[] drs = dtCard.Select(string.Format("CardNo = '{0}'", array[0]));
                if (drs.Length > 0)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "卡号已存在！";
                    return true;
                }
                // Insdt holds the display rows added for earlier sheet rows, so a number is
                // flagged from its second appearance on, while its first appearance is judged on
                // its own.
                drs = Insdt.Select(string.Format("CardNo = '{0}'", array[0]));
                if (drs.Length > 0)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "卡号重复！";
                    return true;
                }
                //检查卡类型
                _cardtypeid = this.InitCardType(array[2].ToString());
                // 0 is the not-found value of InitCardType.
                if (_cardtypeid == 0)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "卡类型不存在！";
                    return false;
                }

                if (!this.IsIntegralType(array[2].ToString()))
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "卡为储值卡，不支持导入！";
                    return false;
                }

                if (!this.CardTypeIsStop(array[2].ToString()) && array[4].ToString().Equals("使用"))
                {
                    array[4] = "停用";
                }

                //检查有效期

                if (!DateTime.TryParse(array[3].ToString().Trim(), out _validdate))
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"有效期\"输入不正确！";
                    return false;
                }

                //检查卡状态
                _cardstatus = this.InitCardStatus(array[4].ToString());
                if (_cardstatus == -1)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "卡状态不存在！";
                    return false;
                }

                //检查累计消费
                if (!string.IsNullOrEmpty(array[15].ToString()) && (!decimal.TryParse(array[15].ToString(), out _allconsume)))
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"累计消费金额\"输入不正确，具体信息参见VIP导入提示！";
                    return false;
                }
                // The accepted range is 0 to 999999999999.99999999 inclusive; a blank cell cannot
                // reach here because the required-field checks already rejected it.
                if (_allconsume < System.Decimal.Zero || _allconsume > 999999999999.99999999M)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"累计消费金额\"输入不正确，具体信息参见VIP导入提示！";
                    return false;
                }


                //检查累积积分

                if (!string.IsNullOrEmpty(array[16].ToString()) && (!int.TryParse(array[16].ToString(), out _allintegral)))
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"累计积分\"输入不正确，具体信息参见VIP导入提示！";
                    return false;
                }


                if (_allintegral < System.Int32.MinValue || _allintegral > System.Int32.MaxValue)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"累计积分\"输入不正确，具体信息参见VIP导入提示！";
                    return false;
                }

                //检查未处理积分

                if (!string.IsNullOrEmpty(array[17].ToString()) && (!int.TryParse(array[17].ToString(), out _undointegral)))
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"未处理积分\"输入不正确，具体信息参见VIP导入提示！";
                    return false;
                }


                if (_undointegral < System.Int32.MinValue || _undointegral > System.Int32.MaxValue)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"未处理积分\"输入不正确，具体信息参见VIP导入提示！";
                    return false;
                }

                //检查机构

                _branchid = this.InitBranch(array[5].ToString(), ref _branchidsonnum);
                // An empty result means the name is not among the user's permitted branches.
                if (string.IsNullOrEmpty(_branchid))
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "发卡机构不存在！";
                    return false;
                }
                // Only branches with no child branches (sonnum 0) may issue cards.
                if (_branchidsonnum > 0)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "发卡机构必须是末级机构，不能有子机构！";
                    return false;
                }

                // For users with the IsJmOperator flag set, the branch must equal the user's own
                // BranchID.
                if (AppUtils.UserInfo.IsJmOperator && !AppUtils.UserInfo.BranchID.Equals(_branchid))
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "发卡机构不正确，您不能导入其他机构的数据！";
                    return false;
                }
                // The card type and branch must appear together in VipCardBound.
                if (!this.IsCardBranch(_cardtypeid, _branchid))
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "发卡机构不在此卡类型的适用范围中！";
                    return false;
                }

                //检查持卡人生日

                if (!string.IsNullOrEmpty(array[7].ToString().Trim()) && !DateTime.TryParse(array[7].ToString().Trim(), out _birthday))
                {
                    // Birthday is optional; only a non-blank value has to parse as a date.
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"持卡人生日\"输入不正确！";
                    return false;
                }

                //检查发卡日期

                if (!DateTime.TryParse(array[9].ToString().Trim(), out _handoutdate))
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"发卡日期\"输入不正确！";
                    return false;
                }


                #endregion


                #region 检查长度

                // Length limits apply to the trimmed text and run only after every content check
                // has passed.
                if (array[0].ToString().Trim().Length > 18)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"卡号\"内容太长,最多18个字符！";
                    return false;
                }
                if (array[6].ToString().Trim().Length > 60)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"持卡人电话\"内容太长,最多60个字符！";
                    return false;
                }
                if (array[8].ToString().Trim().Length > 18)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"证件号\"内容太长,最多18个字符！";
                    return false;
                }
                if (array[10].ToString().Trim().Length > 50)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"Email\"内容太长,最多50个字符！";
                    return false;
                }
                if (array[11].ToString().Trim().Length > 5)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"性别\"内容太长,最多5个字符！";
                    return false;
                }
                if (array[12].ToString().Trim().Length > 30)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"地址\"内容太长,最多30个字符！";
                    return false;
                }
                if (array[13].ToString().Trim().Length > 25)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"工作单位\"内容太长,最多25个字符！";
                    return false;
                }
                if (array[1].ToString().Trim().Length > 40)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"持卡人\"内容太长,最多40个字符！";
                    return false;
                }
                if (array[14].ToString().Trim().Length > 120)
                {
                    _objReturn["returndata"] = -2;
                    _objReturn["returnmessage"] = "\"备注\"内容太长,最多120个字符！";
                    return false;
                }

                #endregion

                // True means this method recorded no problem; rows with duplicate numbers also
                // return true but carry a message.
                return true;
            }

            protected void InsertRow(object[] array, IHashObject _objReturn, DataTable Insdt)
            {
                // Stores trimmed raw texts, not converted codes, plus the current returnmessage.
                // Insdt's lowercase column names are still reached because DataTable column lookup
                // falls back to a case-insensitive match.
                DataRow dr = Insdt.NewRow();
                dr["CardNo"] = array[0].ToString().Trim();
                dr["HolderName"] = array[1].ToString().Trim();
                dr["CardTypeID"] = array[2].ToString().Trim();
                dr["ValidDate"] = array[3].ToString().Trim();
                dr["CardState"] = array[4].ToString().Trim();
                dr["HandOutDept"] = array[5].ToString().Trim();
                dr["HolderTel"] = array[6].ToString().Trim();
                dr["Birthday"] = array[7].ToString().Trim();
                dr["HolderID"] = array[8].ToString().Trim();
                dr["HandOutDate"] = array[9].ToString().Trim();
                dr["Email"] = array[10].ToString().Trim();
                // Any value other than 女 is stored as 男, including a blank cell.
                dr["Sex"] = array[11].ToString().Trim().Equals("女") ? "女" : "男";
                dr["HolderAdd"] = array[12].ToString().Trim();
                dr["Holderwork"] = array[13].ToString().Trim();
                // The comment is kept untrimmed, unlike the other text fields.
                dr["Comment"] = (array[14].ToString());
                dr["AllConsume"] = array[15].ToString().Trim();
                dr["AllIntegral"] = array[16].ToString().Trim();
                dr["UndoIntegral"] = array[17].ToString().Trim();
                // Empty when RowValidate recorded nothing, which is the marker CheckData filters
                // on.
                dr["message"] = _objReturn.GetValue<string>("returnmessage", "");
                Insdt.Rows.Add(dr);
            }

            /// <summary>
            /// Created by the field initialiser, which runs before the derived constructor's call
            /// to InitDataTable that uses it for the lookup queries.
            /// </summary>
            private DbHelper dbHelper = AppUtils.CreateDbHelper();

            /// <summary>
            /// 最终入库数据
            /// </summary>
            protected DataTable DataCenter = new DataTable();

            protected int ColLen = 0;

            /// <summary>
            /// This and the three lookup tables below stay null until InitDataTable fills them.
            /// </summary>
            private DataTable dtCard = null;

            private DataTable dtBranch = null;

            private DataTable dtCardType = null;

            private DataTable dtCardBound = null;

            
        }

        /// <summary>
        /// Reads the first sheet of an Excel workbook through the Jet or ACE OLE DB provider.
        /// </summary>
        public class ExcelImport : ImportBase
        {

            /// <summary>
            /// Each construction runs InitDataTable, so creating a reader costs four lookup queries
            /// every time, plus the update-tag query on first use in the process.
            /// </summary>
            public ExcelImport()
            {
                
                this.InitDataTable();
            }

            public override DataTable CheckData(System.Web.HttpPostedFile _file, ref DataTable _showDataTable)
            {
                //从Excel导入数据
                IHashObject objReturn = new HashObject();
                // dt is null when the workbook could not be read; CheckError receives that message
                // before dt is used.
                DataTable dt = LoadDataTable(_file, objReturn);
                VchServiceUtils.CheckError(objReturn.Keys.Contains("returnmessage"), objReturn.GetValue<string>("returnmessage", ""));
                DataTable dtReturn = new DataTable();
                // Display columns mirror Columns with lowercase names, all typed as string so raw
                // cell text of any kind fits; message is added last, at index 19.
                foreach (string key in Columns.Keys)
                {
                    dtReturn.Columns.Add(new DataColumn(key.ToLower(), Type.GetType("System.String")));
                }
                dtReturn.Columns.Add(new DataColumn("message", Type.GetType("System.String")));
                //检查数据
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A fresh result object per row keeps one row's message from carrying over to
                    // the next.
                    objReturn = new HashObject();
                    // Reading stops at the first row whose card number, type, valid date and
                    // status are all blank, and any later rows are ignored even if filled.
                    if (string.IsNullOrEmpty(dt.Rows[i]["卡号"].ToString()) && string.IsNullOrEmpty(dt.Rows[i]["卡类型"].ToString()) && string.IsNullOrEmpty(dt.Rows[i]["有效期"].ToString()) && string.IsNullOrEmpty(dt.Rows[i]["卡状态"].ToString()))
                    {
                        break;
                    }
                    // Cells are read by their Chinese header names into the fixed order that
                    // RowValidate and InsertRow expect.
                    object[] array = { dt.Rows[i]["卡号"].ToString(),
                                         dt.Rows[i]["持卡人"].ToString(),
                                         dt.Rows[i]["卡类型"].ToString(),
                                         dt.Rows[i]["有效期"].ToString(),
                                         dt.Rows[i]["卡状态"].ToString(),
                                         dt.Rows[i]["发卡机构"].ToString(),
                                         dt.Rows[i]["持卡人电话"].ToString(),
                                         dt.Rows[i]["持卡人生日"].ToString(),
                                         dt.Rows[i]["证件号"].ToString(),
                                         dt.Rows[i]["发卡日期"].ToString(),
                                         dt.Rows[i]["E-mail"].ToString(),
                                         dt.Rows[i]["性别"].ToString(),
                                         dt.Rows[i]["地址"].ToString(),
                                         dt.Rows[i]["工作单位"].ToString(),
                                         dt.Rows[i]["备注"].ToString(),
                                         dt.Rows[i]["累积消费金额"].ToString(),
                                         dt.Rows[i]["累积积分"].ToString(),
                                         dt.Rows[i]["未处理积分"].ToString()};
                    // The return value is ignored: InsertRow records whatever message RowValidate
                    // left, and that message decides whether the row is kept.
                    this.RowValidate(array, objReturn, dtReturn);
                    this.InsertRow(array, objReturn, dtReturn);
                }

                //取出校验成功的数据

                DataRow[] drs = dtReturn.Select(string.Format(" message = '{0}'", ""));

                foreach (DataRow dr in drs)
                {
                    DataRow drin = this.DataCenter.NewRow();
                    int _cardtypeid = 0;
                    int _cardstatus = -1;
                    string _branchid = "";
                    int _branchidsonnum = 0;

                    // Type, status and branch are resolved again from their text so that codes
                    // rather than names are stored.
                    _cardtypeid = this.InitCardType(dr["CardTypeID"].ToString());
                    _cardstatus = this.InitCardStatus(dr["CardState"].ToString());
                    _branchid = this.InitBranch(dr["HandOutDept"].ToString(), ref _branchidsonnum);
                    // Indexes 0 to 17 follow the display table's column order, which matches
                    // Columns.
                    drin["CardNo"] = dr[0].ToString().Trim();
                    drin["HolderName"] = dr[1].ToString().Trim();
                    drin["CardTypeID"] = _cardtypeid;
                    // Dates that already parsed in RowValidate are normalised to yyyy-MM-dd text.
                    drin["ValidDate"] = Convert.ToDateTime(dr[3]).ToString("yyyy-MM-dd");
                    drin["CardState"] = _cardstatus;
                    drin["HandOutDept"] = _branchid;
                    drin["HolderTel"] = dr[6].ToString().Trim();
                    // A blank birthday stays an empty string instead of being parsed.
                    drin["Birthday"] = string.IsNullOrEmpty(dr[7].ToString().Trim()) ? "" : Convert.ToDateTime(dr[7]).ToString("yyyy-MM-dd");
                    drin["HolderID"] = dr[8].ToString().Trim();
                    drin["HandOutDate"] = Convert.ToDateTime(dr[9]).ToString("yyyy-MM-dd"); ;
                    drin["Email"] = dr[10].ToString().Trim();
                    drin["Sex"] = dr[11].ToString().Trim();
                    drin["HolderAdd"] = dr[12].ToString().Trim();
                    drin["Holderwork"] = dr[13].ToString().Trim();
                    drin["Comment"] = (dr[14].ToString());
                    // Blank values would become 0, although RowValidate already rejects blanks for
                    // these three fields.
                    drin["AllConsume"] = Convert.ToDecimal(string.IsNullOrEmpty(dr[15].ToString().Trim()) ? "0" : dr[15].ToString().Trim());
                    drin["AllIntegral"] = Convert.ToInt32(string.IsNullOrEmpty(dr[16].ToString().Trim()) ? "0" : dr[16].ToString().Trim());
                    drin["UndoIntegral"] = Convert.ToInt32(string.IsNullOrEmpty(dr[17].ToString().Trim()) ? "0" : dr[17].ToString().Trim());
                    
                    this.DataCenter.Rows.Add(drin);
                }

                // The caller receives every read row with its message through this ref argument.
                _showDataTable = dtReturn;

                return this.DataCenter;

            }


            /// <summary>
            /// 将数据上传至临时目录并导入为DataTable
            /// </summary>
            private DataTable LoadDataTable(System.Web.HttpPostedFile _file, IHashObject _objReturn)
            {
                // The path joins the dynamic directory, the time formatted as "hhmmssms" and the
                // file name. In that format "ms" repeats minute and second without padding, so
                // 14:05:09 gives "02050959".
                string filePath = AppDomain.CurrentDomain.DynamicDirectory + "/" + DateTime.Now.ToString("hhmmssms") + System.IO.Path.GetFileName(_file.FileName);
                //保存文件
                _file.SaveAs(filePath);
                // The saved copy is deleted on both success and failure, and a failed delete is
                // ignored.
                try
                {
                    //导入数据
                    DataTable dt = LoadExcel(filePath);
                    try
                    {
                        //删除文件
                        System.IO.File.Delete(filePath);
                    }
                    catch { }
                    return dt;
                }
                catch (Exception _e)
                {
                    try
                    {
                        //删除文件
                        System.IO.File.Delete(filePath);
                    }
                    catch { }
                    // Failure is reported as returndata -1 with the exception text, and the null
                    // result must not be used without checking that message first.
                    _objReturn["returndata"] = -1;
                    _objReturn["returnmessage"] = string.Format("读取数据出错:{0}!", _e.Message);
                    return null;
                }
            }

            /// <summary>
            /// 读取Excel中的数据
            /// </summary>
            private DataTable LoadExcel(string _path)
            {

                // Jet 4.0 with "Excel 8.0" opens ".xls" workbooks and ACE 12.0 with "Excel 12.0 Xml"
                // opens ".xlsx" workbooks; the file suffix was already checked by CheckFile.
                string connectionstring = _path.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase)
                    ? "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + _path + ";Extended Properties=\"Excel 12.0 Xml\";"
                    : "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + _path + ";Extended Properties=Excel 8.0;";

                // This connection only reads the sheet list; the adapter below opens its own
                // connection from the same string.
                OleDbConnection customerConnection = new OleDbConnection(connectionstring);
                customerConnection.Open();
                // The restriction keeps only entries of type TABLE, and column 2 of each schema
                // row is TABLE_NAME.
                DataTable schemaTable = customerConnection.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                string excelSheet = "";
                // With no tables listed, or a name that cannot be read, the sheet is assumed to be
                // "Sheet1$".
                if (schemaTable != null && schemaTable.Rows.Count > 0)
                {
                    try
                    {
                        excelSheet = schemaTable.Rows[0][2].ToString();
                    }
                    catch
                    {
                        excelSheet = "Sheet1$";
                    }
                }
                else
                    excelSheet = "Sheet1$";
                OleDbDataAdapter customerAdapter = null;
                //导出数据到dataset...
                customerAdapter = new OleDbDataAdapter();
                // Brackets let sheet names containing spaces or "$" be used as the table name.
                string strsql = "select * from [" + excelSheet + "]";
                customerAdapter = new OleDbDataAdapter(strsql, connectionstring);
                // Columns are predefined as strings named after the expected headers, so Fill
                // loads matching sheet columns as text. A header missing from the sheet leaves its
                // column null, which later reads as an empty string.
                DataTable dsTemp = new DataTable();
                dsTemp.Columns.Add("消息", Type.GetType("System.String"));
                dsTemp.Columns.Add("卡号", Type.GetType("System.String"));
                dsTemp.Columns.Add("持卡人", Type.GetType("System.String"));
                dsTemp.Columns.Add("卡类型", Type.GetType("System.String"));
                dsTemp.Columns.Add("有效期", Type.GetType("System.String"));
                dsTemp.Columns.Add("卡状态", Type.GetType("System.String"));
                dsTemp.Columns.Add("发卡机构", Type.GetType("System.String"));
                dsTemp.Columns.Add("持卡人电话", Type.GetType("System.String"));
                dsTemp.Columns.Add("持卡人生日", Type.GetType("System.String"));
                dsTemp.Columns.Add("证件号", Type.GetType("System.String"));
                dsTemp.Columns.Add("发卡日期", Type.GetType("System.String"));
                dsTemp.Columns.Add("E-mail", Type.GetType("System.String"));
                dsTemp.Columns.Add("性别", Type.GetType("System.String"));
                dsTemp.Columns.Add("地址", Type.GetType("System.String"));
                dsTemp.Columns.Add("工作单位", Type.GetType("System.String"));
                dsTemp.Columns.Add("备注", Type.GetType("System.String"));
                dsTemp.Columns.Add("累积消费金额", Type.GetType("System.String"));
                dsTemp.Columns.Add("累积积分", Type.GetType("System.String"));
                dsTemp.Columns.Add("未处理积分", Type.GetType("System.String"));
                // Sheet columns not predefined here are added by Fill under their own header
                // names.
                customerAdapter.Fill(dsTemp);
                customerConnection.Close();
                return dsTemp;
            }
        }

    }


}
