/*
 * Backs the bill format configuration page, which edits the vchcon rows that describe each bill
 * type's columns. Initialize builds the bill tree from FNGetBillTree and a grid source that starts
 * at vchtype "0", and publishes the user's DJGSPZ permissions. The web methods toggle a column
 * flag (ModifyStatus), append a custom field (AddCustField), and read or set a bill type's default
 * display mode (DisplayMode). Each runs on its own DbHelper and transaction.
 */
using System;
using System.Data;
using System.IO.Compression;
using System.Text.RegularExpressions;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Aspose.Excel;

namespace CarpaServer.BillCodeSet
{
    [NeedLogin]
    public class BillConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["title"] = "单据格式配置";
            Context["treeDataSource"] = new DbTreeDataSource(GetData(),
                "name", "id", "parentid", "");
            // The grid starts on vchtype "0"; gridDataSourceHelper reads this key as its filter.
            PageParams.Add("vchtype", "0");
            Context["gridDataSource"] = new gridDataSource(PageParams);

            //员工权限
            Context["XS"] = UserLimit.DJGSPZ_XS;
            Context["JYSXXX"] = UserLimit.DJGSPZ_JYSXXX;
            Context["XGLM"] = UserLimit.DJGSPZ_XGLM;
            Context["XGDJBHQZ"] = UserLimit.DJGSPZ_XGDJBHQZ;
            Context["XZZDYL"] = UserLimit.DJGSPZ_XZZDYL;
        }

        private static DataTable GetData()
        {
            DataTable dt = new DataTable();

            using (DbHelper dbClient = AppUtils.CreateDbHelper())
            {
                dt = dbClient.ExecuteProcedure("FNGetBillTree");
            }

            return dt;
        }

        /// <summary>
        /// Accepts only names made of letters, digits and underscores that do not start with a
        /// digit, so "display" passes and "display-1" throws; ModifyStatus calls it first because
        /// the column name is spliced into the UPDATE text instead of being bound as a parameter.
        /// </summary>
        private static void CheckColumnName(string columnName)
        {
            if (columnName == null || !Regex.IsMatch(columnName, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                throw new ArgumentException("无效的列名");
            }
        }

        [WebMethod]
        public Object GetTree()
        {
            return new DbTreeDataSource(GetData(), "name", "id", "parentid", "");
        }

        /// <summary>
        /// Flips a 0/1 column of vchcon by setting it to abs(value - 1), so 1 becomes 0 and 0
        /// becomes 1. The row's ColumnNo, read first, decides the scope: when display is flipped on
        /// columns 29–32 or 6–8, the whole group for that Vchtype is flipped together; otherwise
        /// only the row with Orderid changes. The method returns 1 whenever it completes.
        /// </summary>
        [WebMethod]
        public int ModifyStatus(string ColumnName, string Orderid, string Vchtype)
        {
            int ColumnNo;

            CheckColumnName(ColumnName);

            DbHelper dbClient = AppUtils.CreateDbHelper();
            try
            {
                dbClient.BeginTransaction();

                dbClient.AddParameter("Orderid", Orderid);
                // This read runs in its own transaction, committed before any update starts.
                ColumnNo = dbClient.ExecuteIntSQL("select ColumnNo from vchcon where orderid = @Orderid");

                dbClient.CommitTransaction();

                // 销售管理页面更改中相关字段的联动处理
                if (ColumnName == "display" && (ColumnNo == 29 || ColumnNo == 30 || ColumnNo == 31 || ColumnNo == 32))
                {
                    dbClient.BeginTransaction();
                    dbClient.AddParameter("Vchtype", Vchtype);
                    // Each member of the group is flipped from its own value, so members that
                    // started out different stay different.
                    dbClient.ExecuteNonQuerySQL("update vchcon set " + ColumnName + " = abs(" + 
                        ColumnName + "-1) where ColumnNo in (29,30,31,32) and vchtype = @Vchtype");
                    dbClient.CommitTransaction();

                    return 1;
                }

                // 采购管理页面更改中相关字段的联动处理
                if (ColumnName == "display" && (ColumnNo == 6 || ColumnNo == 7 || ColumnNo == 8))
                {
                    dbClient.BeginTransaction();
                    dbClient.AddParameter("Vchtype", Vchtype);
                    dbClient.ExecuteNonQuerySQL("update vchcon set " + ColumnName + " = abs("+ 
                        ColumnName + "-1) where ColumnNo in (6,7,8) and vchtype = @Vchtype");
                    dbClient.CommitTransaction();

                    return 1;
                }
                
                dbClient.BeginTransaction();
                dbClient.AddParameter("UpdOrderid", Orderid);
                dbClient.ExecuteNonQuerySQL("update vchcon set " + ColumnName + " = abs(" + 
                    ColumnName + "-1) where orderid = @UpdOrderid");
                dbClient.CommitTransaction();

                return 1;
            }
            catch (Exception ex)
            {
                // The catch rolls back the transaction in progress and rethrows; finally disposes
                // the helper on every path, including the early returns above.
                dbClient.RollbackTransaction();
                throw;
            }
            finally
            {
                if (dbClient != null) 
                    dbClient.Dispose();
            }
        }

        /// <summary>
        /// Runs FZAppendBillCustField with the four arguments and returns its return value, after
        /// renumbering and rewriting vchcon in the same transaction, so a failure anywhere also
        /// rolls back the procedure's changes.
        /// </summary>
        [WebMethod]
        public int AddCustField(int BranchType, int BillType, string Vchtype, string SelectCustField)
        {
            int Ret;

            DbHelper dbHelper = AppUtils.CreateDbHelper();

            try
            {
                dbHelper.BeginTransaction();

                dbHelper.AddParameter("BranchType", BranchType);
                dbHelper.AddParameter("BillType", BillType);
                dbHelper.AddParameter("Vchtype", Vchtype);
                dbHelper.AddParameter("SelectCustField", SelectCustField);

                Ret = dbHelper.ExecuteReturnValueProcedure("FZAppendBillCustField");

                // For each distinct vchtype, rows whose ColumnNo is 0 get one more than that
                // vchtype's highest ColumnNo; for example, with numbers 1 to 40 and a new row at
                // 0, the new row becomes 41.
                string SqlCmd = "Declare @TempVchtype int Declare @TempMaxNo   int Declare Vchtype_Cursor Cursor For Select Distinct Vchtype as MaxColNo "
                        + " From Vchcon group by Vchtype "
                        + " Open Vchtype_Cursor Fetch Next From Vchtype_Cursor Into @TempVchtype While @@FETCH_STATUS=0 begin select @TempMaxNo = Max(ColumnNo) + 1 "
                        + "from (select * from vchcon where vchtype = @TempVchtype) a "
                        + " Update Vchcon set ColumnNo = @TempMaxNo where Vchtype = @TempVchtype and ColumnNo = 0 "
                        + " Fetch Next From Vchtype_Cursor Into @TempVchtype end  Close Vchtype_Cursor Deallocate Vchtype_Cursor  ";

                // Custom-field rows (custfieldid > 0) are copied to a temporary table, deleted
                // from vchcon and inserted back from the copy, all in the same batch.
                SqlCmd += "select vchtype,disname,self,fix,display,custfieldid,columnno,remember into #TempVchCon from vchcon where custfieldid>0 order by vchtype,custfieldid ";
                SqlCmd += "delete vchcon where custfieldid>0 ";
                SqlCmd += "insert into vchcon(vchtype,disname,self,fix,display,custfieldid,columnno,remember) select vchtype,disname,self,fix,display,custfieldid,columnno,remember from #TempVchCon ";
                SqlCmd += "drop table #TempVchCon";

                int i = dbHelper.ExecuteNonQuerySQL(SqlCmd);

                dbHelper.CommitTransaction();

                return Ret;
            }
            catch (Exception ex)
            {
                dbHelper.RollbackTransaction();
                throw;
            }
            finally
            {
                if (dbHelper != null)
                    dbHelper.Dispose();
            }
        }

        /// <summary>
        /// Mode "S" reads the default display mode of a non-zero vchtype; any other Mode writes
        /// Displaymode to that vchtype unless its billtype is 6. Both parameters are bound for
        /// either statement, and the value from ExecuteIntSQL is returned. Any exception is rolled
        /// back and turned into -1 instead of being thrown.
        /// </summary>
        [WebMethod]
        public int DisplayMode(string Vchtype, string Mode, string Displaymode)
        {
            int iFlag = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "";
                if (Mode == "S")
                {
                    sql = "Select DefDisPlayMode from Vchtype where vchtype <> 0 and vchtype = @Vchtype";
                }
                else
                {
                    sql = "update vchtype set defdisplaymode = @Displaymode where billtype <> 6 and vchtype = @Vchtype";
                }
                try
                {
                    dbHelper.BeginTransaction();
                    dbHelper.AddParameter("Vchtype", Vchtype);
                    dbHelper.AddParameter("Displaymode", Displaymode);
                    iFlag = dbHelper.ExecuteIntSQL(sql);
                    dbHelper.CommitTransaction();
                    return iFlag;
                }
                catch
                {
                    dbHelper.RollbackTransaction();
                    return -1;
                }
            }
        }
    }

    [Serializable]
    public class gridDataSource : DbPagerDataSource
    {
        public gridDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            gridDataSourceHelper dsh = new gridDataSourceHelper(dbHelper);
            return dsh.DoQuery(queryParams);
        }
    }
    public class gridDataSourceHelper
    {
        DbHelper dbHelper;

        public gridDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // Only rows with self = '1' for the requested vchtype are listed, ordered by ColumnNo.
            string sql = "select Orderid,Vchtype, Disname, Self, Fix, Display, Remember, ColumnNo from vchcon";

            dbHelper.AddParameter("vchtype", queryParams["vchtype"]);
            sql += " where self = '1' and vchtype=@vchtype";

            sql += " order by ColumnNo";

            return GetResultDataTable(dbHelper.ExecuteSQL(sql));
        }

        #region API to packer DataTable in grid for page display :

        #region GetResultDataTable(DataTable dt)
        /// <summary>
        /// Adds two computed string columns that show a check mark where display or Remember equals
        /// 1 and an empty string otherwise; the DataTable expression engine evaluates them, so they
        /// track the flag values.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            DataColumn dc1 = dt.Columns.Add("strDisplay", typeof(string));
            dc1.Expression = "IIF(display=1, '√', '')";

            DataColumn dc2 = dt.Columns.Add("strRemember", typeof(string));
            dc2.Expression = "IIF(Remember=1,'√', '')";

            return dt;
        }
        #endregion

        #endregion
    }
}
