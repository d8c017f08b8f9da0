/*
 * Backs an edit page for records whose kind is told apart by the first five characters of typeid
 * or, for a new record, of parid: 00001, 00002, 00003 and 00006. Initialize picks price and
 * discount lists by kind, loads or seeds the record, sets permission and visibility flags, and
 * reads the record's ARTotal, APTotal, deposit and prepayment balances for the billing branch. The
 * web methods check codes, save with an optional barcode regeneration, look up operators, test a
 * parent's stop flag and count unique codes tied to the record's products.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Base
{
    public class BtypeEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string parid = PageParams.GetValue<string>("parid", "00000");
            IHashObject hashObject = new HashObject();
            string typeid = PageParams.GetValue<string>("typeid", "");
            string copyTypeid = PageParams.GetValue<string>("copyTypeid", "");
            // Tests the parid parameter with an empty default, not the parid variable with its
            // 00000 default; prefix 00002 on it, or 00002 or 00006 on typeid, sets isCust.
            Context["isCust"] = AppUtils.Left(PageParams.GetValue<string>("parid", ""), 5).Equals("00002") || AppUtils.Left(typeid, 5).Equals("00002") || AppUtils.Left(typeid, 5).Equals("00006");
            // The key is typeid, or parid for a new record: 00002 and 00006 get R,S prices and D
            // discounts, every other prefix R,B and K. Example: a new record under 0000600001 gets
            // R,S and D.
            Context["pricetypes"] = (AppUtils.Left((typeid == "") ? parid : typeid, 5) == "00002" || AppUtils.Left((typeid == "") ? parid : typeid, 5) == "00006") ? AppUtils.GetPriceList("R,S", true, "") :
                AppUtils.GetPriceList("R,B", true, "");

            Context["discounts"] = (AppUtils.Left((typeid == "") ? parid : typeid, 5) == "00002" || AppUtils.Left((typeid == "") ? parid : typeid, 5) == "00006") ? AppUtils.GetPriceList("D", true, "") :
                                   AppUtils.GetPriceList("K", true, "");

            Context["marketdiscounts"] = AppUtils.GetMarketDiscounts(2);

            string branchid = PageParams.GetValue<string>("branchid", "00001");

            IHashObjectList list = new HashObjectList();

            hashObject = BaseUtils.GetBaseHashObject("B", typeid, copyTypeid);
            // A missing record is seeded with blank price, discount and market-discount ids and
            // barterterm 100; a loaded one supplies its own branchid, overriding the parameter.
            if (hashObject.Count == 0)
            {
                hashObject["pricetypeid"] = "";
                hashObject["discounttypeid"] = "";
                hashObject["marketdiscountid"] = "";
                hashObject["barterterm"] = 100;
            }
            else
            {
                branchid = hashObject.GetValue<string>("branchid", "00001");
            }

            ////如果是新增或是复制，并且是客户或是客户经理才允许编辑
            Context["btnOkEnabled"] = (
                    ((typeid == "") ||
                     ((AppUtils.Left(typeid, 5) == "00002") && UserLimit.KH_XG) ||
                     ((AppUtils.Left(typeid, 5) == "00001") && UserLimit.GYS_XG) ||
                     ((AppUtils.Left(typeid, 5) == "00003") && UserLimit.DXDW_XG) ||
                      (AppUtils.Left(typeid, 5) == "00006") && UserLimit.KH_JMXG));


            // The OK-button rule above tests typeid only: a new record is always enabled,
            // otherwise the prefix picks which UserLimit flag applies, and any other prefix leaves
            // it disabled. The branch name is then read for whichever branchid won.
            string cfullName = AppUtils.GetBaseFullName("branch", branchid);

            hashObject["branchid"] = branchid;
            hashObject["cfullname"] = cfullName;

            // Overwrites the loaded id, so a copy carries the page's empty typeid.
            hashObject["typeid"] = typeid;
            hashObject["parid"] = parid;
            hashObject["operaterid"] = AppUtils.UserInfo.UserID;

            Context["obj"] = hashObject;
            Context["title"] = BaseUtils.GetBtypeTitle(((typeid == "") ? parid : typeid));
            Context["marketVisible"] = (AppUtils.Left(typeid == "" ? parid : typeid, 5) == "00003");
            Context["warnVisible"] = (AppUtils.Left(typeid == "" ? parid : typeid, 5) == "00002" || AppUtils.Left(typeid == "" ? parid : typeid, 5) == "00003" || AppUtils.Left(typeid == "" ? parid : typeid, 5) == "00006") ? true : false;
            // Fields stay editable for new records and for existing ones that
            // BtypePageHelper.isUsed reports as unused.
            Context["isEnabled"] = (typeid == "" || !BtypePageHelper.isUsed(typeid));
            Context["priceTitle"] = (AppUtils.Left(typeid == "" ? parid : typeid, 5) == "00002" || AppUtils.Left(typeid == "" ? parid : typeid, 5) == "00006") ? "销售" : "采购";
            AppUtils.GetDigits(Context);

            Context["IsBillShow"] = PageParams.ContainsKey("IsBillShow") && PageParams.GetValue<bool>("IsBillShow");

            //进销存账户显示
            Context["chkVisible"] = (PageParams.ContainsKey("IsBillShow") && PageParams.GetValue<bool>("IsBillShow")) || typeid != "";


            string billbranchid = PageParams.GetValue<string>("billbranchid");

            string sql0 = @"select bb.*,bc.iniover from branchbtype bb, branch bc where bb.branchid=@billbranchid and bb.btypeid=@typeid and bb.branchid=bc.branchid ";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // billbranchid has no default, so a null is sent as an empty string, as is a null
                // typeid.
                dbHelper.AddParameter("@billbranchid", billbranchid ?? "");
                dbHelper.AddParameter("@typeid", typeid ?? "");
                IHashObject row0 = dbHelper.SelectFirstRow(sql0);
                // iniover on the joined branch row picks the column set: 1 reads artotal, aptotal,
                // deposit and prepayment, any other value their 00-suffixed twins; with no row
                // every total is 0. Example: iniover 0 and artotal00 150 give ARTotal 150.
                decimal artotal = row0 == null ? 0 : (row0.GetValue<int>("iniover") == 1 ? row0.GetValue<decimal>("artotal") : row0.GetValue<decimal>("artotal00"));
                decimal aptotal = row0 == null ? 0 : (row0.GetValue<int>("iniover") == 1 ? row0.GetValue<decimal>("aptotal") : row0.GetValue<decimal>("aptotal00"));
                decimal deposit = row0 == null ? 0 : (row0.GetValue<int>("iniover") == 1 ? row0.GetValue<decimal>("deposit") : row0.GetValue<decimal>("deposit00"));
                decimal prepayment = row0 == null ? 0 : (row0.GetValue<int>("iniover") == 1 ? row0.GetValue<decimal>("prepayment") : row0.GetValue<decimal>("prepayment00"));

                Context["ARTotal"] = artotal;
                Context["APTotal"] = aptotal;
                Context["deposit"] = deposit;
                Context["prepayment"] = prepayment;
            }

            #region  返利设置
            // IsBackShow is true for prefix 00002 even on a new record, but rebate rows are
            // fetched only once typeid exists; a new record gets a null dataSource4.
            Context["IsBackShow"] = AppUtils.Left(typeid == "" ? parid : typeid, 5) == "00002" ? true : false;
            if (typeid != "" && AppUtils.Left(typeid == "" ? parid : typeid, 5) == "00002")
            {
                Context["dataSource4"] = CarpaServer.Service.SystemConfigPageHelper.GetBackSetting(typeid);
            }
            else
            {
                Context["dataSource4"] = null;
            }
            #endregion
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject ExistsUserCode(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BaseUtils.ExistsUserCode(dbHelper, obj["dbname"].ToString(), "usercode", obj["usercode"].ToString(), 1);
            }
        }

        [WebMethod]
        public bool Add(HashObject obj, IList list)
        {
            return BtypePageHelper.Add(obj, list);
        }

        [WebMethod]
        public bool Save(HashObject obj, IList list)
        {
            // Barcodes are regenerated only after a successful save with ischanged true and typeid
            // prefix 00001; the procedure runs on its own DbHelper and the save result is returned
            // unchanged.
            bool result = BtypePageHelper.Save(obj, list);

            //商家编码变化时，重新生成条码
            if (result && obj.GetValue<bool>("ischanged", false) && AppUtils.Left(obj.GetValue<string>("typeid", ""), 5).Equals("00001"))
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@typeid", obj.GetValue<string>("typeid", ""));
                    dbHelper.AddParameter("@modes", "B");
                    dbHelper.ExecuteReturnValueProcedure("BaseInfoBarGenerate");
                }
            }
            return result;
        }
        [WebMethod]
        public IHashObject GetOpInfo(int opid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.CommandTimeout = 2000;
                // Same single-row operator lookup as on the branch page, with the same raised
                // timeout and column aliases.
                return db.SelectFirstRow(
                    " SELECT op.opid, op.usercode AS backCode,op.OperName AS BackOperName FROM dbo.OperationInfo op WHERE op.OpID = " + opid + " ");
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool CanChangeStopState(string etypeid)
        {
            using (DbHelper DbHelper = AppUtils.CreateDbHelper())
            {
                // Drops the last five characters to get the parent id, so 0000200005 becomes
                // 00002; true is returned only when that row's stop value is 0.
                DbHelper.AddParameter("@typeid", AppUtils.Left(etypeid, etypeid.Length - 5));
                int stop = DbHelper.ExecuteIntSQL("SELECT [stop] FROM dbo.Btype WHERE TypeId = @typeid");
                return stop == 0;
            }

        }

        [WebMethod]
        [NeedSyncProxy]
        public bool HaveUniquecode(string btypeid)
        {
            int result = 0;
            using (DbHelper DbHelper = AppUtils.CreateDbHelper())
            {
                DbHelper.AddParameter("@btypeid", btypeid ?? "");
                // Counts unique-code rows whose product has btypeid1 equal to the given id and
                // whose FormatID, cast to int, names a barcode plan that has item number 12.
                result = DbHelper.ExecuteIntSQL(@"SELECT count(1) num FROM dbo.PtypeUniqueCode a WHERE EXISTS(
                                                    SELECT 1 FROM (
                                                    SELECT p.TypeID
                                                    FROM dbo.BarCodeItem bci,dbo.Ptype p
                                                    WHERE bci.PlanId = CAST(p.FormatID AS INT)
                                                    AND bci.ItemNo = '12'
                                                    AND p.btypeid1 = @btypeid
                                                    ) k WHERE k.TypeID = a.PtypeID
                                                    )");
            }
            // Any matching row, even one, makes the result true.
            return result > 0;
        }
    }
}
