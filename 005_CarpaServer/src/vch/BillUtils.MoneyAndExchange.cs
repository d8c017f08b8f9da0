/*
 * Loads the detail rows of several kinds of bill and stores them back on a bill hash object under
 * keys such as "details", "detailsout" and "detailsin"; one method instead returns its rows. Some
 * methods build SQL with the caller's table name concatenated in and bind the bill number as a
 * named parameter. Others call the stored procedure Web_StatDraftQuery with a bill number, table
 * name and query type code. Each method adds its parameters to the shared dbHelper just before the
 * query that consumes them. Rows are then reshaped: serial strings lose their outer characters,
 * zero amounts are blanked, assistant-unit quantities are derived or cleared, and rows are split
 * into outbound and inbound lists.
 */
using System.Collections;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public static partial class BillUtils
    {
        public static void LoadRepairBillCode(DbHelper dbHelper, IHashObject bill)
        {
            // Only the first detail row is consulted, so the bill must already hold a non-empty
            // "details" list carrying a "pickingbillid" value.
            IList details = (IList)bill["details"];
            IHashObject detail = (HashObject)details[0];
            string sql = @"select bc1.billnumberid,b.billcode from  Qp_PickingBill pb inner join Billindex_CarRepair bc1  on pb.billnumberid=bc1.billnumberid  ";
            sql += @" left join  BillIndex b on b.billnumberid=bc1.QuickRepairBillID where pb.ID=@pickingbillid";
            dbHelper.AddParameter("pickingbillid", detail["pickingbillid"].ToString());
            // The local detail variable is reused for the query result, so from here on it is the
            // joined database row and no longer the bill's detail.
            detail = dbHelper.SelectFirstRow(sql);
            // When no picking bill matches, both header fields become empty strings. A row can
            // still exist with a null billcode, because BillIndex is left-joined through
            // QuickRepairBillID.
            bill["repairbillcode"] = detail == null ? "" : detail["billcode"];
            // This value is the car repair index's own billnumberid, not the QuickRepairBillID
            // used in the join.
            bill["quickrepairbillid"] = detail == null ? "" : detail["billnumberid"];
        }

        public static void LoadPickingBackBill(DbHelper dbHelper, IHashObject bill)
        {
            dbHelper.AddParameter("@chvBillNumberID", bill["billnumberid"]);
            dbHelper.AddParameter("@chvTableName", "QP_PickingBackBill");
            dbHelper.AddParameter("@chrQueryType", "9");
            // Query type "9" against QP_PickingBackBill; the procedure's rows become the details
            // as they are, with no reshaping.
            IHashObjectList details = dbHelper.ProcedureSelect("Web_StatDraftQuery");
            bill["details"] = details;
        }

        public static void LoadMoneyBill(DbHelper dbHelper, IHashObject bill, string dbTable)
        {
            string strVipCard = "";
            // The comparison is exact and case-sensitive, so only these three spellings of the
            // table name add the vipcardid column to the select list.
            if (dbTable == "gatheringbill" || dbTable == "paybill" || dbTable == "PreBill")
            {
                strVipCard = " , m.vipcardid";
            }
            // dbTable is pasted directly into the SQL text; only the bill number is bound as a
            // parameter. Rows come from Ac_Items matched on atypeid and are ordered by the detail
            // table's ID.
            string sql = "select m.comment as base,m.total, m.ntotal, m.Atypeid as typeid, a.usercode, a.fullname, m.id, a.nid " + strVipCard + " from " + dbTable + " m join Ac_Items a on (m.atypeid=a.nid) where m.BillNumberID=@billnumberid Order by ID";
            dbHelper.AddParameter("billnumberid", bill["billnumberid"]);
            IHashObjectList details = dbHelper.Select(sql);
            bill["details"] = details;
        }

        public static void LoadBtypeMoneyBill(DbHelper dbHelper, IHashObject bill, string dbTable)
        {
            // Same shape as the money bill load, but it joins btype on btypeid and also returns
            // the completed totals.
            string sql = "select m.comment as base,m.total, m.Btypeid as typeid, a.usercode, a.fullname, m.ntotal,m.ncompletetotal,m.completetotal from " + dbTable + " m join btype a on (m.btypeid=a.typeid) where m.BillNumberID=@billnumberid Order by ID";
            dbHelper.AddParameter("billnumberid", bill["billnumberid"]);
            IHashObjectList details = dbHelper.Select(sql);
            bill["details"] = details;
        }

        public static IHashObjectList LoadBillDetailSaleOrBuy(DbHelper dbHelper, string BillNumberId)
        {
            string sql = @"SELECT I.PtypeId as typeid, p.UserCode,p.FullName ,I.goodsnumber,CAST(p.IfUseGoodsNum AS INT) AS IfUseGoodsNum,
                                                I.ItemID, I.IsCombined,
                                                itemname= CASE WHEN I.IsCombined = 0  THEN (SELECT FullName FROM xw_SelfData WHERE _Id= I.ItemId)
					                                            ELSE (SELECT REPLACE(FullName,'я','/') FROM CustomReferenceValue WHERE id= I.ItemId ) END,
                                                p.customitemfrom,p.customitemid,p.customitemrefid,p.customitemname
                                         FROM InOutstocktable I 
                                         INNER JOIN ptype P ON P.typeId = I.PtypeId
                                         WHERE I.BillNumberId = @billnumberid ORDER BY P.UserCode";
            dbHelper.AddParameter("billnumberid", BillNumberId);
            IHashObjectList bagItemDetail = dbHelper.Select(sql);
            // Callers never receive null: a missing result becomes an empty list.
            if (bagItemDetail == null)
            {
                bagItemDetail = new HashObjectList();
            }
            return bagItemDetail;
        }

        public static void LoadAccoutCredenceBill(DbHelper dbHelper, IHashObject bill, string dbTable)
        {
            // Note the aliases: the column returned as nid holds m.typeatypeid, and the one
            // returned as typeatypeid holds m.atypeid. fullname is resolved from btype, stype or
            // ac_items depending on typeatypeid; cfullname and cusercode always come from
            // ac_items.
            string sql = "select m.comment as base,m.j_total, m.d_total,m.nj_total,m.nd_total, m.atypeid as typeid, m.typeatypeid as nid, m.atypeid as typeatypeid,m.cid,m.rate,  case when m.typeatypeid in('33','27','39','35') then (select fullname from btype where typeid=m.atypeid) when typeatypeid = '28' then (select fullname from stype where typeid=m.atypeid) else(select fullname from ac_items where nid=m.atypeid)end as fullname, (select fullname from ac_items where nid=m.typeatypeid)as cfullname,(select usercode from ac_items where nid=m.typeatypeid) as cusercode,m.id  from " + dbTable + " m where m.BillNumberID=@billnumberid Order by ID";
            dbHelper.AddParameter("billnumberid", bill["billnumberid"]);
            IHashObjectList details = dbHelper.Select(sql);
            for (int i = 0; i < details.Count; i++)
            {
                IHashObject detail = details[i];
                // Only the exact text "0.0000", which a four-decimal zero produces, is blanked. A
                // zero printed any other way, such as "0", is kept.
                if (detail["j_total"] == null || detail["j_total"].ToString() == "0.0000") detail["j_total"] = string.Empty;
                if (detail["d_total"] == null || detail["d_total"].ToString() == "0.0000") detail["d_total"] = string.Empty;
                if (detail["nj_total"] == null || detail["nj_total"].ToString() == "0.0000") detail["nj_total"] = string.Empty;
                if (detail["nd_total"] == null || detail["nd_total"].ToString() == "0.0000") detail["nd_total"] = string.Empty;
                // Because of the swapped aliases, this compares m.typeatypeid with m.atypeid.
                if (detail.GetValue<string>("nid", "") == detail.GetValue<string>("typeatypeid", ""))//对方科目和科目一样歧视不显示
                    detail["fullname"] = string.Empty;
            }
            bill["details"] = details;
        }

        public static void LoadLendBorrowBill(DbHelper dbHelper, IHashObject bill, string dbTable)
        {
            // Quantities are returned as absolute values. unitrate and nqty come back NULL
            // whenever the product has no assistant unit, meaning AssistantUnitId is null or 0.
            string sql = "select m.comment as base, ABS(m.qty) as qty, m.serial,itemid=m.ItemId,itemname= CASE WHEN m.IsCombined = 0  THEN (SELECT FullName FROM xw_SelfData WHERE _Id= m.ItemId) ELSE (SELECT REPLACE(FullName,'я','/') FROM CustomReferenceValue WHERE id= m.ItemId ) END,iscombined=m.IsCombined, m.ptypeid as typeid, a.usercode, a.fullname, a.entrycode, a.type, a.standard, a.area,a.customitemid ,a.customitemfrom ,a.customitemname,a.customitemrefid, a.unit1 as unitone, a.unit2 as unittwo, CASE WHEN ISNULL(a.AssistantUnitId,0)=0 THEN NULL ELSE m.unitrate END AS unitrate,a.ifserial, a.serialcount,m.GoodsNumber,CASE WHEN ISNULL(a.AssistantUnitId,0)=0 THEN NULL ELSE ABS(m.nqty) END AS nqty,a.baseUnitId AS UnitID,a.AssistantUnitId AS NUnitID,u.FullName AS unit,v.FullName AS nunit,m.BackItemId,m.id	"
                            + " from " + dbTable + " m join ptype a on (m.ptypeid=a.typeid)  LEFT  JOIN PType_Units u ON u.UnitsId=a.baseUnitId  LEFT  JOIN PType_Units v ON v.UnitsId=a.AssistantUnitId  LEFT  JOIN PType_Units_Ext b ON (b.ptypeid=a.typeid AND b.UnitsId=a.AssistantUnitId)  where m.BillNumberID=@billnumberid Order by ID ";
            dbHelper.AddParameter("billnumberid", bill["billnumberid"]);
            IHashObjectList details = dbHelper.Select(sql);
            for (int i = 0, count = details.Count; i < count; i++)
            {
                // A null or empty serial becomes "". Any other value keeps everything but its
                // first and last characters; for example, a five-character value keeps its middle
                // three.
                if (string.IsNullOrEmpty((string)details[i]["serial"]))
                {
                    details[i]["serial"] = "";
                }
                else
                {
                    var str = details[i]["serial"] as string;
                    details[i]["serial"] = str.Substring(1, str.Length - 2);
                }
                // Every row takes the warehouse id from the bill header rather than from the
                // detail table.
                details[i]["ktypeid"] = bill["ktypeid"];
            }

            bill["details"] = details;
        }

        public static void LoadBuySaleExChangeBillDetails(DbHelper dbHelper, IHashObject bill, string tableName, string chrQueryType)
        {
            dbHelper.AddParameter("@chvBillNumberID", bill["billnumberid"]);
            dbHelper.AddParameter("@chvTableName", tableName);
            dbHelper.AddParameter("@chrQueryType", chrQueryType);
            // The caller chooses both the table and the query type code; every returned row is
            // copied into a fresh HashObject.
            IHashObjectList rsTmp = dbHelper.ProcedureSelect("Web_StatDraftQuery");
            IHashObjectList detailsIn = new HashObjectList();
            IHashObjectList detailsOut = new HashObjectList();
            for (int iRow = 0; iRow < rsTmp.Count; iRow++)
            {
                var list = new HashObject();
                IHashObject row = rsTmp[iRow];
                list["ktypeid"] = row["ktypeid"];
                list["kusercode"] = row["kusercode"];
                list["kfullname"] = row["kfullname"];
                list["typeid"] = row["typeid"];
                list["usercode"] = row["usercode"];
                list["customercode"] = row["customercode"];
                list["fullname"] = row["fullname"];
                // Unlike the neighbouring fields, cargospace is read through GetValue<string>, not
                // copied as a raw object.
                list["cargospace"] = row.GetValue<string>("cargospace");
                list["entrycode"] = row["entrycode"];
                list["standard"] = row["standard"];
                list["type"] = row["type"];
                list["area"] = row["area"];
                list["producedate"] = row["producedate"];
                list["validdate"] = row["validdate"];
                list["goodsnumber"] = row["goodsnumber"];
                list["qty"] = row["qty"];
                list["price"] = row["price"];
                // Several keys are renamed on copy: total takes saletotal, discounttotal takes the
                // row's total, and base takes billcomment.
                list["total"] = row["saletotal"];
                list["tax"] = row["tax"];
                list["taxprice"] = row["taxprice"];
                list["taxtotal"] = row["taxtotal"];
                list["discount"] = row["discount"];
                list["discountprice"] = row["discountprice"];
                list["discounttotal"] = row["total"];
                list["base"] = row["billcomment"];
                list["inorout"] = row["inorout"];
                // The (string) cast requires serial to be a string or null. Stripping works the
                // same way as in the lend/borrow load.
                var str = (string)row["serial"];
                if (string.IsNullOrEmpty(str))
                {
                    list["serial"] = "";
                }
                else
                {

                    var str1 = row["serial"] as string;
                    list["serial"] = str1.Substring(1, str1.Length - 2);
                }

                list["isunittwo"] = row["isunit2"];
                list["unitone"] = row["unit1"];
                list["unittwo"] = row["unit2"];
                // This value does not last: a later assignment sets unitrate again from the row's
                // unitrate column.
                list["unitrate"] = row["unitrate1"];
                list["ifserial"] = row["ifserial"];
                list["goodsnumberprice"] = row["goodscostprice"];
                // Input cost price is always reset to 0 rather than read from the row.
                list["inputcostprice"] = 0;
                list["serialcount"] = row["serialcount"];
                list["validdays"] = row["validdays"];
                list["usefullifeday"] = row["usefullifeday"];
                list["accountqty"] = row["accountqty"];
                list["curmsaleprice"] = row["curmsaleprice"];
                list["mqty"] = row["mqty"];
                list["nsaleprice"] = row["nsaleprice"];
                list["nqty"] = row["nqty"];
                list["curmdiscountprice"] = row["curmdiscountprice"];
                list["curmtaxprice"] = row["curmtaxprice"];
                list["ntaxmoney"] = row["ntaxmoney"];
                list["ntaxtotal"] = row["ntaxtotal"];
                list["taxmoney"] = row["taxmoney"];
                list["munit"] = row["munit"];
                list["nunit"] = row["nunit"];
                list["unit"] = row["unit"];
                list["munitid"] = row["munitid"];
                list["nunitid"] = row["nunitid"];
                list["unitid"] = row["unitid"];
                list["nsaletotal"] = row["nsaletotal"];
                list["ntotal"] = row["ntotal"];
                list["munitrate"] = row["munitrate"];
                list["cargoid"] = row["cargoid"];
                list["cargofullname"] = row["cargofullname"];

                list["customitemid"] = row["customitemid"];
                list["customitemfrom"] = row["customitemfrom"];
                list["customitemname"] = row["customitemname"];
                list["customitemrefid"] = row["customitemrefid"];

                list["itemid"] = row["itemid"];
                list["itemname"] = row["itemname"];
                list["iscombined"] = row["iscombined"];
                list["unitrate"] = row["unitrate"];
                list["unitstype"] = row["unitstype"];
                list["ndiscountprice"] = row["ndiscountprice"];
                list["ntaxprice"] = row["ntaxprice"];
                list["msaleprice"] = row["msaleprice"];
                list["mdiscountprice"] = row["mdiscountprice"];
                list["mtaxprice"] = row["mtaxprice"];
                list["completeqty"] = row["completeqty"];
                list["ifusegoodsnum"] = row["ifusegoodsnum"];
                list["id"] = row["id"];
                list["ninvoicemoney"] = row["ninvoicemoney"];
                list["invoicemoney"] = row["invoicemoney"];
                list["invoiceqty"] = row["invoiceqty"];
                list["goodsorder"] = row["goodsorder"];

                // The assistant-unit conversion runs on the copied object before it is filed into
                // a list.
                ChangeAssistantUnit(list);
                // Only the exact value "O" counts as outbound. Anything else, including null, goes
                // into the inbound list.
                if ((string)list["inorout"] == "O")
                {
                    detailsOut.Add(list);
                }
                else
                {
                    detailsIn.Add(list);
                }
            }
            bill["detailsout"] = detailsOut;
            bill["detailsin"] = detailsIn;
        }

        public static void LoadPacketBillDetails(DbHelper dbHelper, IHashObject bill, string dbTable)
        {
            dbHelper.AddParameter("@chvBillNumberID", bill["billnumberid"]);
            dbHelper.AddParameter("@chvTableName", dbTable);
            // Query type "11". The procedure's rows are edited in place and reused, not copied.
            dbHelper.AddParameter("@chrQueryType", "11");
            IHashObjectList rsTmp = dbHelper.ProcedureSelect("Web_StatDraftQuery");

            IHashObjectList detailsIn = new HashObjectList();
            IHashObjectList detailsOut = new HashObjectList();
            for (int i = 0, count = rsTmp.Count; i < count; i++)
            {
                string nunitId = rsTmp[i].GetValue<string>("nunitid", "");
                decimal unitrate = 0;
                decimal qty = 0;
                // If a value fails to parse, TryParse leaves it at 0, so an unreadable unit rate
                // suppresses the nqty calculation below.
                decimal.TryParse(rsTmp[i].GetValue<string>("unitrate"), out unitrate);
                decimal.TryParse(rsTmp[i].GetValue<string>("qty"), out qty);
                // A product with no assistant unit ("0" or missing) has both nqty and unitrate
                // cleared.
                if (nunitId == "0" || nunitId == "")
                {
                    rsTmp[i]["nqty"] = null;
                    rsTmp[i]["unitrate"] = null;
                }
                else if (unitrate != 0 && !rsTmp[i].ContainsKey("nqty"))
                {
                    // For example, qty 10 with unitrate 4 gives "2.5000", stored as a string with
                    // four decimals.
                    rsTmp[i]["nqty"] = (qty / unitrate).ToString("0.0000");

                }
                var str = (string)rsTmp[i]["serial"];
                if (string.IsNullOrEmpty(str))
                {
                    rsTmp[i]["serial"] = "";
                }
                else
                {
                    var str1 = rsTmp[i]["serial"] as string;
                    rsTmp[i]["serial"] = str1.Substring(1, str1.Length - 2);
                }

                // The procedure's price is copied into nsaleprice for each row.
                rsTmp[i]["nsaleprice"] = rsTmp[i]["price"];
                if ((string)rsTmp[i]["inorout"] == "O")
                {
                    detailsOut.Add(rsTmp[i]);
                }
                else
                {
                    detailsIn.Add(rsTmp[i]);
                }
                // This runs after the row has been added to a list. The list holds the same row
                // object, so the conversion's changes still appear in detailsOut or detailsIn.
                ChangeAssistantUnit(rsTmp[i]);

            }
            // When the costing setting is not 3 and the bill is not marked ifcheck "t", detailsOut
            // is replaced by GetCost's result, cast to HashObjectList. detailsIn is never passed
            // through GetCost.
            if (SysData.Costing != 3)
            {
                if (bill.GetValue<string>("ifcheck", "") != "t")
                    detailsOut = (HashObjectList)GetCost(detailsOut);

            }
            bill["detailsout"] = detailsOut;
            bill["detailsin"] = detailsIn;
        }
    }
}
