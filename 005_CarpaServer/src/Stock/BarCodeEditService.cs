/*
 * Backs the page that edits a barcode rule. Initialize loads all barcode sources for a dropdown,
 * and loads the segments of the rule given by the page's id into the grid. SaveModifyData updates
 * the BarCode row, deletes its BarCode_Ext segments and inserts one row per grid item, all inside
 * one transaction that is committed only when every insert counted. checkRuleNames tells the
 * client whether the user code or full name is already used by another rule.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 条形码编辑服务（供编辑时数据库查询,数据提交）
    /// </summary>
    [NeedLogin]
    public class BarCodeEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            //编辑数据网格中数据源的获得
            IHashObject data = PageParams;
            Context["drpdatasource"] = GetDatasource();
            data["grid"] = getgriddatasource(data);
            Context["editDataSource"] = data;
        }
        /// <summary>
        /// Reads the segments of one rule, joined to their source; a DecimalLength of 0 comes back
        /// as null.
        /// </summary>
        public IHashObjectList getgriddatasource(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                dbHelper.AddParameter("@ID", data["id"]);
                string sql = "select e.BarCodeID,e.StartNum,e.EndNum,s.id,s.fullname,(case s.DecimalLength  when 0 then null else s.DecimalLength   end ) as DecimalLength  from  BarCode_Ext  e  left join BarCode_Source s on e.SourceID=s.ID where e.BarCodeID=@ID";
                return dbHelper.Select(sql);
            }
        }
        /// <summary>
        /// Lists all sources, with the same mapping of DecimalLength 0 to null as the grid query.
        /// </summary>
        public IHashObjectList GetDatasource()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.Select("select ID,Fullname,(case DecimalLength when 0 then null else DecimalLength  end ) as DecimalLength  from BarCode_Source");
            }
        }

        [NeedSyncProxy]
        [WebMethod]
        public bool SaveModifyData(IHashObject data)
        {
            int intId = 0;
            int intInsertId = 0;
            var grid = (System.Collections.IList)data["grid"];
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Ids go through Convert.ToInt16, so a value above 32767 throws OverflowException
                // here, before the transaction begins.
                intId = Convert.ToInt16(data["id"]);
                dbHelper.BeginTransaction();
                try
                {
                    //编辑BarCode表

                    dbHelper.AddParameter("@usercode", data["usercode"]);
                    dbHelper.AddParameter("@fullname", data["fullname"]);
                    dbHelper.AddParameter("@Id", Convert.ToInt16(data["id"]));
                    dbHelper.AddParameter("@isprint", Convert.ToInt16(data["isprint"]));
                    intInsertId = Convert.ToInt16(dbHelper.ExecuteNonQuerySQL("UPDATE BarCode SET usercode=@usercode,fullname=@fullname,isprint=@isprint where id=@Id"));

                    // Zero rows updated means no rule has this id, so the transaction is rolled
                    // back and false returned.
                    if (intInsertId == 0)
                    {
                        dbHelper.RollbackTransaction();
                        return false;
                    }
                    intInsertId = 0;

                    //编辑BarCode_Ext表

                    dbHelper.AddParameter("@BarCodeID", Convert.ToInt16(data["id"]));
                    // Deleting zero segments is also treated as failure. A rule that has no
                    // existing segments therefore makes this method return false.
                    intInsertId = dbHelper.ExecuteNonQuerySQL("DELETE BarCode_Ext WHERE barcodeid=@BarCodeID");

                    if (intInsertId != 0)
                    {
                        intInsertId = 0;
                        for (int i = 0; i < grid.Count; i++)
                        {
                            IHashObject item = (IHashObject)grid[i];
                            dbHelper.AddParameter("@BarCodeId", Convert.ToInt16(data["id"]));
                            dbHelper.AddParameter("@StartNum", item["startnum"]);
                            dbHelper.AddParameter("@EndNum", item["endnum"]);
                            dbHelper.AddParameter("@SourceID", item["id"]);
                            // The affected-row counts of the inserts are added up, so the total
                            // can be compared with the grid size after the loop.
                            intInsertId = intInsertId + dbHelper.ExecuteNonQuerySQL("INSERT INTO BarCode_Ext VALUES (@BarCodeId,@StartNum,@EndNum,@SourceID)");
                        }
                    }
                    else
                    {
                        intInsertId = 0;
                        dbHelper.RollbackTransaction();
                        return false;
                    }

                }
                catch
                {
                    if (dbHelper.HasBegunTransaction) dbHelper.RollbackTransaction();
                }

                // Commits only when the summed insert count is non-zero and equals the number of
                // grid items. For example, a grid of 3 rows needs 3 inserted rows, and an empty
                // grid always ends in a rollback.
                if (intInsertId == 0 || intInsertId != grid.Count)
                {
                    dbHelper.RollbackTransaction();
                    return false;
                }
                else
                {
                    dbHelper.CommitTransaction();
                    intInsertId = 0;
                }
            }
            return true;
        }
        [WebMethod]
        [NeedSyncProxy]
        public int checkRuleNames(IHashObject data)
        {

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                dbHelper.AddParameter("@usercode", data["usercode"].ToString());
                dbHelper.AddParameter("@Id", Convert.ToInt16(data["id"]));
                // Returns 1 when another rule already uses the user code and 2 when another rule
                // uses the full name; the user code is checked first. Returns 0 when both are
                // free.
                if (Convert.ToInt16(dbHelper.ExecuteScalerSQL("SELECT COUNT(ID) FROM BarCode WHERE UserCode=@usercode AND ID<>@Id")) > 0)
                { return 1; }

                dbHelper.AddParameter("@fullname", data["fullname"].ToString());
                dbHelper.AddParameter("@Id", Convert.ToInt16(data["id"]));
                if (Convert.ToInt16(dbHelper.ExecuteScalerSQL("SELECT COUNT(ID) FROM BarCode WHERE FullName=@fullname  AND ID<>@Id")) > 0)
                { return 2; }
                return 0;
            }
        }

    }

}
