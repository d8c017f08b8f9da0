/*
 * Supplies paged rows for a serial-number search. SerialDealDataSource fills defaults into the
 * shared page parameters, works out a page number from the pager's first row and hands the query
 * to SerialDealDataSourceHelper. The helper runs the stored procedure Gp_SearchCruPtypeSerial and
 * processes each row, masking unit names the user may not see and adding a state text and color.
 * The total row count comes back through an out parameter into intBillCount, which DoSum later
 * reports. So DoSum depends on DoQuery having run first on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Serial {
    [Serializable]
    public class SerialDealDataSource : XWSpPagerDataSource {
        /// <summary>
        /// Holds the total row count from the last query. DoQuery sets it through the helper and
        /// DoSum reads it; it stays 0 until a query has run.
        /// </summary>
        public int intBillCount = 0;

        public SerialDealDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString) {
            // This keeps the page parameter object itself rather than a copy, so the assignments
            // below also change the caller's PageParams.
            queryParams = pageParams;
            // These keys are always reset to empty or 0, whatever the page passed. The comment
            // keys below are only filled in when they are absent.
            queryParams["serial"] = "";
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["searchmode"] = 0;
            queryParams["ismode"] = 0;
            queryParams["jtypeid"] = "";
            queryParams["user"] = "";
            queryParams["note"] = "";
            queryParams["showalluser"] = 0;
            queryParams["bname"] = "";
            queryParams["jname"] = "";
            queryParams["tablename"] = "";
            queryParams.CheckSetValue("comment1", "");
            queryParams.CheckSetValue("comment2", "");
            queryParams.CheckSetValue("comment3", "");               
        }

        /// <summary>
        /// After the join, rows whose ktypeid is "10000" get an empty ktypeid_fullname, so no name
        /// shows for that id.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table) {
            foreach (DataRow row in table.Rows) {
                if (row["ktypeid"].ToString() == "10000") {
                    row["ktypeid_fullname"] = "";
                }
            }
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count) {
            // Reporting skips the page-number calculation. The helper then asks for page 1 and
            // passes "2" as the last procedure argument.
            if (IsReporting) {
                return (new SerialDealDataSourceHelper(dbHelper)).DoQuery(queryParams, IsReporting, out intBillCount);
            }
            // The page number is 1-based: ceil((first + 1) / rows per page). With 20 rows per
            // page, first = 0 and first = 19 both give page 1, and first = 20 gives page 2.
            var intPageNo = (int)Math.Ceiling((decimal)(first + 1) / UserInfo.UserDeRowCount);
            queryParams["intPageNo"] = intPageNo;
            return (new SerialDealDataSourceHelper(dbHelper)).DoQuery(queryParams, IsReporting, out intBillCount);
        }

        /// <summary>
        /// No sum row is returned, only the item count, taken from the intBillCount that the
        /// preceding DoQuery set.
        /// </summary>
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount) {
            itemCount = intBillCount;
            return null;
        }
    }

    /// <summary>
    /// Runs the serial search procedure and turns its raw result into rows ready for display.
    /// </summary>
    public class SerialDealDataSourceHelper {
        private DbHelper dbHelper;

        public SerialDealDataSourceHelper(DbHelper dbHelper) {
            this.dbHelper = dbHelper;
        }

        /// <summary>
        /// Both branches pass the same 27 arguments after the procedure name, in the same order.
        /// They differ only in the page number (a fixed 1 or queryParams["intPageNo"]) and in the
        /// final flag ("2" or "0").
        /// </summary>
        public DataTable DoQuery(IDictionary<string, object> queryParams, bool IsReporting, out int intBillCount) {
            if (IsReporting) {
                return GetResultDataTable(
                    dbHelper.ExecuteProcedure("Gp_SearchCruPtypeSerial",
                                              UserInfo.UserID,
                                              queryParams["startdate"],
                                              queryParams["enddate"],
                                              queryParams["ptypeid"],
                                              queryParams["dealbtypeid"],
                                              queryParams["ktypeid"],
                                              queryParams["serial"],
                                              queryParams["usercode"],
                                              queryParams["fullname"],
                                              queryParams["state"],
                                              queryParams["searchmode"],
                                              queryParams["ismode"],
                                              queryParams["jtypeid"],
                                              queryParams["user"],
                                              queryParams["note"],
                                              queryParams["showalluser"],
                                              queryParams["ntype"],
                                              queryParams["qc"],
                                              queryParams["bname"],
                                              queryParams["jname"],
                                              1,
                                              queryParams["tablename"],
                                              queryParams["stypeid"],
                                              queryParams["comment1"],
                                              queryParams["comment2"],
                                              queryParams["comment3"],
                                              "2"), out intBillCount);
            }
            return GetResultDataTable(
                    dbHelper.ExecuteProcedure("Gp_SearchCruPtypeSerial",
                                              UserInfo.UserID,
                                              queryParams["startdate"],
                                              queryParams["enddate"],
                                              queryParams["ptypeid"],
                                              queryParams["dealbtypeid"],
                                              queryParams["ktypeid"],
                                              queryParams["serial"],
                                              queryParams["usercode"],
                                              queryParams["fullname"],
                                              queryParams["state"],
                                              queryParams["searchmode"],
                                              queryParams["ismode"],
                                              queryParams["jtypeid"],
                                              queryParams["user"],
                                              queryParams["note"],
                                              queryParams["showalluser"],
                                              queryParams["ntype"],
                                              queryParams["qc"],
                                              queryParams["bname"],
                                              queryParams["jname"],
                                              queryParams["intPageNo"],
                                              queryParams["tablename"],
                                              queryParams["stypeid"],
                                              queryParams["comment1"],
                                              queryParams["comment2"],
                                              queryParams["comment3"],
                                              "0"), out intBillCount);
        }

        /// <summary>
        /// Adds the nstate, color, ngfullname and nxfullname columns to the table in place and
        /// returns the same table. intBillCount ends as the rowscount of the last row when that
        /// column exists. Otherwise it stays 0, and an empty table also leaves it at 0.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt, out int intBillCount) {
            intBillCount = 0;
            int state;
            var gfullname = "";
            var xfullname = "";
            var btypeid1 = "";
            var btypeid2 = "";

            // These settings are read once before the loop. When they equal "00002" and "00001"
            // respectively, no name is masked on that side.
            var btypeid1String = UserInfo.PublicManBtyM;
            var btypeid2String = UserInfo.PublicManBty2M;
            dt.Columns.Add("nstate", typeof(string));
            dt.Columns.Add("color", typeof(string));
            dt.Columns.Add("ngfullname", typeof(string));
            dt.Columns.Add("nxfullname", typeof(string));
            foreach (DataRow row in dt.Rows) {
                gfullname = row["gfullname"].ToString();
                xfullname = row["xfullname"].ToString();
                btypeid1 = row["btypeid1"].ToString();
                btypeid2 = row["btypeid2"].ToString();

                // ngfullname shows gfullname when masking is off or the row has no btypeid2.
                // Otherwise SerialUtils.GetUserMangerSerialBType decides, and "****" is written
                // when it returns false.
                if (btypeid2String == "00002" || btypeid2 == "") {
                    row["ngfullname"] = gfullname;
                } else {
                    row["ngfullname"] = SerialUtils.GetUserMangerSerialBType(btypeid2, "2") ? gfullname : "****";
                }

                // nxfullname follows the same rule, using btypeid1, kind "1" and the "00001"
                // setting.
                if (btypeid1String == "00001" || btypeid1 == "") {
                    row["nxfullname"] = xfullname;
                } else {
                    row["nxfullname"] = SerialUtils.GetUserMangerSerialBType(btypeid1, "1") ? xfullname : "****";
                }

                //增加获取总行数
                if (dt.Columns.Contains("rowscount")) intBillCount = Convert.ToInt32(row["rowscount"]);

                // The table is indexed by the state value. Entry [0] is the display text and entry
                // [1] is the color. Index 0 and several gaps hold empty strings. The array is
                // rebuilt for every row.
                string[][] objStateColor = {         
                new[]{"", ""},//nState = 0
                new[]{"■库存中","#008000"},//nState = 1
                new[]{"★已销售","#CC0000"},//nState = 2
                new[]{"◎ 已退货","#0000FF"},//nState = 3
                new[]{"● 已报损","#9900CC"},//nState = 4
                new[]{"○ 已赠送","#FF9966"},//nState = 5
                new[]{"已返修","#000000"},//nState = 6
                new[]{"受托代销库存中","#000000"},//nState = 7
                new[]{"受托代销已退货","#000000"},//nState = 8
                new[]{"受托代销已销售","#000000"},//nState = 9
                new[]{"受托代销已报损","#000000"},//nState = 10
                new[]{"受托代销已赠送","#000000"},//nState = 11
                new[]{"",""},//nState = 12
                new[]{"委托代销已发货","#000000"},//nState = 13
                new[]{"委托代销已结算","#000000"},//nState = 14
                new[]{"已拆装出库","#000000"},//nState = 15
                new[]{"受托代销已拆装出库","#000000"},//nState = 16
                new[]{"",""},//nState = 17
                new[]{"",""},//nState = 18
                new[]{"",""},//nState = 19
                new[]{"",""},//nState = 20
                new[]{"已换货出库","#008000"},//nState = 21
                new[]{"受托代销已换货出库","#000000"},//nState = 22
                new[]{"",""},//nState = 23
                new[]{"",""},//nState = 24
                new[]{"维修库存中","#008000"},//nState = 25
                new[]{"维修出库","#CC0000"},//nState = 26
                new[]{"已取件","#CC0000"},//nState = 27
                new[]{"换机出库","#CC0000"},//nState = 28
                new[]{"送修出库","#CC0000"},//nState = 29
                new[]{"分支机构调拨出库","#CC0000"},//nState = 30
                new[]{"已其他出库","#CC0000"} //nState = 31
                };
                // state must lie between 0 and 31, the table's index range; any other value makes
                // the lookup below throw.
                state = Convert.ToInt32(row["state"]);
                if (!state.ToString().Contains("12, 17, 18, 19, 20, 23, 24")) {
                    row["nstate"] = objStateColor[state][0];
                    row["color"] = objStateColor[state][1];
                }
            }
            return dt;
        }
    }
}
