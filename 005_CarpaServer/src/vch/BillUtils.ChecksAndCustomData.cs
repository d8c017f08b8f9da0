/*
 * Holds the bill helpers that look up and check single records. The lookup path
 * (GridQueryPtypeInfo, QueryCargoInfo) runs a broad query and narrows several hits to one by exact
 * match. If it can't, it returns a marker whose usercode is "*". The status checks (BillIsUsing,
 * BillIsAuditing, BillIsIncludeFile, Billincompletetotal, Billinsolved) each map an id to one
 * BillState value, and every one falls back to SateNull. The custom-data and pricing methods write
 * their results into the hash objects passed in, not into new ones. Methods given a DbHelper put
 * their parameters on it right before the query that uses them; the others open and dispose their
 * own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data.SqlClient;
using CarpaServer.Common;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 单据帮助类
    /// </summary>
    public static partial class BillUtils
    {
        /// <summary>
        /// 获取商品基础信息
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        internal static IHashObject GridQueryPtypeInfo(DbHelper dbHelper, HashObject info)
        {
            // No hit gives null, one hit is used directly, and several hits are narrowed below to
            // one exact match.
            IHashObjectList objs = QueryGridBaseInfo(dbHelper, info);
            if (objs.Count == 0)
            {
                return null;
            }
            else
            {
                string key = string.Empty;
                // The warehouse id is looked up from the strktypename text once, before the
                // branch, so both the single-row path and the narrowed path stamp the same value.
                key = AppUtils.GetBaseTypeid("stock", info.GetValue<string>("strktypename"));
                if (objs.Count == 1)
                {
                    // The VIP promotion lookup fills the row in place, while GetPtypePrePrice
                    // returns a row that replaces the slot, so the assignment is needed to keep
                    // its result.
                    QueryPtypeVipPromotePrice(dbHelper, info, objs[0]);
                    objs[0] = GetPtypePrePrice(dbHelper, info.GetValue<string>("stypeid"), objs[0]);
                    
                    // The caller's wxproperty is copied onto the row; in the multi-row path the
                    // loop sets it on every candidate before filtering.
                    objs[0]["wxproperty"] = info.GetValue<int>("wxproperty");
                    // 单据类型 寄卖清单
                    if (Convert.ToInt32(info["intbilltype"]) != 203)
                    { 
                        // For bill type 203 the row keeps whatever ktypeid the query returned
                        // instead of the looked-up warehouse.
                        objs[0]["ktypeid"] = key;
                    }
                    
                    return objs[0];
                }
                else
                {
                    // Only candidates whose fields equal the typed text exactly go on; a partial
                    // match from the broad query is dropped.
                    HashObjectList newList = new HashObjectList();
                    for (int i = 0, j = objs.Count; i < j; i++)
                    {
                        IHashObject temp = objs[i];
                        temp["wxproperty"] = info.GetValue<int>("wxproperty");
                        // For the ptype and serial sources, a row also counts as a match when the
                        // text equals its entrycode, pycode or standard.
                        if ((string)info["dbname"] == "ptype" || (string)info["dbname"] == "serial")
                        {
                            // The "!= \"\"" guards stop an empty usercode or fullname from
                            // matching every row whose entrycode, pycode or standard is also
                            // empty. For example, with usercode "" and fullname "bolt", only rows
                            // whose fullname, pycode or standard is "bolt" survive.
                            if ((Convert.ToString(info["usercode"]) == Convert.ToString(temp["usercode"])) ||
                               (Convert.ToString(info["fullname"]) == Convert.ToString(temp["fullname"])) ||
                               ((Convert.ToString(info["usercode"]) == Convert.ToString(temp["entrycode"])) && (Convert.ToString(info["usercode"]) != "")) ||
                               ((Convert.ToString(info["usercode"]) == Convert.ToString(temp["pycode"])) && (Convert.ToString(info["usercode"]) != "")) ||
                               ((Convert.ToString(info["fullname"]) == Convert.ToString(temp["pycode"])) && (Convert.ToString(info["fullname"]) != "")) ||
                               ((Convert.ToString(info["fullname"]) == Convert.ToString(temp["standard"])) && (Convert.ToString(info["fullname"]) != ""))
                            )
                            {
                                newList.Add(temp);
                            }
                        }
                        else
                        {
                            // Other sources match on usercode or fullname alone.
                            if ((Convert.ToString(info["usercode"]) == Convert.ToString(temp["usercode"])) ||
                                (Convert.ToString(info["fullname"]) == Convert.ToString(temp["fullname"])))
                            {
                                newList.Add(temp);
                            }
                        }
                    }
                    // The same enrichment as the single-row path is applied, but only when exactly
                    // one candidate is left.
                    if (newList.Count == 1)
                    {
                        QueryPtypeVipPromotePrice(dbHelper, info, newList[0]);
                        newList[0] = GetPtypePrePrice(dbHelper, info.GetValue<string>("stypeid"), newList[0]);
                        
                        // 单据类型 寄卖清单
                        if (Convert.ToInt32(info["intbilltype"]) != 203) 
                        {
                            newList[0]["ktypeid"] = key;
                        }
                        return newList[0];
                    }
                    else
                    {
                        // Zero or two or more exact matches give a fresh object whose only field
                        // is usercode "*" instead of a product row.
                        HashObject obj = new HashObject();
                        obj["usercode"] = "*";
                        return obj;
                    }
                }
            }
            
        }

        /// <summary>
        /// 判断商品是否能修改
        /// </summary>
        /// <returns></returns>
        internal static bool IfStypeCanModify(string billnumberid, string billtype)
        {
            // An unsaved bill, with an empty id or -1, is always modifiable and needs no database
            // call.
            if (billnumberid == "-1" || string.IsNullOrEmpty(billnumberid)) return true;
            // The script starts with @flag at 1 and sets it to 0 as soon as any listed table links
            // this bill to another record (a positive foreign id), so a single link is enough to
            // block changes. The billtype filter applies only to the branches that join billindex
            // or orderindex; the car-repair and picking branches test billnumberid alone.
            string sql = @" declare @flag int=1
                            if exists(select orderbill.requestbillid  from orderbill inner join orderindex on orderbill.billnumberid=orderindex.billnumberid where orderbill.billnumberid=@billnumberid and orderbill.requestbillid>0 and orderindex.billtype=@billtype) 
                            or exists(select buybill.orderid  from buybill inner join billindex on buybill.billnumberid=billindex.billnumberid where buybill.billnumberid=@billnumberid and buybill.orderid>0 and billindex.billtype=@billtype) 
                            or exists(select buybackbill.oldbillnumberid from buybackbill inner join billindex on buybackbill.billnumberid=billindex.billnumberid where buybackbill.billnumberid=@billnumberid and buybackbill.oldbillnumberid>0 and billindex.billtype=@billtype)
                            or exists(select salebill.orderid from salebill inner join billindex on salebill.billnumberid=billindex.billnumberid where salebill.billnumberid=@billnumberid and salebill.orderid>0 and billindex.billtype=@billtype)
                            or exists(select salebackbill.oldbillnumberid from salebackbill inner join billindex on salebackbill.billnumberid=billindex.billnumberid where salebackbill.billnumberid=@billnumberid and salebackbill.oldbillnumberid>0 and billindex.billtype=@billtype)
                            or exists(select commissionbill.oldbillnumberid from commissionbill inner join billindex on commissionbill.billnumberid=billindex.billnumberid where commissionbill.billnumberid=@billnumberid and commissionbill.oldbillnumberid>0 and billindex.billtype=@billtype)
                            or exists(select commissionbill.oldID from commissionbill inner join billindex on commissionbill.billnumberid=billindex.billnumberid where commissionbill.billnumberid=@billnumberid and commissionbill.oldID>0 and billindex.billtype=@billtype)
                            or exists(select Wx_Bill_Send.jiejianbillnumberid from Wx_Bill_Send inner join billindex on Wx_Bill_Send.billnumberid=billindex.billnumberid where Wx_Bill_Send.billnumberid=@billnumberid and Wx_Bill_Send.jiejianbillnumberid>0 and billindex.billtype=@billtype)
                            or exists(select jiejianbillnumberid from billindex where  billnumberid=@billnumberid and jiejianbillnumberid>0 and billindex.billtype=@billtype)
                            or exists(select baoxiubillnumberid from billindex where  billnumberid=@billnumberid and baoxiubillnumberid>0 and billindex.billtype=@billtype) 
                            or exists(select quickrepairbillid from billindex_carrepair where  billnumberid=@billnumberid and quickrepairbillid>0)  
                            or exists(select pickingid from qp_pickingbackbill where  billnumberid=@billnumberid and pickingid>0)
                                set @flag=0
                            select @flag";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billnumberid", billnumberid);
                dbHelper.AddParameter("@billtype", billtype);
                // The selected flag 1 becomes true (can modify) and 0 becomes false.
                return Convert.ToBoolean(dbHelper.ExecuteIntSQL(sql));
            }
        }

        /// <summary>
        /// 获取多账户
        /// </summary>
        internal static IHashObjectList GetMultAtype(string billnumberid)
        {
            if (string.IsNullOrEmpty(billnumberid)) return new HashObjectList();
            long id;
            // An id that does not parse as a long yields an empty list, so only the parsed number
            // is formatted into the SQL text.
            if (!long.TryParse(billnumberid, out id)) return new HashObjectList();
            // The joins keep only account rows whose Ac_Items entry and billindex entry both
            // exist; vipcardcode is filled only for rows with atypeid 34 and is null otherwise.
            string sql = string.Format(@"select b.*,b.atypeid as nid,a.fullname as afullname,
                    case when b.atypeid=34 then (select vipcardcode from nvipcardsign where vipcardid=b.vipcardid) else null end as vipcardcode 
                    from BillMulAccount b,Ac_Items a,billindex bi where a.nid=b.atypeid and bi.billnumberid=b.billnumberid and b.billnumberid={0}", id);
            IHashObjectList objs = AppUtilsFunction.Select(sql);
            // Callers always get a list, never null, even when nothing matched.
            if (objs.Count > 0) return objs;
            return new HashObjectList();
        }

        /// <summary>
        /// 获取商品的期初累计销售额【仅用与年度预算单】
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="details"></param>
        /// <param name="stypeid"></param>
        /// <returns></returns>
        internal static HashObjectList GetBanTotal(DbHelper dbHelper, HashObjectList details, string stypeid)
        {
            // isnull(Sum(...),0) makes the query return a single row of 0 when there are no
            // atype_total rows, so the data.Count check below normally passes.
            string sql = "select isnull(Sum(total),0) as total from atype_total where atypeid=@typeid and stypeid=@stypeid";
            foreach (HashObject obj in details)
            {

                // The parameters are added again for each detail row, before the Select that uses
                // them.
                dbHelper.AddParameter("@typeid", obj["typeid"]);
                dbHelper.AddParameter("@stypeid", stypeid);

                IHashObjectList data = dbHelper.Select(sql);
                if (data.Count == 1)
                {
                    obj["total"] = data[0]["total"];
                    // discounttotal is only set when discount is present, and it is rounded to 2
                    // places with Math.Round's default round-half-to-even. For example, total
                    // 1234.567 and discount 0.85 give 1049.38195, which is stored as 1049.38. The
                    // same list is updated in place and returned.
                    if (obj["discount"] != null) obj["discounttotal"] = Math.Round(obj.GetValue<decimal>("total") * obj.GetValue<decimal>("discount"), 2);
                }
            }
            return details;
        }

        /// <summary>
        /// 判断单据是否下游单据占用
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <returns>占用true，返回BillState状态IsUsing下游单据占用</returns>
        internal static BillState BillIsUsing(string billnumberid)
        {
            // An empty or -1 id means an unsaved bill, which can't be referenced, so no query is
            // made.
            if (string.IsNullOrEmpty(billnumberid) || billnumberid.Equals("-1")) return BillState.SateNull;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billnumberid", billnumberid);
                // The bill counts as in use as soon as any OrderBill row points to it through
                // AskBillNumberID.
                string sql = "SELECT billNumberID FROM OrderBill WHERE AskBillNumberID = @billnumberid";
                if (dbHelper.SelectFirstRow(sql) != null) return BillState.OrderUsing;
                return BillState.SateNull;
            }

        }

        /// <summary>
        /// 判断单据是否审批中
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        internal static BillState BillIsAuditing(string billnumberid)
        {
            if (string.IsNullOrEmpty(billnumberid) || billnumberid.Equals("-1")) return BillState.SateNull;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billnumberid", billnumberid);

                // Because the WHERE clause tests a.IfAudit='1', a row comes back only when bill
                // type 184 has an AuditingBill record with BillIndexType 2 and IfAudit 1;
                // otherwise SelectFirstRow finds nothing and the result is SateNull.
                string sql = @" SELECT TOP 1 a.IfAudit FROM BillIndex b  
				                LEFT JOIN AuditingBill a ON b.BillNumberId=a.BillNumberID AND a.BillIndexType=2  
			                    WHERE b.BillNumberID=@BillNumberid AND b.billtype='184' AND a.IfAudit='1'";
                if (dbHelper.SelectFirstRow(sql) != null) return BillState.Auditing;
                return BillState.SateNull;
            }
        }

        /// <summary>
        /// 判断当前单据是否查看过附件
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <param name="billtype"></param>
        /// <returns></returns>
        internal static BillState BillIsIncludeFile(string billnumberid, int billtype)
        {
            if (string.IsNullOrEmpty(billnumberid) || billnumberid.Equals("-1")) return BillState.SateNull;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Attachments for bill types 300 and 301 are stored with billindextype 1, and all
                // other types with 0, so the filter has to match how they were saved.
                int intbillindextype = AppUtils.CheckExists(billtype.ToString(), "300,301") ? 1 : 0;
                dbHelper.AddParameter("@billnumberid", billnumberid);
                dbHelper.AddParameter("@billindextype", intbillindextype);
                dbHelper.AddParameter("@billtype", billtype);
                string sql = "SELECT Count(*) as includefile FROM BillAttachFiles WHERE billtype=@billtype  AND  Billnumberid=@billnumberid AND billindextype=@billindextype";
                IHashObject obj = dbHelper.SelectFirstRow(sql);
                // COUNT(*) always returns one row, so obj is read without a null check; any count
                // above zero gives IncludeFile.
                if (obj.GetValue<int>("includefile") > 0) return BillState.IncludeFile;
                return BillState.SateNull;
            }
        }

        /// <summary>
        /// 判断当前单据是否执行完毕
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <param name="billtype"></param>
        /// <returns></returns>
        internal static BillState Billincompletetotal(string billnumberid, string billtype)
        {
            string billtypeArr = "";
            // The set of bill types that are checked depends on the build (SysData.FxOrNet,
            // product name and QP version), and 305 is added to every variant.
            if (SysData.FxOrNet)
            {
                if (AppUtils.productName == "QP")
                {
                    billtypeArr = AppUtils.QPVer == "2"
                    ? "34,6,161,145,150,36,84,11,45,160,148,141,93,85,178,186,179,181,182"
                    : "34,6,145,150,36,84,161,11,45,160,93,85,178,186,195, 148,141,200,179,196,181,182";
                }
                else
                {
                    billtypeArr = "34,6,161,145,151,150,36,84,170,11,45,160,148,149,141,93,85,167,168,172,181";
                }
            }
            else
            {
                billtypeArr = "34,6,161,145,36,84,11,45,160,141,93,85"; //【商超版本不需183】
            }
            billtypeArr += ",305"; //PDA收货计划
            // When AppUtils.CheckExists does not find billtype in the list, the check is skipped.
            // This comes before the id check, but both exits return SateNull.
            if (!AppUtils.CheckExists(billtype, billtypeArr)) return BillState.SateNull;
            if (string.IsNullOrEmpty(billnumberid) || billnumberid.Equals("-1")) return BillState.SateNull;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billnumberid", billnumberid);
                // For types other than 160 and 161, totalwjsmoney is 0 once settlement covers the
                // amount. For example, TotalMoney 100, Preferencemoney 10, CompleteTotal 60 and
                // TotalInMoney 30 give 90 <= 90, so the result is 0. For a negative total the
                // comparison flips: -100 against -40 fails and gives -100 - (-40) = -60. Types 160
                // and 161 count as done only when jsState is '2'. Draft, unchecked and red-word
                // bills are excluded.
                string sql = @"
                                SELECT TOP 1 CASE WHEN ( BillType NOT IN (160,161) AND ( (ISNULL(TotalMoney,0)>=0 AND (ISNULL(TotalMoney,0)-ISNULL(Preferencemoney,0)) <= (ISNULL(CompleteTotal,0)+ISNULL(TotalInMoney,0))) OR (ISNULL(TotalMoney,0)<0 AND (ISNULL(TotalMoney,0)-ISNULL(Preferencemoney,0)) >= (ISNULL(CompleteTotal,0)+ISNULL(TotalInMoney,0))) ) )
							                OR (BillType IN (160,161) AND jsState = '2')
					                        THEN 0 ELSE ISNULL(TotalMoney,0) - ISNULL(TotalInMoney,0) - ISNULL(CompleteTotal,0) - ISNULL(preferencemoney,0) END AS totalwjsmoney
                                 FROM billindex
                                  WHERE  draft=0 AND ifcheck='t' AND redword=0 AND (BillNumberId=@billnumberid)";
                IHashObject obj = dbHelper.SelectFirstRow(sql);
                if (obj == null) return BillState.SateNull;
                // Only an exactly zero remaining amount gives CompleteTotal; a missing row or any
                // remaining amount gives SateNull.
                if (obj.GetValue<decimal>("totalwjsmoney") == 0) return BillState.CompleteTotal;
                return BillState.SateNull;
            }
        }

        /// <summary>
        /// 判断当前单据是否处理
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        internal static BillState Billinsolved(string billnumberid)
        {
            if (string.IsNullOrEmpty(billnumberid) || billnumberid.Equals("-1")) return BillState.SateNull;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billnumberid", billnumberid);
                // COUNT(*) always yields a row, so result is read without a null check; it counts
                // the request rows whose state is not 1.
                string sql = "SELECT Top 1 count(*) as ct FROM requestbill where state <> 1 AND BillNumberId=@billnumberid";
                IHashObject result = dbHelper.SelectFirstRow(sql);
                // One or more such rows gives BillState.Solved.
                if (result.GetValue<int>("ct") > 0) return BillState.Solved;
                return BillState.SateNull;
            }
        }

        /// <summary>
        /// 获取车辆带出驾驶员信息
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        internal static IHashObjectList GetRepairCarWithTel(string typeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@typeid", typeid);
                // The inner join drops a car whose BTypeID has no btype row, so the list can be
                // empty even when the car exists.
                string sql = @"SELECT Driver as btel,b.FullName as bname FROM QP_RepairAutoInfo c  INNER JOIN btype b On c.BTypeID=b.typeId";
                sql += " WHERE c.TypeID=@typeid";
                return dbHelper.Select(sql);
            }
        }

        /// <summary>
        /// 获取单据index表信息
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        internal static IHashObject GetBillIndexInfo(string billnumberid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The left joins keep the bill row when the updater or poster employee is missing;
                // the name columns are then null.
                string sql = @" SELECT  E1.FullName AS UpdateEfullname,
		                                B.lastupdatetime,
		                                E2.FullName AS postname,
		                                B.posttime
                                FROM	BillIndex B
                                LEFT JOIN employee E1 ON B.updatee = e1.typeId
                                LEFT JOIN employee E2 ON B.Poster = e2.typeId
                                WHERE   B.BillNumberId = @billnumberid";
                dbHelper.AddParameter("@billnumberid", billnumberid);
                return dbHelper.SelectFirstRow(sql);
            }
        }
        /// <summary>
        /// 获取价格
        /// </summary>
        /// <param name="db"></param>
        /// <param name="data"></param>
        /// <param name="pricetype"></param>
        /// <returns></returns>
        public static IList GetPrice(DbHelper db,IList data,string pricetype)
        { 
            IHashObject row;
            foreach (IHashObject item in data)
            {
                db.AddParameter("@typeid", item["typeid"]);
                // The column name is bracketed, and any ] is doubled, because it cannot be passed
                // as a parameter. A line whose product has no price row keeps its values.
                row = db.SelectFirstRow("select [" + pricetype.Replace("]", "]]") + "] from ptype_price where ptypeid=@typeid");
                if (row == null) continue;
                // The price is read from the row under the raw pricetype name, which is also the
                // selected column's name.
                item["price"] = row[pricetype];
                // Missing price, qty, discount or tax values count as 0, so a line without
                // discount gets discountprice 0.
                item["total"] = item.GetValue<decimal>("price",0)    * item.GetValue<decimal>("qty",0);
                
                item["discountprice"] = item.GetValue<decimal>("price", 0) * item.GetValue<decimal>("discount",0);
                item["discounttotal"] = item.GetValue<decimal>("qty",0)  * item.GetValue<decimal>("discountprice",0);
               
                // tax is a percentage on the discounted price. For example, price 10, qty 3,
                // discount 0.9 and tax 13 give total 30, discountprice 9, discounttotal 27,
                // taxprice 10.17 and taxtotal 30.51.
                item["taxprice"] = item.GetValue<decimal>("discountprice",0)  * (1 + item.GetValue<decimal>("tax",0)  / 100);
                item["taxtotal"] = item.GetValue<decimal>("qty",0)   * item.GetValue<decimal>("taxprice",0);
         
            
            }
            return data;
        }
         

        /// <summary>
        /// 获取自定义项数据
        /// </summary>
        public static void GetCustomData(DbHelper dbHelper, IHashObject bill)
        {
            // WhichCustom "1" selects the header-level custom fields; "2" is used below for detail
            // lines.
            dbHelper.AddParameter("@BillNumberId", bill["billnumberid"]);
            dbHelper.AddParameter("@BillType", bill["billtype"]);
            dbHelper.AddParameter("@WhichCustom", "1");
            DataTable dt = dbHelper.ExecuteProcedure("GP_GetCustomData");
            foreach (DataRow row in dt.Rows)
            {
                // billnumberid and billtype are taken off each returned row before it is copied,
                // so the bill's own keys aren't overwritten.
                IHashObject hash = ConvertHashFromRow(row);
                hash.Remove("billnumberid");
                hash.Remove("billtype");
                hash.CopyTo(bill);
            }
        }


        /// <summary>
        /// 获取细表自定义项数据（顺序不能乱）
        /// </summary>
        public static void GetCustomDataDetails(DbHelper dbHelper, IHashObject bill)
        {

            // An ordinary bill has one "details" list; otherwise the bill is treated as a transfer
            // with separate "detailsin" and "detailsout" lists.
            if (bill.ContainsKey("details"))//一般的单据
            {
                dbHelper.AddParameter("@BillNumberId", bill["billnumberid"]);
                dbHelper.AddParameter("@BillType", bill["billtype"]);
                dbHelper.AddParameter("@WhichCustom", "2");
                DataTable dt = dbHelper.ExecuteProcedure("GP_GetCustomData");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    IList list = (IList)bill["details"];
                    IHashObject hash = ConvertHashFromRow(dt.Rows[i]);
                    for (int j = 0; j < list.Count; j++)
                    {
                        HashObject obj = (HashObject)list[j];
                        // A line is keyed by its id, or by orderid when it has no id; a line with
                        // neither gets "" and matches only a custom row whose detailid reads as
                        // "".
                        string id = obj.ContainsKey("id") ? obj.GetValue<string>("id") : obj.ContainsKey("orderid") ? obj.GetValue<string>("orderid") : "";
                        // Each custom row is copied onto the first line whose key equals its
                        // detailid; a row that matches no line is dropped.
                        if (hash.GetValue<string>("detailid") == id)
                        {
                            hash.Remove("billnumberid");
                            hash.Remove("billtype");
                            hash.Remove("detailid");
                            // detailid is removed along with the bill keys before copying, so the
                            // custom row adds only its custom columns to the line.
                            hash.CopyTo((HashObject)list[j]);
                            break;
                        }
                        continue;
                    }
                }
            }
            else //调拨单
            {
                // The positional arguments are the bill id, the bill type, "2" for detail-level
                // data, and "I" or "O" for the in or out side. The two result sets are matched
                // separately against detailsin and detailsout by id.
                DataTable dtin = dbHelper.ExecuteProcedure("GP_GetCustomData", bill["billnumberid"], bill["billtype"], "2", "I");
                DataTable dout = dbHelper.ExecuteProcedure("GP_GetCustomData", bill["billnumberid"], bill["billtype"], "2", "O");
                for (int i = 0; i < dtin.Rows.Count; i++)
                {
                    IList list = (IList)bill["detailsin"];
                    IHashObject hash = ConvertHashFromRow(dtin.Rows[i]);
                    for (int j = 0; j < list.Count; j++)
                    {
                        HashObject obj = (HashObject)list[j];
                        string id = obj.GetValue<string>("id");//detailin表 _id列对应		
                        if (hash.GetValue<string>("detailid") == id)
                        {
                            hash.Remove("billnumberid");
                            hash.Remove("billtype");
                            hash.Remove("detailid");
                            hash.CopyTo((HashObject)list[j]);
                            break;
                        }
                        continue;
                    }
                }
                for (int i = 0; i < dout.Rows.Count; i++)
                {
                    // The out side matches the same way as the in side, only against the
                    // detailsout list.
                    IList list = (IList)bill["detailsout"];
                    IHashObject hash = ConvertHashFromRow(dout.Rows[i]);
                    for (int j = 0; j < list.Count; j++)
                    {
                        HashObject obj = (HashObject)list[j];
                        string id = obj.GetValue<string>("id");        //detailout表 id列对应
                        if (hash.GetValue<string>("detailid") == id)
                        {
                            hash.Remove("billnumberid");
                            hash.Remove("billtype");
                            hash.Remove("detailid");
                            hash.CopyTo((HashObject)list[j]);
                            break;
                        }
                        continue;
                    }
                }
            }



        }

        internal static IHashObject GetIniInfo(string billnumberid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                StringBuilder sb = new StringBuilder();
                // The IF/ELSE always returns exactly one row, with isini 1 or 0, including for an
                // id that does not exist.
                sb.AppendLine("IF EXISTS(SELECT BillNumberId FROM BillIndex WHERE BillNumberId = @billnumberid AND isini=1)");
                sb.AppendLine(" SELECT 1 as isini");
                sb.AppendLine("ELSE ");
                sb.AppendLine(" SELECT 0 as isini");

                dbHelper.AddParameter("@billnumberid", billnumberid);
                return dbHelper.SelectSingleRow(sb.ToString());
            }
        }
        internal static IHashObject QueryCargoInfo(DbHelper dbHelper, HashObject info)
        {
            // A null filterstr or ktypeid is sent as an empty string. An empty filter turns both
            // LIKE patterns into '%%', which lists every non-deleted cargo in the warehouse.
            dbHelper.AddParameter("@filterstr", info.GetValue<string>("filterstr") ?? "");
            dbHelper.AddParameter("@ktypeid", info.GetValue<string>("ktypeid") ?? "");
            // The match is by substring on usercode or fullname, limited to the given warehouse,
            // and deleted rows are left out.
            IHashObjectList objs = dbHelper.Select("SELECT C.*,S.Fullname AS kfullname FROM CARGOTYPE C LEFT JOIN STOCK S ON C.KtypeID = S.typeId WHERE (C.UserCode LIKE '%' + @filterstr + '%' OR C.FullName LIKE '%' + @filterstr + '%' ) AND  C.KtypeID = @ktypeid AND C.deleted = 0 ");
            if (objs.Count == 0)
            {
                return null;
            }
            else if (objs.Count == 1)
            {
                return objs[0];
            }
            else
            {
                // Several substring hits are narrowed by exact match. For example, filter "A"
                // hitting "A1" and "BA" leaves no exact match, so the "*" marker is returned.
                HashObjectList newList = new HashObjectList();
                for (int i = 0, j = objs.Count; i < j; i++)
                {
                    IHashObject temp = objs[i];
                    // The pycode comparison needs a non-empty filter, so an empty filter can't
                    // match rows with an empty pycode.
                    if ((Convert.ToString(info["filterstr"]) == Convert.ToString(temp["usercode"])) ||
                        (Convert.ToString(info["filterstr"]) == Convert.ToString(temp["fullname"])) ||
                        ((Convert.ToString(info["filterstr"]) == Convert.ToString(temp["pycode"])) && (Convert.ToString(info["filterstr"]) != ""))
                    )
                    {
                        newList.Add(temp);
                    }
                }
                if (newList.Count == 1)
                {
                    return newList[0];
                }
                else
                {
                    HashObject obj = new HashObject();
                    obj["usercode"] = "*";
                    return obj;
                }
            }
        }

        public static void GetAtypeid1Info(DbHelper dbHelper, IHashObject bill)
        {
            // Nothing is changed when the accounting system is off or when atypeid1 is already
            // set, so a value already on the bill is never overwritten.
            if (!SysData.isuseacsystem) return;
            if (!string.IsNullOrEmpty(bill.GetValue<string>("atypeid1", ""))) return;
            int rtn = 0;
            string billtype = bill.GetValue<string>("billtype", "");
            // These bill types are also skipped when SysData.aloneusebsys is on.
            if (AppUtils.CheckExists(billtype, "4,66,115,116,128,129") && SysData.aloneusebsys) return;

            string stypeid = bill.GetValue<string>("stypeid", "");
            // Web_GetAtype is called with the bill type and stypeid in that order; the procedure's
            // return value goes into rtn.
            DataTable dt = dbHelper.ExecuteProcedureAndReturnValue("Web_GetAtype", ref rtn, billtype, stypeid);
            // Only the first row is used, and a null or empty result leaves the bill unchanged.
            if (dt != null && dt.Rows.Count!=0)
            {
                bill["atypeid1"] = dt.Rows[0]["atypeid1"];
                bill["atypeid1name"] = dt.Rows[0]["atypeid1name"];
            }
        }
    }
}
