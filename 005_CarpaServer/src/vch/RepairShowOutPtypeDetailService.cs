/*
 * Page service that runs the procedure Web_SearchOutPtypeDetail for a set of detail rows.
 * Initialize fills Context with the paged data source, the repair property list, grid options,
 * header values copied from the page parameters, and the bill state. The data source reads the
 * details list from those same parameters, turns each row's jiejianptypeid and jiejianid into two
 * comma-joined strings, passes them with the user id to the procedure, and trims each returned
 * serial. CreateBillHelper supplies a RepairGetBackBillHelper.
 */
using Galbenia.Web;
using Galbenia.Web.Script;
using System;
using Galbenia.XiWa.Script;
using System.Data;
using System.Collections;
using System.Collections.Generic;

namespace CarpaServer.Vch {
    [NeedLogin]
    public class RepairShowOutPtypeDetailService : GoodsBillService {
        public override void Initialize() {
            this.Context["RepairShowOutPtypeDetailDs"] = new RepairShowOutPtypeDetailDS(this.PageParams);

            this.Context["WxProperty"] = RepairBillUtils.GetWxProperty ();

            // The DbHelper made here is disposed when the block ends; the grid configuration and
            // option checks below run while it exists.
            using (AppUtils.CreateDbHelper()) {
                HashObject gridCfg = BillControlUtils.GetGridConfig();
                this.Context["IfUseSerial"] = AppUtils.CheckCanSerial();
                this.Context["IfUsePEntryCode"] = BillControlUtils.GetGridConfigBool(gridCfg, "IfUsePEntryCode", "1", false);
                this.Context["IfUsePStandard"] = BillControlUtils.GetGridConfigBool(gridCfg, "IfUsePStandard", "1", false);
                this.Context["IfUsePType"] = BillControlUtils.GetGridConfigBool(gridCfg, "IfUsePType", "1", false);
                this.Context["IfUsePArea"] = BillControlUtils.GetGridConfigBool(gridCfg, "IfUsePArea", "1", false);
                // The goods number, produce date and valid date options each need both their own
                // check against "1" and the costing check against "3", so when the costing check
                // fails all three are false.
                this.Context["IfUseGoodsNumber"] = BillControlUtils.GetGridConfigBool(gridCfg, "IfUseGoodsNumber", "1", false) && BillControlUtils.GetGridConfigBool(gridCfg, "costing", "3", false);
                this.Context["IfUseProduceDate"] = BillControlUtils.GetGridConfigBool(gridCfg, "IfUseProduceDate", "1", false) && BillControlUtils.GetGridConfigBool(gridCfg, "costing", "3", false);
                this.Context["IfUseValidDate"] = BillControlUtils.GetGridConfigBool(gridCfg, "IfUseValidDate", "1", false) && BillControlUtils.GetGridConfigBool(gridCfg, "costing", "3", false);
                this.Context["SerialDropDown"] = "0=不打印,1=1个/行,2=2个/行,3=3个/行,4=4个/行,5=5个/行,6=6个/行,7=7个/行,8=8个/行,9=9个/行,10=10个/行";
                // True only for the edition codes "2", "5" and "8".
                this.Context["SerialPrintNumVisible"] = AppUtils.GetEdition() == "2" || AppUtils.GetEdition() == "5" || AppUtils.GetEdition() == "8";
            }

            this.Context["billdate"] = this.PageParams["billdate"];
            this.Context["billcode"] = this.PageParams["billcode"];

            // These four fall back to an empty string when the key is absent; the link, explain
            // and comment values below use the plain indexer without that guard.
            this.Context["efullname"] = this.PageParams.ContainsKey("efullname") ? this.PageParams["efullname"] : string.Empty;
            this.Context["dfullname"] = this.PageParams.ContainsKey("dfullname") ? this.PageParams["dfullname"] : string.Empty;
            this.Context["bfullname"] = this.PageParams.ContainsKey("bfullname") ? this.PageParams["bfullname"] : string.Empty;
            this.Context["kfullname"] = this.PageParams.ContainsKey("kfullname") ? this.PageParams["kfullname"] : string.Empty;

            this.Context["linkman"] = this.PageParams["linkman"];
            this.Context["linktel"] = this.PageParams["linktel"];
            this.Context["linkaddr"] = this.PageParams["linkaddr"];
            this.Context["explain"] = this.PageParams["explain"];
            this.Context["comment"] = this.PageParams["comment"];

            this.Context["IfUseMulKtype"] = AppUtils.IfMulKType(this.GetBillType());

            // The bill number is read as a string, and billtype goes through Convert.ToInt32,
            // where a null becomes 0.
            this.Context["billstate"] = BillUtils.GetBillState(this.PageParams.GetValue<string>("BillnumberId"), Convert.ToInt32(this.PageParams["billtype"]));
            this.Context["IfUserFreeCustom"] = SysData.IsFreeItem;

        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper) {
            return new RepairGetBackBillHelper(dbHelper);
        }

        [Serializable]
        public class RepairShowOutPtypeDetailDS : XWDbPagerDataSource {
            public RepairShowOutPtypeDetailDS(IHashObject pageParams)
                : base(UserInfo.ConnectionString) {
                this.queryParams = pageParams;
            }

            protected override DataTable DoQuery(DbHelper dbHelper) {
                // details must be an IList of hash rows; each row adds one entry to both lists, so
                // positions in the two joined strings line up.
                IList details = (IList)queryParams["details"];
                IList<string> ptypeidlist = new List<string>();
                IList<string> jiejapidlist = new List<string>();
                for (int i = 0, j = details.Count; i < j; i++)
                {
                    IHashObject hr = (IHashObject)details[i];
                    string ptypeid = (string)hr["jiejianptypeid"];
                    string jiejianid = Convert.ToString(hr["jiejianid"]);
                    // Product ids are wrapped in single quotes and bill ids are not; e.g. rows
                    // (P1, 5) and (P2, 7) give 'P1','P2' and 5,7, and an empty list gives two
                    // empty strings.
                    ptypeidlist.Add("'" + ptypeid + "'");
                    jiejapidlist.Add(jiejianid);
                }
                string[] ptypeidArr = new string[ptypeidlist.Count];
                string[] jiejapidArr = new string[jiejapidlist.Count];
                ptypeidlist.CopyTo(ptypeidArr, 0);
                jiejapidlist.CopyTo(jiejapidArr, 0);
                string ptypeid_temp = string.Join(",", ptypeidArr);
                string jiejapid_temp = string.Join(",", jiejapidArr);

                dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                dbHelper.AddParameter("@ptypeidStr", ptypeid_temp);
                dbHelper.AddParameter("@JiejianIdStr", jiejapid_temp);

                // All three parameters must be added before this call, which runs the procedure
                // through the dbHelper handed to DoQuery.
                var table = dbHelper.ExecuteProcedure("Web_SearchOutPtypeDetail");
                //把serial类型的预处理一下。
                foreach (DataRow row in table.Rows)
                {
                    string serial = Convert.ToString(row["serial"]);
                    if (string.IsNullOrEmpty(serial))
                    {
                        row["serial"] = "";
                    }
                    else
                    {
                        // Drops the first and last character of a non-empty serial, e.g. abcde
                        // becomes bcd; null and empty both become an empty string.
                        row["serial"] = serial.Substring(1, serial.Length - 2);
                    }
                }
                
                return table;
            }

            /// <summary>
            /// Asks the pager to total the qty and total columns.
            /// </summary>
            public override void AddSummaryItems(SummaryItemCollection items) {
                items.Add("qty");
                items.Add("total");
            }
        }
    }
}
