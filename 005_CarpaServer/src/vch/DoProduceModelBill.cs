/*
 * Serves a bill page built on GoodsBillService and defines the helper for that bill. The service
 * adds stock-quantity lookups limited to the warehouses F_GetManDetailKType returns for the
 * current user. It also adds AutoCaoGao, which packs the detail rows into comma-separated id and
 * quantity lists and passes them to the Qp_AutoProceModelCaoGao procedure.
 * DoProduceModelBillHelper is what CreateBillHelper hands to the base class. It creates new bills
 * as BillType.PRODUCEMODELBACK, loads the index before the details, and delegates saving to
 * PassOchProduceModel.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Net.Sockets;
using System.Data;
using CarpaServer.Common;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class DoProduceModelBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new DoProduceModelBillHelper(dbHelper);
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject Search(string usercodeOrfullname)
        {
            // Delegates to the shared base-info query with the fixed kind "14", matching on either
            // code or name.
            return BillUtils.QueryBaseInfo("14", usercodeOrfullname); 
        }

        [WebMethod, NeedSyncProxy]
        public string GetGoodsStocksQty(string ktypeid)
        {
            string s = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // GetRightLikeStr turns the warehouse id into a LIKE pattern, and the subquery
                // keeps only warehouses the user may see. The sum is formatted to 4 decimals, with
                // "0" returned if no row comes back.
                dbHelper.AddParameter("@ktypeid", AppUtils.GetRightLikeStr(ktypeid));
                dbHelper.AddParameter("@userid", UserInfo.UserID);
                DataRow row = dbHelper.ExecuteFirstRowSQL(@"select isnull(sum(qty),0) as qty from goodsstocks where ktypeid like @ktypeid and ktypeid in (select typeid from F_GetManDetailKType(@userid))");
                if (row == null)
                    s = "0";
                else
                    s = AppUtils.FormatNumberZeroQty(row["qty"].ToString(), 4);
            }
            return s;
        }

        /// <summary>
        /// 取出商品的即时库存
        /// </summary>
        /// <param name="ktypeid"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetStockData(string ktypeid, HashObjectList details)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Fills kcqty and kcyqty in place on each row that has a typeid, and returns the
                // same list; rows without a typeid are left unchanged. Each row runs its own
                // query.
                for (int i = 0, j = details.Count; i < j; i++)
                {
                    IHashObject row = details[i];
                    if (row["typeid"] != null && row["typeid"].ToString() != "")
                    {
                        dbHelper.AddParameter("@ptypeid", row["typeid"].ToString());
                        dbHelper.AddParameter("@ktypeid", AppUtils.GetRightLikeStr(ktypeid));
                        dbHelper.AddParameter("@userid", UserInfo.UserID);
                        DataRow dr = dbHelper.ExecuteFirstRowSQL("select isnull(sum(qty),0) as qty from goodsstocks where ptypeid = @ptypeid and ktypeid like @ktypeid and ktypeid in (select typeid from F_GetManDetailKType(@userid))");
                        if (dr == null)
                            details[i]["kcqty"] = null;
                        else
                        {
                            details[i]["kcqty"] = AppUtils.Round(Convert.ToDecimal(dr["qty"]), 4);
                            // kcyqty is the stock minus the row's xqqty, rounded to 4 decimals.
                            // For example, stock 20 and xqqty 7.5 give 12.5.
                            details[i]["kcyqty"] = AppUtils.Round(Convert.ToDecimal((decimal)dr["qty"] - row.GetValue<decimal?>("xqqty")), 4);
                        }
                    }
                }
                return details;
            }
        }

        [WebMethod]
        public object[] AutoCaoGao(string ProduceModelName, string proPtype, string ktypeidOut, string ktypeidIn, string qty, string ntype, HashObjectList details)
        {
            int ret = 0;
            string reBCode = "";
            string str1 = "";
            string str2 = "";

            string str3 = "";
            string str4 = "";


            // Detail ids and quantities go to the procedure as comma-joined strings in two
            // parameter pairs. With up to 150 rows, all go into str1/str2. With more, rows 0 to
            // 150 (151 rows) fill str1/str2 and the rest fill str3/str4, so 200 rows split 151 and
            // 49.
            if (details.Count <= 150)
            {
                for (int i = 0, j = details.Count; i < j; i++)
                {
                    IHashObject row = details[i];
                    if (row["typeid"] != null && row["typeid"].ToString() != "")
                    {
                        // Rows without a typeid are skipped. The qty list is built in the same
                        // step, so both lists stay aligned by position, e.g. "P1,P2" with "3,5".
                        if (str1 == "")
                        {
                            str1 = row["typeid"].ToString();
                            str2 = row["qty"].ToString();
                        }
                        else
                        {
                            str1 = str1 + "," + row["typeid"].ToString();
                            str2 = str2 + "," + row["qty"].ToString();
                        }
                    }
                }
            }
            else
            {
                int k;

                for (k = 0; k <= 150; k++)
                {
                    IHashObject row = details[k];
                    if (row["typeid"] != null && row["typeid"].ToString() != "")
                    {
                        if (str1 == "")
                        {
                            str1 = row["typeid"].ToString();
                            str2 = row["qty"].ToString();
                        }
                        else
                        {
                            str1 = str1 + "," + row["typeid"].ToString();
                            str2 = str2 + "," + row["qty"].ToString();
                        }
                    }
                }
                for (k = 151; k < details.Count; k++)
                {
                    IHashObject row = details[k];
                    if (row["typeid"] != null && row["typeid"].ToString() != "")
                    {
                        if (str3 == "")
                        {
                            str3 = row["typeid"].ToString();
                            str4 = row["qty"].ToString();
                        }
                        else
                        {
                            str3 = str3 + "," + row["typeid"].ToString();
                            str4 = str4 + "," + row["qty"].ToString();
                        }
                    }
                }
            }

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Every row with a typeid must name a leaf product (SonNum 0), not deleted and not 00000.
                // CheckError gets the 1-based row number of each failing row, before the procedure
                // runs.
                for (int i = 0, j = details.Count; i < j; i++)
                {
                    IHashObject row = details[i];
                    if (row["typeid"] == null || row["typeid"].ToString() == "")
                        continue;
                    string sql = @"SELECT TOP 1 1 FROM PType WHERE TypeID=@typeid AND SonNum=0 AND Deleted=0 AND TypeID <> '00000'";
                    dbHelper.AddParameter("@typeid", row["typeid"]);
                    IHashObject rt = dbHelper.SelectFirstRow(sql);
                    AppUtils.CheckError(rt == null, string.Format("第{0}行的商品信息无效！", i + 1));
                }
                dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                dbHelper.AddParameter("@pName", ProduceModelName);
                dbHelper.AddParameter("@ptypeid", proPtype);
                dbHelper.AddParameter("@ktypeid", ktypeidOut);
                dbHelper.AddParameter("@ktypeid1", ktypeidIn);
                dbHelper.AddParameter("@ptypeid1", str1);
                dbHelper.AddParameter("@strqty1", str2);
                dbHelper.AddParameter("@ptypeid2", str3);
                dbHelper.AddParameter("@strqty2", str4);
                dbHelper.AddParameter("@qty", qty);
                dbHelper.AddParameter("@ntype", ntype);
                // The procedure fills @outBcode. The method returns its return value together with
                // that text as a two-element array.
                dbHelper.AddOutputParameter("@outBcode", "");
                IHashObject outParam;
                ret = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Qp_AutoProceModelCaoGao", out outParam);
                reBCode = outParam["@outBcode"].ToString();
            }

            return new object[] { ret, reBCode };
        }
    }

    public class DoProduceModelBillHelper : GoodsBillHelper
    {
        public DoProduceModelBillHelper(DbHelper dbHelper)
            : base(dbHelper)
        {
        }

        public override IHashObject NewBill()
        {
            return BillUtils.NewGoodsBill(dbHelper, (int)BillType.PRODUCEMODELBACK);
        }

        public override IHashObject LoadBill(int billnumberId)
        {
            // A missing index returns null. Otherwise the details are loaded onto the same bill
            // object.
            IHashObject bill = BillUtils.LoadProduceModelBillIndex(dbHelper, billnumberId);
            if (bill == null)
                return null;
            else
            {
                BillUtils.LoadProduceModelDetails(dbHelper, bill, "producemodel");
                return bill;
            }
        }

        public override IHashObjectList SaveBill(IHashObject bill)
        {
            // Saving goes entirely through PassOchProduceModel.Pass, and its result list is
            // returned unchanged.
            PassOchProduceModel pass = new PassOchProduceModel();
            return pass.Pass(bill);
        }
    }
}
