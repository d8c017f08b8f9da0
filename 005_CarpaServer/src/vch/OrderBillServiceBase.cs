/*
 * Loads, saves and prefills order bills whose header lives in dlyndxorder, whose per-color rows
 * live in bakdlyorder and whose per-size quantities live in bakdlyorderdetail. LoadBill calls
 * LoadBillIndex and then LoadBillDetail to fill one hash object, in which each detail entry holds
 * a list of color entries and each color entry holds a list of size entries. SaveBill validates
 * the bill first and then opens one transaction. Inside it, it releases the reserved stock through
 * SaveVirtualGoods, writes the header through SaveBillIndex, deletes and rewrites the rows through
 * SaveBillDetail, reserves the stock again and commits. NewBranchPHApplyBill builds the same
 * nested shape from page parameters for vch types 211 and 221. The methods share _dbHelper, which
 * collects AddParameter values until the next stored-procedure call, and _Service.Context, from
 * which goodsInputStyle must be set before any detail is loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.vch;
using Aspose.Excel;
using System.Web;
using System.Data;

namespace CarpaServer.vch
{
    /// <summary>
    /// 单据操作中调用的后台类
    /// </summary>
    public class OrderBillServiceBase : GoodsBillServiceBase
    {
        /// <summary>
        /// Adds no state of its own; the page service and the vch type string go to the base class,
        /// and later code reads the type back as _VchType (int.Parse in LoadBill and
        /// SaveBillDetail_Ex, string compares in NewBranchPHApplyBill).
        /// </summary>
        public OrderBillServiceBase(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        { }

        /// <summary>
        /// 装载单据信息
        /// </summary>
        /// <param name="VchCode">单据编号</param>
        /// <param name="LoadTag">装载标记</param>
        /// <returns>装载成功，返回装载单据Hashtable对象，失败则返回只含单据编号的对象</returns>
        public override IHashObject LoadBill(int VchCode, int LoadTag)
        {
            // The bill is built up in place: LoadBillIndex writes the header columns into it and
            // LoadBillDetail adds its "details" list.
            IHashObject Bill = new HashObject();

            // The || short-circuits, so a failed header load skips the detail query. Either
            // failure discards any partly filled fields and returns an object holding only
            // vchcode, which callers can use to tell a failed load from a loaded one.
            if (LoadBillIndex(VchCode, Bill) < 0 || LoadBillDetail(VchCode, Bill) < 0)
            {
                Bill = new HashObject();
                Bill["vchcode"] = VchCode;
                return Bill;
            }

            // Prefers the second branch id when it is non-empty. For example, bctypeid "01" with
            // bctypeid2 "" gives "01", while bctypeid2 "05" gives "05" whatever bctypeid holds.
            string bctypeid = (string)(string.IsNullOrEmpty(Bill.GetValue<string>("bctypeid2")) ? Bill["bctypeid"] : Bill["bctypeid2"]);
            // A bill counts as an internal return only when phid is present and reads as the
            // string "2". In that case the operation infos below are fetched with -1 in place of
            // the numeric vch type.
            bool isNBTH = Bill.ContainsKey("phid") && Bill.GetValue<string>("phid") == "2";
            //按业务类型获取业务属性及各种属性下的业务职员的数据
            this._Service.Context["OpTypeItems"] = VchServiceUtils_Config.GetOperationInfos(isNBTH ? -1 : int.Parse(this._VchType), bctypeid);
            //是否是内部退货
            this._Service.Context["isNBTH"] = isNBTH;

            // On success the bill also carries every column of the header row, keyed in lower
            // case, plus the grouped "details" list.
            return Bill;
        }

        /// <summary>
        ///  装载单据索引信息
        /// </summary>
        /// <param name="VchCode">单据编号</param>
        /// <returns>装载成功返回0，失败返回负数</returns>
        public override int LoadBillIndex(int VchCode, IHashObject Bill)
        {
            // Builds one SELECT that returns the header row together with display names fetched by
            // scalar subqueries. VchCode is an int, so concatenating it only ever adds digits to
            // the text.
            string Sql = "";


            Sql += "Select ";

            //业务员、部门、往来单位
            Sql += "(Select fullname From Employee Where typeid = n.EtypeId) as efullname,";
            Sql += "(Select fullname From Department Where typeid = n.DtypeId) as dfullname,";
            Sql += "(Select fullname From Btype Where typeid = n.BtypeId) as bfullname,";
            Sql += "(Select fullname From Stock Where typeid = n.KtypeId) as kfullname,";
            Sql += "(Select fullname From Stock Where typeid = n.KtypeId2) as kfullname2,";

            //经营地点
            Sql += "branchid as bctypeid,branchid2 as bctypeid2,branchid3 as bctypeid3,";
            Sql += "(Select fullname From branch Where branchid = n.branchid) as bcfullname,";
            Sql += "(Select fullname From branch Where branchid = n.branchid2) as bcfullname2,";
            Sql += "(Select fullname From branch Where branchid = n.branchid3) as bcfullname3,";
            Sql += "(Select fullname From Employee Where typeid = n.inputno) as inputnoname,";

            //带出订单已调数
            Sql += "(Select sum(toqty) From bakdlyorder Where vchcode=" + VchCode.ToString() + ") as toqty,";
            // n.* comes last, so every raw header column is also copied into the bill alongside
            // the computed ones.
            Sql += "n.* From dlyndxorder n Where VchCode=" + VchCode.ToString();

            DataTable dt;
            try
            {
                // Any database error is reported as -1 and a missing header row as -2; LoadBill
                // treats both as a failed load.
                dt = this._dbHelper.ExecuteSQL(Sql);
            }
            catch
            {
                return -1;
            }

            if (dt.Rows.Count == 0)
                return -2;

            // Only the first row is used. Column names are lower-cased, so later code must use
            // lower-case keys such as "number" and "ifaudit".
            foreach (DataColumn dc in dt.Columns)
            {
                Bill[dc.ColumnName.ToLower()] = dt.Rows[0][dc];
            }

            //单据自动编号
            if (string.IsNullOrEmpty(Bill.GetValue<string>("number")) && AppUtils.CheckSysCon(13, 0) == 1)
            {
                Bill["number"] = VchServiceUtils_BaseInfo.GetVchNumber(Bill, _Service);
                Bill["isnewnumber"] = string.IsNullOrEmpty(Bill["number"].ToString()) ? "0" : "1";
            }

            //带出审核状态
            Bill["auditstate"] = Bill.GetValue<int>("ifaudit");

            return 0;
        }

        /// <summary>
        /// 装载单据明细信息
        /// </summary>
        /// <param name="VchCode">单据编号</param>
        /// <returns>装载成功返回0，失败返回负数</returns>
        public override int LoadBillDetail(int VchCode, IHashObject Bill)
        {
            // Unboxes the goodsInputStyle context entry straight to the enum, so that entry must
            // hold a value of that enum type before this method runs. When the style is the
            // double-unit column, single-unit products are converted further down.
            bool isUseDBUColumn = (VchServiceUtils_OperateBill.VchUseColumn)this._Service.Context["goodsInputStyle"] ==
                VchServiceUtils_OperateBill.VchUseColumn.DBUnitColumn;
            // Holds the row table name; the size table name is formed later by appending "detail"
            // to it.
            string strDetail = "bakdlyorder";

            string Sql = "";

            // Reads every row of the bill joined to its product, color and pack records. It also
            // computes retailtotal as retailprice times qty in SQL, and exposes the product's own
            // single-unit flag as ptypesingleunit so it can be told apart from the row's
            // singleunit.
            Sql += "select b.billtype,b.dlyorder,b.vchcode,b.vchtype,b.branchid,b.atypeid,b.btypeid,b.etypeid,b.ktypeid,b.dtypeid,b.ptypeid,b.qty,b.discount";
            Sql += ",b.discountprice,b.vipcardid,b.vipdiscount,b.costprice,b.costtotal,b.retailprice,b.price,b.total,b.[date],b.period,b.tax,b.taxprice";
            Sql += ",b.taxtotal,b.tax_total,b.discounttotal,b.costmode,b.unit,b.toqty,b.isover,b.colorid,b.ifsupply,b.[convert],b.bargaintotal,b.saletrait";
            Sql += ",b.packrate,b.packqty,b.comment,b.rowordernew,b.roworder,b.custvalue1,b.custvalue2,b.custvalue3,b.custvalue4,b.custvalue5,b.custvalue6,b.opid,p.singleunit as ptypesingleunit,b.singleunit";
            Sql += ",b.packcode as packid,d.usercode as packusercode,d.pmname as packname ";
            Sql += ",b.retailprice*b.qty as retailtotal ";
            Sql += ",p.typeid,p.usercode,p.fullname,p.standard,p.type,p.area,p.unit1,p.unit2,p.unitrate1 as unitrate,p.coloridlist,p.sizeidlist,p.sizegroupid";
            Sql += ",c.name as colorname from " + strDetail + " b ";
            Sql += "left join ptype p on b.ptypeid=p.typeid ";
            Sql += "left join color c on b.colorid = c.colorid ";
            Sql += "left join pmmain d on b.packcode=d.pmid ";
            Sql += "where vchcode=" + VchCode.ToString();
            // Rows come out in dlyorder order. The grouping below only merges a row into the
            // previous one when they are adjacent, so this ordering decides which rows can be
            // merged.
            Sql += " Order by dlyorder";


            IHashObjectList Result;
            try
            {
                // A query failure returns -1, and a bill with no rows returns -2. LoadBill then
                // returns only vchcode, so a bill saved without detail rows cannot be loaded
                // through this path.
                Result = this._dbHelper.Select(Sql);
            }
            catch
            {
                return -1;
            }

            if (Result.Count == 0)
                return -2;

            // prev starts as an empty object for the first comparison; Detail and ColorList always
            // point at the group currently being filled.
            IHashObject prev = new HashObject();
            IHashObjectList Details = new HashObjectList();
            IHashObject Detail = new HashObject();
            IHashObjectList ColorList = new HashObjectList();
            IHashObject Qty = new HashObject();

            foreach (IHashObject o in Result)
            {
                // A row is treated as single-unit only when both the row flag and the product flag
                // are set. Its rate comes from unitrate (p.unitrate1) only when the double-unit
                // column style is also active; in every other case the rate is 1. For example, a
                // product with unitrate1 12 under that style gives 12.
                bool isSingleUnit = o.GetValue<bool>("singleunit") && o.GetValue<bool>("ptypesingleunit");
                decimal unitrate = (isSingleUnit && isUseDBUColumn) ? o.GetValue<decimal>("unitrate", 1) : 1;

                // A row that does not match the previous one opens a new Detail. The new Detail
                // starts with its own empty color list, a copy of every grid field taken from the
                // row (null when the row lacks that column), the product's color and size choices,
                // and all accumulated totals set to zero.
                if (!VchServiceUtils_Data.CheckIsSameRow(prev, o))
                {
                    Detail = new HashObject();
                    Details.Add(Detail);
                    ColorList = new HashObjectList();
                    Detail[VchServiceUtils_CSDataField.DF_ColorQty] = ColorList;

                    string strColumn = "";
                    foreach (IHashObject p in this._GridFields)
                    {
                        strColumn = p.GetValue<string>("datafield");
                        Detail[strColumn] = o.ContainsKey(strColumn) ? o[strColumn] : null;
                    }

                    Detail[VchServiceUtils_CSDataField.DF_ColorList] = VchServiceUtils_BaseInfo.GetColor(this._dbHelper, o["typeid"].ToString());
                    Detail[VchServiceUtils_CSDataField.DF_SizeList] = VchServiceUtils_BaseInfo.GetSize(this._dbHelper, o["typeid"].ToString());
                    Detail["qty"] = 0;
                    Detail["total"] = 0;
                    Detail["discounttotal"] = 0;
                    Detail["taxtotal"] = 0;
                    Detail["bargaintotal"] = 0;
                    Detail["convert"] = 0;
                    Detail["tax_total"] = 0;
                    Detail["retailtotal"] = 0;
                    Detail["costtotal"] = 0;
                    Detail["joincosttotal"] = 0;
                    Detail["salemoney"] = 0;
                    Detail["singleunit"] = 0;
                }

                // Each query row becomes exactly one color entry of the current Detail, holding
                // that row's own amounts, with missing values read as 0.
                Qty = new HashObject();
                ColorList.Add(Qty);

                Qty["colorid"] = o["colorid"];
                Qty["qty"] = o.GetValue<decimal>("qty", 0);
                Qty["total"] = o.GetValue<decimal>("total", 0);
                Qty["discounttotal"] = o.GetValue<decimal>("discounttotal", 0);
                Qty["taxtotal"] = o.GetValue<decimal>("taxtotal", 0);
                Qty["bargaintotal"] = o.GetValue<decimal>("bargaintotal", 0);
                Qty["convert"] = o.GetValue<decimal>("convert", 0);
                Qty["tax_total"] = o.GetValue<decimal>("tax_total", 0);
                Qty["retailtotal"] = o.GetValue<decimal>("retailtotal", 0);
                Qty["costtotal"] = o.GetValue<decimal>("costtotal", 0);
                Qty["joincosttotal"] = o.GetValue<decimal>("joincosttotal", 0);
                Qty["salemoney"] = o.GetValue<decimal>("salemoney", 0);
                // Pack data is attached only for rows that are not single-unit and have a pack id.
                // A packqty of "0" is stored as null so the grid shows it empty. Add is used here
                // because this Qty object is always fresh.
                if (!string.IsNullOrEmpty(o.GetValue<string>("packid")) && !isSingleUnit)
                {
                    Qty.Add("packid", o.GetValue<string>("packid"));
                    Qty.Add("packusercode", o.GetValue<string>("packusercode"));
                    Qty.Add("packname", o.GetValue<string>("packname"));
                    Qty.Add("packqty", (o.GetValue<string>("packqty") == "0") ? null : o.GetValue<string>("packqty"));
                }

                //第二单位换算处理
                this.LoadBillDetail_Ex_UnitSingleToDouble(Qty, unitrate, true, isUseDBUColumn, o.GetValue<bool>("ptypesingleunit"));

                // The color entry is converted before its amounts are summed, so the Detail totals
                // below are built from converted values.
                Detail["sizegroupid"] = o["sizegroupid"].ToString();
                // Running totals for the group. For example, two colors with qty 3 and 5 leave
                // Detail qty at 8, and the same holds for each amount field.
                Detail["qty"] = Detail.GetValue<decimal>("qty") + Qty.GetValue<decimal>("qty", 0);
                Detail["total"] = Detail.GetValue<decimal>("total") + Qty.GetValue<decimal>("total", 0);
                Detail["discounttotal"] = Detail.GetValue<decimal>("discounttotal") + Qty.GetValue<decimal>("discounttotal", 0);
                Detail["taxtotal"] = Detail.GetValue<decimal>("taxtotal") + Qty.GetValue<decimal>("taxtotal", 0);
                Detail["bargaintotal"] = Detail.GetValue<decimal>("bargaintotal") + Qty.GetValue<decimal>("bargaintotal", 0);
                Detail["convert"] = Detail.GetValue<decimal>("convert") + Qty.GetValue<decimal>("convert", 0);
                Detail["tax_total"] = Detail.GetValue<decimal>("tax_total") + Qty.GetValue<decimal>("tax_total", 0);
                Detail["retailtotal"] = Detail.GetValue<decimal>("retailtotal") + Qty.GetValue<decimal>("retailtotal", 0);
                Detail["costtotal"] = Detail.GetValue<decimal>("costtotal") + Qty.GetValue<decimal>("costtotal", 0);
                Detail["joincosttotal"] = Detail.GetValue<decimal>("joincosttotal") + Qty.GetValue<decimal>("joincosttotal", 0);
                Detail["salemoney"] = Detail.GetValue<decimal>("salemoney") + Qty.GetValue<decimal>("salemoney", 0);
                // Overwritten on every row, so a group ends up with the singleunit value of its
                // last row.
                Detail["singleunit"] = o["singleunit"];

                // The ConvertToDBU marker makes the Detail-level conversion run only once, right
                // after the first row's amounts have been added and with the flag set to false.
                // Later rows add to the converted totals without another pass, and the marker key
                // stays in the returned detail.
                if (!Detail.ContainsKey("ConvertToDBU"))
                {
                    //第二单位换算处理
                    this.LoadBillDetail_Ex_UnitSingleToDouble(Detail, unitrate,
                        false, isUseDBUColumn , o.GetValue<bool>("ptypesingleunit"));
                    Detail.Add("ConvertToDBU", true);
                }

                

                // Fetches the size quantities of this one row, ordered by color and size. The
                // row's retail price is written into the text so that each size gets its own
                // retailtotal; for example, retailprice 99.5 and Qty 2 give 199.0.
                Sql = "select ColorID,SizeID,Qty,ToQty,CostTotal,Total,TaxTotal,Tax_Total,BargainTotal,[Convert],DiscountTotal ";
                Sql += ",Qty*" + o.GetValue<decimal>("retailprice").ToString() + " as retailtotal ";
                Sql += " from " + strDetail + "detail where dlyorder={0} order by colorid,sizeid ";
                Sql = string.Format(Sql, o["dlyorder"].ToString());

                // This query is not inside a try block, so a failure here propagates out of
                // LoadBillDetail instead of becoming a negative return code.
                IHashObjectList QtyDetail = this._dbHelper.Select(Sql);

                //第二单位换算处理
                foreach (IHashObject hoQty in QtyDetail)
                {
                    this.LoadBillDetail_Ex_UnitSingleToDouble(hoQty, unitrate, true,
                        isUseDBUColumn, o.GetValue<bool>("ptypesingleunit"));
                }

                // The size list hangs under the color entry it belongs to, completing the Detail,
                // color, size nesting that SaveBillDetail_Ex walks when saving.
                Qty[VchServiceUtils_CSDataField.DF_SizeQty] = QtyDetail;

                // Remembers this row so the next row can be compared against it for grouping.
                prev = o;
            }


            // The grouped list is stored under "details", the default grid field that
            // SaveBillDetail_Ex reads back.
            Bill["details"] = Details;
            return 0;
        }

        /// <summary>
        /// 保存指定的单据
        /// </summary>
        /// <param name="Bill">单据Hashtable对象</param>
        /// <returns>操作成功则返回保存结果，检查失败返回 VchCheckException 中的结果</returns>
        public override IHashObject SaveBill(IHashObject Bill)
        {
            // Validation runs before any transaction is opened, so a rejected bill writes nothing.
            // A VchCheckException is turned into its Result object for the client, and every other
            // exception is rethrown.
            try
            {
                //单据检查(逻辑性检查)
                this.SaveCheckBillIndex(Bill);
                this.SaveCheckBillDetail(Bill);

                //记录当前日期，下次就直接加入默认当前日期中，优化操作
                if (AppUtils.CheckUserConfig("syscon", "142", "0") == "1")
                    System.Web.HttpContext.Current.Session["billdate_" + this._VchType] = Bill.GetValue<string>("date");
            }
            catch (Exception e)
            {
                if (e is VchCheckException)
                {
                    // An inner exception is logged before the result is returned; the check result
                    // itself does not carry it.
                    IHashObject result = (IHashObject)((VchCheckException)e).Result;
                    if (e.InnerException != null)
                    {
                        WebUtils.LogError("Pass Error", e);
                    }
                    return result;
                }
                else
                    throw;
            }

            //数据写入

            this._dbHelper.BeginTransaction();

            try
            {

                //保存前释放引用库存
                if (Bill.GetValue<int>("vchcode") > 0)
                    if (this.SaveVirtualGoods(Bill.GetValue<int>("vchcode"), 0, 3) != 0) Bill["UpdateVirtualGoods"] = -1;

                // SaveBillIndex writes the stored procedure's result back into Bill["vchcode"].
                // Because of that, a new bill has a positive code when the second SaveVirtualGoods
                // check runs and gets its reservation applied.
                this.SaveBillIndex(Bill);
                // Runs after the header save because it reads the fresh vchcode that SaveBillIndex
                // wrote into the bill.
                this.SaveBillDetail(Bill);

                //保存后更新引用库存
                if (Bill.GetValue<int>("vchcode") > 0)
                    if (this.SaveVirtualGoods(Bill.GetValue<int>("vchcode"), 1, 2) != 0) Bill["UpdateVirtualGoods"] = -1;

                // isnewnumber is "1" only when LoadBillIndex generated the number. The procedure
                // receives the numeric vch type and the bill date so it can advance that number
                // sequence inside the same transaction.
                if (Bill.GetValue<string>("isnewnumber", "0") == "1")
                {
                    this._dbHelper.ExecuteReturnValueProcedure("FZModifyVchnumber",
                        Convert.ToInt32(this._VchType), Bill.GetValue<string>("date"));
                }

                // The commit happens before the audit check, so an exception raised by
                // CheckBillNeedAuditing comes after the data is already committed.
                this._dbHelper.CommitTransaction();

                VchServiceUtils.CheckBillNeedAuditing(Bill, true, this);

                // Returns the saved bill together with a fresh blank bill produced by NewBill,
                // both wrapped by CreateOkResult.
                return VchServiceUtils.CreateOkResult(Bill, NewBill());
            }
            catch (Exception e)
            {
                if (e is VchCheckException)
                {
                    IHashObject result = (IHashObject)((VchCheckException)e).Result;
                    // A result of type "auditingconfirm" is returned without a rollback call, so
                    // the data saved above stays in place and the client receives the confirmation
                    // request.
                    if ((string)result["type"] == "auditingconfirm")
                    {
                        return result;
                    }
                    // Every other check failure rolls back and returns its Result; non-check
                    // exceptions also roll back and are rethrown unchanged.
                    this._dbHelper.RollbackTransaction();
                    if (e.InnerException != null)
                    {
                        WebUtils.LogError("Pass Error", e);
                    }
                    return result;
                }
                else
                {
                    this._dbHelper.RollbackTransaction();
                    throw;
                }
            }
        }

        public override void SaveBillIndex(IHashObject Bill)
        {
            //摘要内容
            if (Bill.GetValue<string>("summary") == "" && AppUtils.CheckSysCon(33, 0) == 1) Bill["summary"] = VchServiceUtils.GetComment(Bill);

            // A vchcode of 0, including a missing key, selects the insert procedure; any other
            // value selects the update procedure.
            int vchcode = Bill.GetValue<int>("vchcode", 0);
            string strName = "";

            if (vchcode == 0)
            {
                // A new bill keeps an inputno that the client sent and falls back to the current
                // user otherwise. An update always records the current user.
                strName = "FZInsertOrderBill";
                //制单人
                this._dbHelper.AddParameter("inputno", (Bill.ContainsKey("inputno") && Bill["inputno"] != null)
                    ? Bill.GetValue<string>("inputno") : AppUtils.UserInfo.UserID);
            }
            else
            {
                strName = "FZUpdateOrderBill";
                // The inputno parameter is added before the try block; the remaining parameters
                // build up on _dbHelper until ExecuteReturnValueProcedure consumes them.
                this._dbHelper.AddParameter("inputno", AppUtils.UserInfo.UserID);
            }
            try
            {
                this._dbHelper.AddParameter("vchcode", vchcode);
                // A date that fails CheckIsDate is replaced with today's date, while an invalid
                // todate is sent as "".
                this._dbHelper.AddParameter("date", (Bill.ContainsKey("date") && VchServiceUtils_BillCheck.CheckIsDate(Bill["date"])) ?
                    AppUtils.DateToStr(Bill.GetValue<DateTime>("date")) : AppUtils.DateToStr(DateTime.Today));
                this._dbHelper.AddParameter("number", Bill.GetValue<string>("number"));
                this._dbHelper.AddParameter("vchtype", Bill.GetValue<int>("vchtype"));
                // Optional text fields become "" and optional numbers become 0 when the key is
                // missing or null, so the procedure never receives a null for them.
                this._dbHelper.AddParameter("summary", (Bill.ContainsKey("summary") && Bill["summary"] != null) ? Bill.GetValue<string>("summary") : "");
                this._dbHelper.AddParameter("comment", (Bill.ContainsKey("comment") && Bill["comment"] != null) ? Bill.GetValue<string>("comment") : "");
                this._dbHelper.AddParameter("btypeid", (Bill.ContainsKey("btypeid") && Bill["btypeid"] != null) ? Bill.GetValue<string>("btypeid") : "");
                this._dbHelper.AddParameter("etypeid", (Bill.ContainsKey("etypeid") && Bill["etypeid"] != null) ? Bill.GetValue<string>("etypeid") : "");
                this._dbHelper.AddParameter("ktypeid", (Bill.ContainsKey("ktypeid") && Bill["ktypeid"] != null) ? Bill.GetValue<string>("ktypeid") : "");
                this._dbHelper.AddParameter("ktypeid2", (Bill.ContainsKey("ktypeid2") && Bill["ktypeid2"] != null) ? Bill.GetValue<string>("ktypeid2") : "");
                this._dbHelper.AddParameter("ifcheck", (Bill.ContainsKey("ifcheck") && Bill["ifcheck"] != null) ? Bill.GetValue<int>("ifcheck") : 0);
                this._dbHelper.AddParameter("checke", (Bill.ContainsKey("checke") && Bill["checke"] != null) ? Bill.GetValue<string>("checke") : "");
                this._dbHelper.AddParameter("todate", (Bill.ContainsKey("todate") && VchServiceUtils_BillCheck.CheckIsDate(Bill["todate"])) ?
                    AppUtils.DateToStr(Bill.GetValue<DateTime>("todate")) : "");
                this._dbHelper.AddParameter("dtypeid", (Bill.ContainsKey("dtypeid") && Bill["dtypeid"] != null) ? Bill.GetValue<string>("dtypeid") : "");
                // The bill's bctypeid names map back to the branchid parameters, the reverse of
                // the aliasing in LoadBillIndex.
                this._dbHelper.AddParameter("branchid", (Bill.ContainsKey("bctypeid") && Bill["bctypeid"] != null) ? Bill.GetValue<string>("bctypeid") : "");
                this._dbHelper.AddParameter("branchid2", (Bill.ContainsKey("bctypeid2") && Bill["bctypeid2"] != null) ? Bill.GetValue<string>("bctypeid2") : "");
                this._dbHelper.AddParameter("branchid3", (Bill.ContainsKey("bctypeid3") && Bill["bctypeid3"] != null) ? Bill.GetValue<string>("bctypeid3") : "");
                this._dbHelper.AddParameter("siteid", (Bill.ContainsKey("siteid") && Bill["siteid"] != null) ? Bill.GetValue<int>("siteid") : 0);
                // ifaudit defaults to 2 when the bill has no value for it.
                this._dbHelper.AddParameter("ifaudit", Bill.GetValue<int>("ifaudit", 2));
                this._dbHelper.AddParameter("phid", (Bill.ContainsKey("phid") && Bill["phid"] != null) ? Bill.GetValue<int>("phid") : 0);
                this._dbHelper.AddParameter("subscription", (Bill.ContainsKey("subscription") && Bill["subscription"] != null) ? Bill.GetValue<decimal>("subscription") : 0);
                // The return value is stored as vchcode before it is checked, so after a failure
                // the bill holds the negative code.
                int returnValue = this._dbHelper.ExecuteReturnValueProcedure(strName);
                Bill["vchcode"] = returnValue;

                // The negative codes -1, -2, -3, -22 and -33 each raise a VchCheckException with
                // its own message, which SaveBill rolls back and returns to the client.
                if (returnValue == -1) { throw VchCheckException.CreateError("创建单据索引失败，请确认后重试！"); }
                if (returnValue == -2) { throw VchCheckException.CreateError("试用版到期，无法进行保存！"); }
                if (returnValue == -3) { throw VchCheckException.CreateError("版本错误"); }
                if (returnValue == -33 || returnValue == -22) { throw VchCheckException.CreateError("订单已经被单据调用过，无法进行保存！"); }


            }
            catch (Exception e)
            {
                // Every exception from this block passes through CheckSystemExceptionError with
                // true, including the VchCheckExceptions thrown just above.
                VchServiceUtils.CheckSystemExceptionError(true, e, e.Message);
            }

        }

        /// <summary>
        /// 保存单据明细信息
        /// </summary>
        /// <param name="Bill"></param>
        public override void SaveBillDetail(IHashObject Bill)
        {
            string Sql = "";
            // Reads the vchcode that SaveBillIndex has just set, so this method must run after it.
            string strVchCode = Bill["vchcode"].ToString();

            //删除单据明细表
            try
            {
                // The size rows are deleted first because they are found through a subquery on
                // bakdlyorder. If the rows were deleted first, that subquery would match nothing
                // and the old size rows would remain.
                Sql = "Delete bakdlyorderDetail Where DlyOrder in (Select DlyOrder From bakdlyorder Where Vchcode=" + strVchCode.ToString() + ") ";
                this._dbHelper.ExecuteNonQuerySQL(Sql);

                Sql = "Delete bakdlyorder Where Vchcode=" + strVchCode.ToString();
                this._dbHelper.ExecuteNonQuerySQL(Sql);
            }
            catch (Exception e)
            {
                // A failure to delete is reported with its own message before any insert is
                // attempted.
                VchServiceUtils.CheckSystemExceptionError(true, e, "清除原单据明细信息错误！");
            }

            // null means every setting is read from the bill itself and the default grid field is
            // used.
            this.SaveBillDetail_Ex(Bill, null);
        }

        /// <summary>
        /// 保存单据明细信息扩展（保存过程无删除，以便打印时查到资料）
        /// </summary>
        /// <param name="Bill"></param>
        /// <param name="objSetValue">置值Object,可为Null</param>
        public override void SaveBillDetail_Ex(IHashObject Bill, IHashObject objSetValue)
        {
            string Sql = "";
            int dlyorder = 0;

            string strVchCode = Bill["vchcode"].ToString();
            // ktypeid is read through SaveBillDetail_GetValue from objSetValue or the bill, and
            // defaults to "".
            string ktypeid = SaveBillDetail_GetValue<string>("ktypeid", objSetValue, Bill, "");
            string bctypeid = "";
            // The rows take their branchid from the branch of the chosen stock, not from the
            // bill's bctypeid. When no stock matches, bctypeid stays "". Quotes are doubled before
            // the id goes into the text.
            IHashObject hoKInfo = this._dbHelper.SelectFirstRow(string.Format("select branchid from stock where typeid='{0}'", (ktypeid ?? "").Replace("'", "''")));
            if (hoKInfo != null)
                bctypeid = hoKInfo.GetValue<string>("branchid", "");

            // The list is read from "details" unless objSetValue names another grid field.
            string strDataField = SaveBillDetail_GetValue<string>("griddatafield", objSetValue, null, "details");
            // The default operation id depends on the vch type and on bctypeid, with bctypeid2 as
            // fallback. It is used for any detail that has no opid of its own.
            int defOpId = VchServiceUtils_Config.GetOperationDefaultValue(this._dbHelper, int.Parse(this._VchType), Bill.GetValue<string>("bctypeid", Bill.GetValue<string>("bctypeid2")));
            // Only bills flagged UseDoubleUnit store a product rate and the single-unit mark on
            // their rows.
            bool isDoublue = Bill.GetValue<bool>("UseDoubleUnit", false);

            BaseInfoUtils bu = new BaseInfoUtils("ptype");
            // Detail entries with an empty or null typeid are blank grid lines and write nothing.
            foreach (HashObject oDetail in (IList)Bill[strDataField])
            {
                if (string.IsNullOrEmpty((string)oDetail["typeid"])) { continue; }//未选择商品，则不保存            

                // The product record supplies unitrate1 for the rate parameter below.
                IHashObject oPType = bu.GetBaseInfoObject(oDetail.GetValue<string>("typeid"));

                // Each color entry of a detail becomes one bakdlyorder row; the product-level
                // Detail totals are never written directly.
                foreach (HashObject Qty in (IList)oDetail[VchServiceUtils_CSDataField.DF_ColorQty])
                {
                    int colorid = Qty.GetValue<int>("colorid");
                    try
                    {
                        // All parameters for FZInsertBakDlyOrder are queued on _dbHelper and
                        // consumed by the ExecuteReturnValueProcedure call; fields the order does
                        // not track are sent as fixed zeros or "".
                        this._dbHelper.AddParameter("vchcode", strVchCode);
                        this._dbHelper.AddParameter("atypeid", VchServiceUtils_BillAtypeId.DF_Goods);
                        this._dbHelper.AddParameter("btypeid", (Bill.ContainsKey("btypeid") && Bill["btypeid"] != null) ? Bill.GetValue<string>("btypeid") : "");
                        this._dbHelper.AddParameter("etypeid", (Bill.ContainsKey("etypeid") && Bill["etypeid"] != null) ? Bill.GetValue<string>("etypeid") : "");
                        this._dbHelper.AddParameter("ktypeid", ktypeid);
                        this._dbHelper.AddParameter("ktypeid2", "");
                        this._dbHelper.AddParameter("ptypeid", ((object)oDetail["typeid"]).ToString());
                        this._dbHelper.AddParameter("blockno", (oDetail.ContainsKey("blockno") && (object)oDetail["blockno"] != null) ? oDetail.GetValue<string>("blockno") : "");
                        this._dbHelper.AddParameter("goodsno", (oDetail.ContainsKey("goodsno") && (object)oDetail["goodsno"] != null) ? oDetail.GetValue<int>("goodsno") : 0);
                        this._dbHelper.AddParameter("prodate", (oDetail.ContainsKey("prodate") && (object)oDetail["prodate"] != null) ? oDetail.GetValue<string>("prodate") : "");
                        this._dbHelper.AddParameter("comment", (oDetail.ContainsKey("comment") && (object)oDetail["comment"] != null) ? oDetail.GetValue<string>("comment") : "");

                        this._dbHelper.AddParameter("date", (Bill.ContainsKey("date") && VchServiceUtils_BillCheck.CheckIsDate(Bill["date"])) ?
                            AppUtils.DateToStr(Bill.GetValue<DateTime>("date")) : AppUtils.DateToStr(DateTime.Today));
                        this._dbHelper.AddParameter("usedtype", (oDetail.ContainsKey("usedtype") && (object)oDetail["usedtype"] != null) ? oDetail.GetValue<string>("usedtype") : "1");
                        this._dbHelper.AddParameter("period", (oDetail.ContainsKey("period") && (object)oDetail["period"] != null) ? oDetail.GetValue<int>("period") : 0);

                        this._dbHelper.AddParameter("ncostmode", (oDetail.ContainsKey("costmode") && (object)oDetail["costmode"] != null) ? oDetail.GetValue<int>("costmode") : 0);
                        this._dbHelper.AddParameter("vchtype", (Bill.ContainsKey("vchtype") && Bill["vchtype"] != null) ? Bill.GetValue<int>("vchtype") : 0);
                        this._dbHelper.AddParameter("unit", 0);
                        this._dbHelper.AddParameter("nordercode", 0);
                        this._dbHelper.AddParameter("norderdlycode", 0);
                        this._dbHelper.AddParameter("isover", 0);
                        this._dbHelper.AddParameter("iscomplement", 0);
                        this._dbHelper.AddParameter("ifsupply", 0);
                        // Pack data is read from the color entry, where LoadBillDetail placed it,
                        // not from the Detail.
                        this._dbHelper.AddParameter("packcode", !string.IsNullOrEmpty(Qty.GetValue<string>("packid")) ? Qty.GetValue<string>("packid", "") : "");
                        this._dbHelper.AddParameter("packqty", (Qty.ContainsKey("packqty") && (object)Qty["packqty"] != null) ? Qty.GetValue<decimal>("packqty") : 0);

                        // Prices and the discount are rounded to the configured precisions,
                        // Pub_Price and Pub_Discount, before they are stored.
                        this._dbHelper.AddParameter("price", (oDetail.ContainsKey("price") && (object)oDetail["price"] != null) ? Galbenia.Common.NumberUtils.Round(oDetail.GetValue<decimal>("price"), AppUtils.ConfigNum.Pub_Price) : 0);
                        this._dbHelper.AddParameter("discount", (oDetail.ContainsKey("discount") && (object)oDetail["discount"] != null) ? Galbenia.Common.NumberUtils.Round(oDetail.GetValue<decimal>("discount"), AppUtils.ConfigNum.Pub_Discount) : 0);
                        this._dbHelper.AddParameter("discountprice", (oDetail.ContainsKey("discountprice") && (object)oDetail["discountprice"] != null) ? Galbenia.Common.NumberUtils.Round(oDetail.GetValue<decimal>("discountprice"), AppUtils.ConfigNum.Pub_Price) : 0);
                        this._dbHelper.AddParameter("tax", (oDetail.ContainsKey("tax") && (object)oDetail["tax"] != null) ? Galbenia.Common.NumberUtils.Round(oDetail.GetValue<decimal>("tax"), AppUtils.ConfigNum.Pub_Tax) : 0);
                        this._dbHelper.AddParameter("taxprice", (oDetail.ContainsKey("taxprice") && (object)oDetail["taxprice"] != null) ? Galbenia.Common.NumberUtils.Round(oDetail.GetValue<decimal>("taxprice"), AppUtils.ConfigNum.Pub_Price) : 0);
                        this._dbHelper.AddParameter("costprice", (oDetail.ContainsKey("costprice") && (object)oDetail["costprice"] != null) ? Galbenia.Common.NumberUtils.Round(oDetail.GetValue<decimal>("costprice"), AppUtils.ConfigNum.Pub_Price) : 0);

                        this._dbHelper.AddParameter("colorid", colorid);
                        // Quantities round to Pub_Qty and money to Pub_Total. A missing or null
                        // amount is sent as 0.
                        this._dbHelper.AddParameter("qty", (Qty.ContainsKey("qty") && (object)Qty["qty"] != null) ? Galbenia.Common.NumberUtils.Round(Qty.GetValue<decimal>("qty"), AppUtils.ConfigNum.Pub_Qty) : 0);
                        this._dbHelper.AddParameter("total", (Qty.ContainsKey("total") && (object)Qty["total"] != null) ? Galbenia.Common.NumberUtils.Round(Qty.GetValue<decimal>("total"), AppUtils.ConfigNum.Pub_Total) : 0);
                        this._dbHelper.AddParameter("discounttotal", (Qty.ContainsKey("discounttotal") && (object)Qty["discounttotal"] != null) ? Galbenia.Common.NumberUtils.Round(Qty.GetValue<decimal>("discounttotal"), AppUtils.ConfigNum.Pub_Total) : 0);
                        this._dbHelper.AddParameter("tax_total", (Qty.ContainsKey("tax_total") && (object)Qty["tax_total"] != null) ? Galbenia.Common.NumberUtils.Round(Qty.GetValue<decimal>("tax_total"), AppUtils.ConfigNum.Pub_Total) : 0);
                        this._dbHelper.AddParameter("taxtotal", (Qty.ContainsKey("taxtotal") && (object)Qty["taxtotal"] != null) ? Galbenia.Common.NumberUtils.Round(Qty.GetValue<decimal>("taxtotal"), AppUtils.ConfigNum.Pub_Total) : 0);
                        this._dbHelper.AddParameter("convert", (Qty.ContainsKey("convert") && (object)Qty["convert"] != null) ? Galbenia.Common.NumberUtils.Round(Qty.GetValue<decimal>("convert"), AppUtils.ConfigNum.Pub_Total) : 0);
                        this._dbHelper.AddParameter("bargaintotal", (Qty.ContainsKey("bargaintotal") && (object)Qty["bargaintotal"] != null) ? Galbenia.Common.NumberUtils.Round(Qty.GetValue<decimal>("bargaintotal"), AppUtils.ConfigNum.Pub_Total) : 0);
                        this._dbHelper.AddParameter("costtotal", (Qty.ContainsKey("costtotal") && (object)Qty["costtotal"] != null) ? Galbenia.Common.NumberUtils.Round(Qty.GetValue<decimal>("costtotal"), AppUtils.ConfigNum.Pub_Total) : 0);

                        // A detail without an opid gets defOpId.
                        this._dbHelper.AddParameter("opid", oDetail.GetValue<int>("opid", defOpId));

                        // The rate is the product's unitrate1 (default 1) only for a double-unit
                        // bill and a single-unit detail, and 1 otherwise. For example, unitrate1 6
                        // on such a row stores 6, while every other row stores 1.
                        this._dbHelper.AddParameter("unitrate", (isDoublue && oDetail.GetValue<bool>("singleunit")) ?
                            oPType.GetValue<decimal>("unitrate1", 1) : 1);
                        this._dbHelper.AddParameter("singleunit", (isDoublue && oDetail.GetValue<bool>("singleunit")) ? 1 : 0);

                        // dlyorder is the id of the row just inserted. The retail update, every
                        // size insert and the custom-value update below all key on it.
                        dlyorder = this._dbHelper.ExecuteReturnValueProcedure("FZInsertBakDlyOrder");

                        // retailprice, branchid and dtypeid are set in a separate update right
                        // after the insert; the two text values have their quotes doubled.
                        Sql = "Update bakdlyorder set retailprice={1},branchid='{2}',dtypeid='{3}' Where dlyorder={0} ";
                        Sql = string.Format(Sql, dlyorder
                            , Galbenia.Common.NumberUtils.Round(oDetail.GetValue<decimal>("retailprice"), AppUtils.ConfigNum.Pub_Price)
                            , (bctypeid ?? "").Replace("'", "''")
                            , ((Bill.ContainsKey("dtypeid") && Bill["dtypeid"] != null) ? (Bill.GetValue<string>("dtypeid") ?? "") : "").Replace("'", "''"));
                        this._dbHelper.ExecuteScalerSQL(Sql);
                    }
                    catch (Exception e)
                    {
                        // The error message names the product through its fullname.
                        VchServiceUtils.CheckSystemExceptionError(true, e, "商品『{0}』，明细信息保存错误！", ((object)oDetail["fullname"]).ToString());
                    }

                    foreach (HashObject wh in (IList)Qty[VchServiceUtils_CSDataField.DF_SizeQty])
                    {
                        // Size entries without a sizeid (read as -1) are skipped. Entries whose
                        // quantity rounds to zero are skipped too: with Pub_Qty at 2, a qty of
                        // 0.004 becomes 0.00 and is not inserted.
                        if (wh.GetValue<int>("sizeid", -1) < 0) { continue; }
                        if (Galbenia.Common.NumberUtils.Round(wh.GetValue<decimal>("qty"), AppUtils.ConfigNum.Pub_Qty) == 0) { continue; }

                        try
                        {
                            // Each kept size becomes one bakdlyorderDetail row under the current
                            // dlyorder and color, with every amount rounded to its configured
                            // precision.
                            Sql = "Insert Into bakdlyorderDetail (DlyOrder,ColorID,SizeID,Qty,CostTotal,Total,TaxTotal,Tax_Total,BargainTotal,[Convert],DiscountTotal) Values({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}) ";
                            Sql = string.Format(Sql, dlyorder, colorid, wh.GetValue<int>("sizeid")
                                , Galbenia.Common.NumberUtils.Round(wh.GetValue<decimal>("qty"), AppUtils.ConfigNum.Pub_Qty)
                                , Galbenia.Common.NumberUtils.Round(wh.GetValue<decimal>("costtotal"), AppUtils.ConfigNum.Pub_Total)
                                , Galbenia.Common.NumberUtils.Round(wh.GetValue<decimal>("total"), AppUtils.ConfigNum.Pub_Total)
                                , Galbenia.Common.NumberUtils.Round(wh.GetValue<decimal>("taxtotal"), AppUtils.ConfigNum.Pub_Total)
                                , Galbenia.Common.NumberUtils.Round(wh.GetValue<decimal>("tax_total"), AppUtils.ConfigNum.Pub_Total)
                                , Galbenia.Common.NumberUtils.Round(wh.GetValue<decimal>("bargaintotal"), AppUtils.ConfigNum.Pub_Total)
                                , Galbenia.Common.NumberUtils.Round(wh.GetValue<decimal>("convert"), AppUtils.ConfigNum.Pub_Total)
                                , Galbenia.Common.NumberUtils.Round(wh.GetValue<decimal>("discounttotal"), AppUtils.ConfigNum.Pub_Total));
                            this._dbHelper.ExecuteNonQuerySQL(Sql);
                        }
                        catch (Exception e)
                        {
                            VchServiceUtils.CheckSystemExceptionError(true, e, "商品『{0}』，插入颜色尺码明细数量错误！", ((object)oDetail["fullname"]).ToString());
                        }
                    }

                    Sql = "";
                    // Builds a SET list from whichever of custvalue1 to custvalue6 the detail has.
                    // For example, custvalue2 "a" and custvalue5 "b" give ",custvalue2='a'
                    // ,custvalue5='b' ", and the leading comma is then cut off. No statement runs
                    // when none is present.
                    for (int i = 1; i <= 6; i++) if (oDetail.ContainsKey("custvalue" + i.ToString())) Sql += ",custvalue" + i.ToString() + "='" + (oDetail.GetValue<string>("custvalue" + i.ToString()) ?? "").Replace("'", "''") + "' ";
                    if (Sql.Length > 0)
                    {
                        Sql = Sql.Substring(1);
                        // Runs once per color entry, so each color row of the product gets the
                        // same custom values.
                        Sql = "Update BakDlyOrder Set " + Sql; Sql += "Where DlyOrder = " + dlyorder.ToString();
                        this._dbHelper.ExecuteNonQuerySQL(Sql);
                    }
                }
            }

            //更新汇总表数量
            Sql = string.Format("update bakdlyorder set qty = b.qty from bakdlyorder a,(select dlyorder, sum(qty) as qty from bakdlyorderdetail where dlyorder in (select dlyorder from bakdlyorder where vchcode= {0}) group by dlyorder) b where a.dlyorder = b.dlyorder and a.vchcode= {0}", strVchCode);
            this._dbHelper.ExecuteNonQuerySQL(Sql);
        }

        /// <summary>
        /// 更新引用数量
        /// </summary>
        /// <param name="type">0表示更新引用表，1表示反向更新</param>
        /// <param name="savemode">保存模式0保存 1保存草稿 2红冲时 3保存时减去原有的引用数量</param>
        /// <returns></returns>
        public override int SaveVirtualGoods(int vchcode, int type, int savemode)
        {
            int updateValue = 0;
            // type and savemode are passed through unchanged to FZModifyVirtualGoods together with
            // the table name "dlyorder".
            updateValue = this._dbHelper.ExecuteReturnValueProcedure("FZModifyVirtualGoods", "dlyorder", "", vchcode, type, "", savemode);

            //报错
            if (updateValue == -601)
            {
                throw VchCheckException.CreateError("保存失败！\n保存订单时，系统不允许可用库存为负！");
            }
            if (updateValue == -602)
            {
                throw VchCheckException.CreateError("保存失败！\n保存草稿时，系统不允许可用库存为负！");
            }

            return updateValue;
        }

        /// <summary>
        /// 加载错误进货申请单
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        public override IHashObject NewBranchPHApplyBill(IHashObject Bill)
        {
            // Only vch types "211" and "221" are prefilled; any other type gets back the bill it
            // passed in, unchanged.
            if (this._VchType != "211" && this._VchType != "221")
                return Bill;

            // Header fields come first; the details list is then replaced, and becomes null when
            // the page parameters have no IniDetail.
            this.IniPHApplyInfo(Bill);
            Bill["details"] = this.IniPHApplyDetail(Bill);

            return Bill;
        }

        #region 错误进货相关方法

        /// <summary>
        /// Copies the branch and stock ids and their display names from the IniBill page parameter.
        /// It does nothing when IniBill is absent or null.
        /// </summary>
        private void IniPHApplyInfo(IHashObject Bill)
        {
            if (!this.PageParams.ContainsKey("IniBill")) { return; }
            IHashObject hoBillInfo = this.PageParams.GetValue<IHashObject>("IniBill");
            if (hoBillInfo == null) { return; }

            Bill["bctypeid"] = hoBillInfo.GetValue<string>("bctypeid");
            Bill["ktypeid"] = hoBillInfo.GetValue<string>("ktypeid");
            Bill["bcfullname"] = hoBillInfo.GetValue<string>("bcfullname");
            Bill["kfullname"] = hoBillInfo.GetValue<string>("kfullname");
        }

        private IList IniPHApplyDetail(IHashObject Bill)
        {
            // Returns null when IniDetail is missing, null or empty, leaving the bill without
            // details.
            if (!this.PageParams.ContainsKey("IniDetail")) { return null; }
            // Like LoadBillDetail, this needs goodsInputStyle in the service context and unboxes
            // it to the same enum.
            bool isUseDBUColumn = (VchServiceUtils_OperateBill.VchUseColumn)this._Service.Context["goodsInputStyle"] ==
                VchServiceUtils_OperateBill.VchUseColumn.DBUnitColumn;

            IList inputDetailList = this.PageParams.GetValue<IList>("IniDetail");
            if (inputDetailList == null || inputDetailList.Count == 0) { return null; }

            IHashObject ptypeSingleUnitList = new HashObject();
            IList outputDetailList = new HashObjectList();

            foreach (IHashObject inputDetail in inputDetailList)
            {
                // Input entries that are null or have no typeid are skipped.
                if (inputDetail == null || !inputDetail.ContainsKey("typeid")) { continue; }

                //加载商品基础信息
                string ptypeid = inputDetail.GetValue<string>("typeid");
                IHashObject hoPTypeInfo;
                if (ptypeSingleUnitList.ContainsKey(ptypeid))
                    hoPTypeInfo = ptypeSingleUnitList[ptypeid] as IHashObject;
                else
                    hoPTypeInfo = this._dbHelper.SelectFirstRow(string.Format("select * from ptype where typeid='{0}'", (ptypeid ?? "").Replace("'", "''")));
                // Products with no ptype record are skipped and produce no detail.
                if (hoPTypeInfo == null) { continue; }


                // A product counts as single-unit only when its record says so and the double-unit
                // column style is active. Its rate then comes from the input entry's unitrate
                // (default 1) rather than from the product record.
                bool isSingleUnit = hoPTypeInfo.GetValue<bool>("singleunit") ? isUseDBUColumn : false;
                decimal unitrate = isSingleUnit ? inputDetail.GetValue<decimal>("unitrate", 1) : 1;

                //加载明细数据
                IHashObject outputDetail = new HashObject();
                outputDetailList.Add(outputDetail);
                IList outputDetailColorList = new HashObjectList();
                outputDetail[VchServiceUtils_CSDataField.DF_ColorQty] = outputDetailColorList;

                string strColumn = "";
                foreach (IHashObject p in this._GridFields)
                {
                    strColumn = p.GetValue<string>("datafield");
                    outputDetail[strColumn] = inputDetail.ContainsKey(strColumn) ? inputDetail[strColumn] : null;
                }

                outputDetail[VchServiceUtils_CSDataField.DF_ColorList] = VchServiceUtils_BaseInfo.GetColor(this._dbHelper, ptypeid);
                outputDetail[VchServiceUtils_CSDataField.DF_SizeList] = VchServiceUtils_BaseInfo.GetSize(this._dbHelper, ptypeid);
                outputDetail["typeid"] = ptypeid;
                outputDetail["fullname"] = hoPTypeInfo.GetValue<string>("fullname");
                outputDetail["usercode"] = hoPTypeInfo.GetValue<string>("usercode");
                outputDetail["qty"] = 0;
                outputDetail["total"] = 0;
                outputDetail["discounttotal"] = 0;
                outputDetail["taxtotal"] = 0;
                outputDetail["bargaintotal"] = 0;
                outputDetail["convert"] = 0;
                outputDetail["tax_total"] = 0;
                outputDetail["retailtotal"] = 0;
                outputDetail["costtotal"] = 0;
                outputDetail["joincosttotal"] = 0;
                outputDetail["salemoney"] = 0;
                outputDetail["singleunit"] = 0;

                //取出价格
                IHashObject hoPriceParams = new HashObject();
                hoPriceParams["bctypeid"] = Bill.GetValue<string>("bctypeid");
                hoPriceParams["ktypeid"] = Bill.GetValue<string>("ktypeid");
                hoPriceParams["griddatafield"] = "detail";
                hoPriceParams["vchtype"] = this._VchType;
                hoPriceParams["ptypeid"] = ptypeid;
                IHashObject hoPriceResult = this.QueryGridBaseInfo_GetPrice(hoPriceParams, false);
                this.QueryGridBaseInfo_FillRowPrice(hoPriceResult, outputDetail);

                // Each input entry yields exactly one color entry. Leading zeros are trimmed from
                // the id, so "0012" becomes "12".
                IHashObject outputSizeDetail = new HashObject();
                outputDetailColorList.Add(outputSizeDetail);
                outputSizeDetail["colorid"] = inputDetail.GetValue<string>("pctypeid").TrimStart('0');
                outputSizeDetail["qty"] = 0;

                // Position i of _sizeInfoList pairs with the input field qtyExpand_i; for example,
                // the third size takes its quantity from qtyExpand_2.
                IList outputSizeDetailList = inputDetail.GetValue<IList>("_sizeInfoList");
                IHashObjectList outputDetailSizeQtyList = new HashObjectList();

                for (int i = 0; i < outputSizeDetailList.Count; i++)
                {
                    //没有相关记录则跳过
                    IHashObject sizeInfo = outputSizeDetailList[i] as IHashObject;
                    // A position is skipped when its size info is not a hash object or its
                    // quantity field is empty.
                    if (sizeInfo == null)
                    { continue; }
                    string fieldName = "qtyExpand_" + i.ToString();
                    if (string.IsNullOrEmpty(inputDetail.GetValue<string>(fieldName))) { continue; }


                    IHashObject outputSizeQty = new HashObject();
                    outputSizeQty["colorid"] = inputDetail.GetValue<string>("pctypeid").TrimStart('0');
                    outputSizeQty["sizeid"] = sizeInfo.GetValue<string>("sizeid").TrimStart('0');
                    outputSizeQty["qty"] = inputDetail[fieldName];
                    outputSizeQty["toqty"] = 0;
                    outputSizeQty["costtotal"] = 0;
                    // total is qty times price, and the three discounted amounts are qty times
                    // price times discount divided by 100. For example, qty 4, price 50 and
                    // discount 80 give total 200 and 160 for each discounted amount; taxtotal is
                    // set to 0.
                    outputSizeQty["total"] = outputSizeQty.GetValue<decimal>("qty") * outputDetail.GetValue<decimal>("price");
                    outputSizeQty["taxtotal"] = 0;
                    outputSizeQty["tax_total"] = outputSizeQty.GetValue<decimal>("qty") * outputDetail.GetValue<decimal>("price") * outputDetail.GetValue<decimal>("discount") / 100;
                    outputSizeQty["bargaintotal"] = outputSizeQty.GetValue<decimal>("qty") * outputDetail.GetValue<decimal>("price") * outputDetail.GetValue<decimal>("discount") / 100;
                    outputSizeQty["convert"] = 0;
                    outputSizeQty["discounttotal"] = outputSizeQty.GetValue<decimal>("qty") * outputDetail.GetValue<decimal>("price") * outputDetail.GetValue<decimal>("discount") / 100;
                    outputSizeQty["retailtotal"] = outputSizeQty.GetValue<decimal>("qty") * outputDetail.GetValue<decimal>("retailprice");

                    outputDetailSizeQtyList.Add(outputSizeQty);

                    // The color quantity is the sum of all kept size quantities.
                    outputSizeDetail["qty"] = outputSizeDetail.GetValue<decimal>("qty") + outputSizeQty.GetValue<decimal>("qty");
                }

                // The color amounts are recomputed from the summed quantity using the same
                // formulas, instead of adding up the size amounts.
                outputSizeDetail["total"] = outputSizeDetail.GetValue<decimal>("qty") * outputDetail.GetValue<decimal>("price");
                outputSizeDetail["discounttotal"] = outputSizeDetail.GetValue<decimal>("qty") * outputDetail.GetValue<decimal>("price") * outputDetail.GetValue<decimal>("discount") / 100;
                outputSizeDetail["taxtotal"] = 0;
                outputSizeDetail["bargaintotal"] = outputSizeDetail.GetValue<decimal>("qty") * outputDetail.GetValue<decimal>("price") * outputDetail.GetValue<decimal>("discount") / 100;
                outputSizeDetail["convert"] = 0;
                outputSizeDetail["tax_total"] = outputSizeDetail.GetValue<decimal>("qty") * outputDetail.GetValue<decimal>("price") * outputDetail.GetValue<decimal>("discount") / 100;
                outputSizeDetail["retailtotal"] = outputSizeDetail.GetValue<decimal>("qty") * outputDetail.GetValue<decimal>("retailprice");
                outputSizeDetail["costtotal"] = 0;
                outputSizeDetail["joincosttotal"] = 0;
                outputSizeDetail["salemoney"] = 0;

                //第二单位换算处理
                this.LoadBillDetail_Ex_UnitSingleToDouble(outputSizeDetail, unitrate, true, isUseDBUColumn, isSingleUnit);

                // With exactly one color entry per detail, each detail total is that color's
                // converted amount added to zero.
                outputDetail["sizegroupid"] = hoPTypeInfo["sizegroupid"].ToString();
                outputDetail["qty"] = outputDetail.GetValue<decimal>("qty") + outputSizeDetail.GetValue<decimal>("qty", 0);
                outputDetail["total"] = outputDetail.GetValue<decimal>("total") + outputSizeDetail.GetValue<decimal>("total", 0);
                outputDetail["discounttotal"] = outputDetail.GetValue<decimal>("discounttotal") + outputSizeDetail.GetValue<decimal>("discounttotal", 0);
                outputDetail["taxtotal"] = outputDetail.GetValue<decimal>("taxtotal") + outputSizeDetail.GetValue<decimal>("taxtotal", 0);
                outputDetail["bargaintotal"] = outputDetail.GetValue<decimal>("bargaintotal") + outputSizeDetail.GetValue<decimal>("bargaintotal", 0);
                outputDetail["convert"] = outputDetail.GetValue<decimal>("convert") + outputSizeDetail.GetValue<decimal>("convert", 0);
                outputDetail["tax_total"] = outputDetail.GetValue<decimal>("tax_total") + outputSizeDetail.GetValue<decimal>("tax_total", 0);
                outputDetail["retailtotal"] = outputDetail.GetValue<decimal>("retailtotal") + outputSizeDetail.GetValue<decimal>("retailtotal", 0);
                outputDetail["costtotal"] = outputDetail.GetValue<decimal>("costtotal") + outputSizeDetail.GetValue<decimal>("costtotal", 0);
                outputDetail["joincosttotal"] = outputDetail.GetValue<decimal>("joincosttotal") + outputSizeDetail.GetValue<decimal>("joincosttotal", 0);
                outputDetail["salemoney"] = outputDetail.GetValue<decimal>("salemoney") + outputSizeDetail.GetValue<decimal>("salemoney", 0);
                // Stores 1 or 0 from the single-unit test above, not the product's raw flag.
                outputDetail["singleunit"] = isSingleUnit ? 1 : 0;

                // The size list is attached last, completing the Detail, color, size nesting that
                // matches a loaded bill.
                outputSizeDetail[VchServiceUtils_CSDataField.DF_SizeQty] = outputDetailSizeQtyList;
            }

            return outputDetailList;
        }
        #endregion
    }
}
