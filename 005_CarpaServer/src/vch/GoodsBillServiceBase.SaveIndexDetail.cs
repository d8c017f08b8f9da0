/*
 * Persists a goods bill in two layers. SaveBillIndex writes the header row through an insert or
 * update procedure, picked from the bill's savetag and vchcode, and writes the returned code back
 * into Bill["vchcode"]. SaveBillDetail deletes the bill's earlier BakDly and BakDlyDetail rows and
 * then calls SaveBillDetail_Ex. SaveBillDetail_Ex writes one BakDly row for each colour of each
 * goods line, one BakDlyDetail row for each size with a non-zero quantity, and finally rolls the
 * size quantities up into their BakDly rows. All database work goes through the shared _dbHelper,
 * which collects parameters one at a time ahead of each procedure call.
 */
using System;
using System.Collections;
using System.Data;
using Carpa;
using Galbenia.Common;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
    /// <summary>
    /// 单据服务类
    /// </summary>
    public partial class GoodsBillServiceBase : IGoodsBillService
    {
        /// <summary>
        /// 保存单据索引信息
        /// </summary>
        /// <param name="Bill"></param>
        public virtual void SaveBillIndex(IHashObject Bill)
        {
            // The flag is reset on every call, so it is true only when this bill's savetag is "0".
            _IsVirtualGoods = false;
            if (Bill.GetValue<string>("savetag") == "0") _IsVirtualGoods = true;

            // This is the code as it arrives; 0 marks a bill with no index row yet, and the later
            // branch uses it to choose between insert and update.
            int vchcode = Bill.GetValue<int>("vchcode", 0);

            // Only an auditstate of exactly -1 clears the pending audit rows through
            // ClearAuditing; any other value leaves them in place.
            if (Bill.GetValue<int>("auditstate") == -1)  //恢复到未审核的状态就需要清空审核的相关信息
            {
                ClearAuditing(vchcode);
            }

            string ExecuteSTR = "";

            // The incoming code is copied before the procedure result overwrites Bill["vchcode"].
            // This lets the procedure receive both the old code and the current one.
            Bill["oldvchcode"] = Bill.GetValue<int>("vchcode", 0);

            //自动备注
            if ((Bill.GetValue<string>("summary") == "") && (AppUtils.CheckSysCon(33, 0) == 1))
                Bill["summary"] = VchServiceUtils.GetComment(Bill);


            // savetag "1" and "4" always use the insert procedure, even when vchcode is non-zero.
            // They also force the draft value passed later (3 or 7). Every other savetag inserts
            // when vchcode is 0 and updates otherwise.
            if (Bill.GetValue<string>("savetag") == "1")   //临时保存的单据
            {
                ExecuteSTR = "FZInsertDlyNdxExpand";

                // inputno is the first parameter queued. It uses the bill's own inputno when
                // present and not null, otherwise the current user's ID.
                _dbHelper.AddParameter("inputno", Bill.ContainsKey("inputno") && (Bill["inputno"] != null) ? Bill.GetValue<string>("inputno") : AppUtils.UserInfo.UserID);
                Bill["draft"] = 3;
            }
            else if (Bill.GetValue<string>("savetag") == "4")
            {
                ExecuteSTR = "FZInsertDlyNdxExpand";

                _dbHelper.AddParameter("inputno", Bill.GetValue<string>("inputno", ""));
                Bill["draft"] = 7;
                // For savetag "4" the current user is recorded in inputno4, which is read back
                // further down as a parameter. inputno itself falls back to an empty string here,
                // not to the user.
                Bill["inputno4"] = AppUtils.UserInfo.UserID;
            }
            else
            {

                if (vchcode == 0)
                {
                    ExecuteSTR = "FZInsertDlyNdxExpand";
                    _dbHelper.AddParameter("inputno", Bill.ContainsKey("inputno") && (Bill["inputno"] != null) ? Bill.GetValue<string>("inputno") : AppUtils.UserInfo.UserID);
                }
                else
                {
                    ExecuteSTR = "FZUpdateDlyNdxExpand";
                    // On update, inputno is always the current user, whatever the bill carries.
                    _dbHelper.AddParameter("inputno", AppUtils.UserInfo.UserID);
                }
            }

            try
            {
                // Each remaining parameter follows the same pattern: use the bill value when the
                // key exists and is not null, otherwise a fixed default (0, "" or "1").
                _dbHelper.AddParameter("vchcode", Bill.ContainsKey("vchcode") && (Bill["vchcode"] != null) ? Bill.GetValue<int>("vchcode") : 0);
                // A missing date, or one that fails CheckIsDate, is replaced by today's date; in
                // both cases the value is passed as a string from AppUtils.DateToStr.
                _dbHelper.AddParameter("date", Bill.ContainsKey("date") && VchServiceUtils_BillCheck.CheckIsDate(Bill["date"]) ? AppUtils.DateToStr(Bill.GetValue<DateTime>("date")) : AppUtils.DateToStr(System.DateTime.Today));
                _dbHelper.AddParameter("number", Bill.ContainsKey("number") && (Bill["number"] != null) ? Bill.GetValue<string>("number") : "");
                _dbHelper.AddParameter("vchtype", Bill.ContainsKey("vchtype") && (Bill["vchtype"] != null) ? Bill.GetValue<int>("vchtype") : 0);
                _dbHelper.AddParameter("summary", Bill.ContainsKey("summary") && (Bill["summary"] != null) ? Bill.GetValue<string>("summary") : "");
                _dbHelper.AddParameter("comment", Bill.ContainsKey("comment") && (Bill["comment"] != null) ? Bill.GetValue<string>("comment") : "");
                _dbHelper.AddParameter("ems", Bill.ContainsKey("ems") && (Bill["ems"] != null) ? Bill.GetValue<string>("ems") : "");
                _dbHelper.AddParameter("emsaddtel", Bill.ContainsKey("emsaddtel") && (Bill["emsaddtel"] != null) ? Bill.GetValue<string>("emsaddtel") : "");
                _dbHelper.AddParameter("btypeid", Bill.ContainsKey("btypeid") && (Bill["btypeid"] != null) ? Bill.GetValue<string>("btypeid") : "");
                _dbHelper.AddParameter("etypeid", Bill.ContainsKey("etypeid") && (Bill["etypeid"] != null) ? Bill.GetValue<string>("etypeid") : "");
                _dbHelper.AddParameter("ktypeid", Bill.ContainsKey("ktypeid") && (Bill["ktypeid"] != null) ? Bill.GetValue<string>("ktypeid") : "");
                _dbHelper.AddParameter("ktypeid2", Bill.ContainsKey("ktypeid2") && (Bill["ktypeid2"] != null) ? Bill.GetValue<string>("ktypeid2") : "");
                _dbHelper.AddParameter("ifcheck", Bill.ContainsKey("ifcheck") && (Bill["ifcheck"] != null) ? Bill.GetValue<int>("ifcheck") : 0);
                _dbHelper.AddParameter("checke", Bill.ContainsKey("checke") && (Bill["checke"] != null) ? Bill.GetValue<string>("checke") : "");
                _dbHelper.AddParameter("skipflag", Bill.ContainsKey("skipflag") && (Bill["skipflag"] != null) ? Bill.GetValue<int>("skipflag") : 0);
                // draft is read as a string even though the branches above store 3 or 7 as
                // integers. With no draft key at all, "1" is sent.
                _dbHelper.AddParameter("draft", Bill.ContainsKey("draft") && (Bill["draft"] != null) ? Bill.GetValue<string>("draft") : "1");
                _dbHelper.AddParameter("vipcardid", Bill.ContainsKey("vipcardid") && (Bill["vipcardid"] != null) ? Bill.GetValue<int>("vipcardid") : 0);
                _dbHelper.AddParameter("vipdiscount", Bill.ContainsKey("vipdiscount") && (Bill["vipdiscount"] != null) ? Bill.GetValue<int>("vipdiscount") : 0);
                _dbHelper.AddParameter("bartertype", Bill.ContainsKey("bartertype") && (Bill["bartertype"] != null) ? Bill.GetValue<int>("bartertype") : 0);
                _dbHelper.AddParameter("dtypeid", Bill.ContainsKey("dtypeid") && (Bill["dtypeid"] != null) ? Bill.GetValue<string>("dtypeid") : "");
                _dbHelper.AddParameter("limittime", Bill.ContainsKey("limittime") && (Bill["limittime"] != null) ? Bill.GetValue<string>("limittime") : "");
                _dbHelper.AddParameter("inputno1", Bill.ContainsKey("inputno1") && (Bill["inputno1"] != null) ? Bill.GetValue<string>("inputno1") : "");
                _dbHelper.AddParameter("inputno2", Bill.ContainsKey("inputno2") && (Bill["inputno2"] != null) ? Bill.GetValue<string>("inputno2") : "");
                _dbHelper.AddParameter("inputno3", Bill.ContainsKey("inputno3") && (Bill["inputno3"] != null) ? Bill.GetValue<string>("inputno3") : "");
                _dbHelper.AddParameter("inputno4", Bill.ContainsKey("inputno4") && (Bill["inputno4"] != null) ? Bill.GetValue<string>("inputno4") : "");
                _dbHelper.AddParameter("inputno5", Bill.ContainsKey("inputno5") && (Bill["inputno5"] != null) ? Bill.GetValue<string>("inputno5") : "");
                _dbHelper.AddParameter("zddiscount", Bill.ContainsKey("zddiscount") && (Bill["zddiscount"] != null) ? Bill.GetValue<decimal>("zddiscount") : 0);
                _dbHelper.AddParameter("zddiscountprice", Bill.ContainsKey("zddiscountprice") && (Bill["zddiscountprice"] != null) ? Bill.GetValue<decimal>("zddiscountprice") : 0);
                _dbHelper.AddParameter("preferential", Bill.ContainsKey("preferential") && (Bill["preferential"] != null) ? Bill.GetValue<decimal>("preferential") : 0);
                _dbHelper.AddParameter("atypeid", Bill.ContainsKey("atypeid") && (Bill["atypeid"] != null) ? Bill.GetValue<string>("atypeid") : "");
                _dbHelper.AddParameter("atypetotal", Bill.ContainsKey("atypetotal") && (Bill["atypetotal"] != null) ? Bill.GetValue<decimal>("atypetotal") : 0);
                _dbHelper.AddParameter("expandid", Bill.ContainsKey("expandid") && (Bill["expandid"] != null) ? Bill.GetValue<string>("expandid") : "");
                _dbHelper.AddParameter("ifout", 0);//单据实体暂未使用该字段
                // The bctypeid, bctypeid2 and bctypeid3 keys of the bill feed the branchid,
                // branchid2 and branchid3 parameters.
                _dbHelper.AddParameter("branchid", Bill.ContainsKey("bctypeid") && (Bill["bctypeid"] != null) ? Bill.GetValue<string>("bctypeid") : "");
                _dbHelper.AddParameter("branchid2", Bill.ContainsKey("bctypeid2") && (Bill["bctypeid2"] != null) ? Bill.GetValue<string>("bctypeid2") : "");
                _dbHelper.AddParameter("branchid3", Bill.ContainsKey("bctypeid3") && (Bill["bctypeid3"] != null) ? Bill.GetValue<string>("bctypeid3") : "");
                _dbHelper.AddParameter("siteid", Bill.ContainsKey("siteid") && (Bill["siteid"] != null) ? Bill.GetValue<int>("siteid") : 0);
                _dbHelper.AddParameter("retailbackflag", 0);//单据实体暂未使用该字段
                _dbHelper.AddParameter("orderlist", Bill.ContainsKey("orderlist") && (Bill["orderlist"] != null)? Bill.GetValue<string>("orderlist"): "");

                // Quantity and amount are rounded to the configured precisions Pub_Qty and
                // Pub_Total before they are sent.
                _dbHelper.AddParameter("qty", Bill.ContainsKey("qty") && (Bill["qty"] != null)? NumberUtils.Round(Bill.GetValue<decimal>("qty"), AppUtils.ConfigNum.Pub_Qty) : 0);
                _dbHelper.AddParameter("total", Bill.ContainsKey("total") && (Bill["total"] != null) ? NumberUtils.Round(Bill.GetValue<decimal>("total"), AppUtils.ConfigNum.Pub_Total) : 0);

                _dbHelper.AddParameter("phid", Bill.ContainsKey("phid") && (Bill["phid"] != null) ? Bill.GetValue<decimal>("phid") : 0);
                // This reads the value stored under "oldvchcode" a few lines up. The default is
                // the string "0" rather than an int.
                _dbHelper.AddParameter("oldvchcode", Bill.ContainsKey("oldvchcode") && (Bill["oldvchcode"] != null) ? Bill.GetValue<string>("oldvchcode") : "0");

                // The procedure's return value is either the bill's code or a negative status. It
                // is written into the bill before the checks below, so on failure Bill["vchcode"]
                // holds -1, -2 or -3.
                int vchncode = _dbHelper.ExecuteReturnValueProcedure(ExecuteSTR);
                Bill["vchcode"] = vchncode;

                // Only -1, -2 and -3 are turned into errors here; any other value, including 0, is
                // accepted as the code.
                if (vchncode == -1)
                {
                    throw VchCheckException.CreateError("创建单据索引失败，请确认后重试！");
                }
                else if (vchncode == -2)
                {
                    throw VchCheckException.CreateError("试用版已到期，请换正版");
                }
                else if (vchncode == -3)
                {
                    throw VchCheckException.CreateError("版本错误");
                }

				#region 保存应收应付余额
                //预收预付款不为零
                if ((VchServiceUtils_VchSet.CheckVch_YSYFTotal(_VchType) != 0) &&
                    (Bill.GetValue<string>("savetag") == "1"))  //临时保存的单据
                {
                    // This runs only for a savetag "1" save, and only when the bill type's setting
                    // from CheckVch_YSYFTotal is non-zero. It loads the current balance of the
                    // bill's party.
                    IHashObject BTypeYSYFObj = VchServiceUtils_BaseInfo.GetBtypeYSYF(_dbHelper, Bill);

                    //当前应收应付余额
                    decimal CurYSYFTotal = BTypeYSYFObj.GetValue<decimal>("ysyftotal");

                    //预收预付余额
                    decimal YSYFTotal = Bill.GetValue<decimal>("ysyftotal", 0);

                    // Example: ljysyftotal 500, current balance 300 and bill ysyftotal 200 give
                    // 500 - (300 - 200) = 400. YSYFTotal itself is stored as the current balance,
                    // not the bill's own value.
                    decimal LJYSYFTotal = Bill.GetValue<decimal>("ljysyftotal", 0) - (CurYSYFTotal - YSYFTotal);

                    string SQL = "";
                    SQL = "Update dlyndx Set YSYFTotal={1}, LJYSYFTotal={2} Where vchcode={0} ";
                    // Uses the code just returned by the procedure, so the balance update targets
                    // the row that was inserted or updated above.
                    SQL = string.Format(SQL, Bill.GetValue<int>("vchcode"), CurYSYFTotal, LJYSYFTotal);

                    _dbHelper.ExecuteNonQuerySQL(SQL);
                }
				#endregion
            }
            catch (Exception ex)
            {
                // Every exception in the try block goes through CheckSystemExceptionError with its
                // own message, including the VchCheckException errors thrown for negative return
                // codes.
                VchServiceUtils.CheckSystemExceptionError(true, ex, ex.Message);
            }
        }


        /// <summary>
        /// 保存单据明细
        /// </summary>
        /// <param name="Bill"></param>
        public virtual void SaveBillDetail(IHashObject Bill)
        {
            string ExecuteSTR = "";

            //删除以前的商品信息        

            string vchcode = Bill["vchcode"].ToString();

            try
            {
                // A vchcode that is not an integer fails here, inside the try, and is reported
                // with the clear-details message.
                int vchcodeValue = int.Parse(vchcode);

                // Size rows are deleted before their colour rows. The EXISTS test finds them
                // through BakDly's dlyorder, and that lookup would match nothing once the BakDly
                // rows were gone.
                ExecuteSTR = "Delete BakDlyDetail  Where exists (Select top 1 1 From BakDly(nolock) Where Vchcode=" + vchcodeValue.ToString() + " and dlyorder =BakDlyDetail.dlyorder) ";
                _dbHelper.ExecuteNonQuerySQL(ExecuteSTR);

                ExecuteSTR = "Delete BakDly Where Vchcode=" + vchcodeValue.ToString();
                _dbHelper.ExecuteNonQuerySQL(ExecuteSTR);

            }
            catch (Exception ex)
            {

                VchServiceUtils.CheckSystemExceptionError(true, ex, "清除原单据明细信息错误！");
            }

            // A null objSetValue means every value in SaveBillDetail_Ex is read from the bill
            // itself or taken from its defaults.
            SaveBillDetail_Ex(Bill, null);
        }

        /// <summary>
        /// 保存单据明细信息扩展：每行商品的每种颜色一条 BakDly，其尺码数量记入 BakDlyDetail（保存过程无删除，以便打印时查到资料）
        /// </summary>
        /// <param name="Bill"></param>
        /// <param name="objSetValue">置值Object,可为Null</param>
        public virtual void SaveBillDetail_Ex(IHashObject Bill, IHashObject objSetValue)
        {
            string Sql = "";
            int dlyorder = 0;

            // The code is kept as a string and formatted straight into the insert parameter and
            // into the closing roll-up statement.
            string strVchCode = Bill["vchcode"].ToString();
            string ktypeid = SaveBillDetail_GetValue<string>("ktypeid", objSetValue, Bill, "");
            string bctypeid = "";
            // Looks up the branch of the bill's stock location; single quotes are doubled before
            // formatting. If no stock row is found, bctypeid stays empty and every BakDly row gets
            // an empty branchid.
            IHashObject hoKInfo = this._dbHelper.SelectFirstRow(string.Format("select branchid from stock where typeid='{0}'", (ktypeid ?? "").Replace("'", "''")));
            if (hoKInfo != null)
                bctypeid = hoKInfo.GetValue<string>("branchid", "");

            // Only objSetValue is checked for the grid field name (the second source is null), so
            // for bills saved through SaveBillDetail the lines always come from "details".
            string strDataField = SaveBillDetail_GetValue<string>("griddatafield", objSetValue, null, "details");
            // Default operation ID for lines without "opid". It is looked up by bill type and by
            // bctypeid, falling back to bctypeid2 when bctypeid is absent.
            int defOpId = VchServiceUtils_Config.GetOperationDefaultValue(this._dbHelper, int.Parse(this._VchType), Bill.GetValue<string>("bctypeid", Bill.GetValue<string>("bctypeid2")));
            bool isDoublue = Bill.GetValue<bool>("UseDoubleUnit", false);

            // A single lookup helper serves all lines; its product record supplies unitrate1 for
            // the double-unit case.
            BaseInfoUtils bu = new BaseInfoUtils("ptype");
            foreach (HashObject oDetail in (IList)Bill[strDataField])
            {
                // Lines with a null or empty typeid produce no rows at all, neither colour rows
                // nor size rows.
                if (string.IsNullOrEmpty((string)oDetail["typeid"])) { continue; }//未选择商品，则不保存            

                IHashObject oPType = bu.GetBaseInfoObject(oDetail.GetValue<string>("typeid"));

                // One BakDly row is inserted per colour of each line; its id becomes the
                // parent of that colour's size rows.
                foreach (HashObject Qty in (IList)oDetail[VchServiceUtils_CSDataField.DF_ColorQty])
                {
                    // The colour ID is kept outside the try because the size rows below also need
                    // it.
                    int colorid = Qty.GetValue<int>("colorid");
                    try
                    {
                        // The whole parameter set is queued again for each colour, since each
                        // FZInsertBakDly call inserts one row.
                        this._dbHelper.AddParameter("vchcode", strVchCode);
                        this._dbHelper.AddParameter("atypeid", VchServiceUtils_BillAtypeId.DF_Goods);
                        this._dbHelper.AddParameter("btypeid", (Bill.ContainsKey("btypeid") && Bill["btypeid"] != null) ? Bill.GetValue<string>("btypeid") : "");
                        this._dbHelper.AddParameter("etypeid", (Bill.ContainsKey("etypeid") && Bill["etypeid"] != null) ? Bill.GetValue<string>("etypeid") : "");
                        this._dbHelper.AddParameter("ktypeid", ktypeid);
                        // Only the first stock location is written for detail rows; ktypeid2 is
                        // always empty here.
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
                        // An empty or null packid gives an empty packcode.
                        this._dbHelper.AddParameter("packcode", !string.IsNullOrEmpty(Qty.GetValue<string>("packid")) ? Qty.GetValue<string>("packid", "") : "");
                        this._dbHelper.AddParameter("packqty", (Qty.ContainsKey("packqty") && (object)Qty["packqty"] != null) ? Qty.GetValue<decimal>("packqty") : 0);

                        this._dbHelper.AddParameter("price", (oDetail.ContainsKey("price") && (object)oDetail["price"] != null) ? Galbenia.Common.NumberUtils.Round(oDetail.GetValue<decimal>("price"), AppUtils.ConfigNum.Pub_Price) : 0);
                        this._dbHelper.AddParameter("discount", (oDetail.ContainsKey("discount") && (object)oDetail["discount"] != null) ? Galbenia.Common.NumberUtils.Round(oDetail.GetValue<decimal>("discount"), AppUtils.ConfigNum.Pub_Discount) : 0);
                        this._dbHelper.AddParameter("discountprice", (oDetail.ContainsKey("discountprice") && (object)oDetail["discountprice"] != null) ? Galbenia.Common.NumberUtils.Round(oDetail.GetValue<decimal>("discountprice"), AppUtils.ConfigNum.Pub_Price) : 0);
                        this._dbHelper.AddParameter("tax", (oDetail.ContainsKey("tax") && (object)oDetail["tax"] != null) ? Galbenia.Common.NumberUtils.Round(oDetail.GetValue<decimal>("tax"), AppUtils.ConfigNum.Pub_Tax) : 0);
                        this._dbHelper.AddParameter("taxprice", (oDetail.ContainsKey("taxprice") && (object)oDetail["taxprice"] != null) ? Galbenia.Common.NumberUtils.Round(oDetail.GetValue<decimal>("taxprice"), AppUtils.ConfigNum.Pub_Price) : 0);
                        this._dbHelper.AddParameter("costprice", (oDetail.ContainsKey("costprice") && (object)oDetail["costprice"] != null) ? Galbenia.Common.NumberUtils.Round(oDetail.GetValue<decimal>("costprice"), AppUtils.ConfigNum.Pub_Price) : 0);

                        this._dbHelper.AddParameter("colorid", colorid);
                        this._dbHelper.AddParameter("qty", (Qty.ContainsKey("qty") && (object)Qty["qty"] != null) ? Galbenia.Common.NumberUtils.Round(Qty.GetValue<decimal>("qty"), AppUtils.ConfigNum.Pub_Qty) : 0);
                        this._dbHelper.AddParameter("total", (Qty.ContainsKey("total") && (object)Qty["total"] != null) ? Galbenia.Common.NumberUtils.Round(Qty.GetValue<decimal>("total"), AppUtils.ConfigNum.Pub_Total) : 0);
                        this._dbHelper.AddParameter("discounttotal", (Qty.ContainsKey("discounttotal") && (object)Qty["discounttotal"] != null) ? Galbenia.Common.NumberUtils.Round(Qty.GetValue<decimal>("discounttotal"), AppUtils.ConfigNum.Pub_Total) : 0);
                        this._dbHelper.AddParameter("tax_total", (Qty.ContainsKey("tax_total") && (object)Qty["tax_total"] != null) ? Galbenia.Common.NumberUtils.Round(Qty.GetValue<decimal>("tax_total"), AppUtils.ConfigNum.Pub_Total) : 0);
                        this._dbHelper.AddParameter("taxtotal", (Qty.ContainsKey("taxtotal") && (object)Qty["taxtotal"] != null) ? Galbenia.Common.NumberUtils.Round(Qty.GetValue<decimal>("taxtotal"), AppUtils.ConfigNum.Pub_Total) : 0);
                        this._dbHelper.AddParameter("convert", (Qty.ContainsKey("convert") && (object)Qty["convert"] != null) ? Galbenia.Common.NumberUtils.Round(Qty.GetValue<decimal>("convert"), AppUtils.ConfigNum.Pub_Total) : 0);
                        this._dbHelper.AddParameter("bargaintotal", (Qty.ContainsKey("bargaintotal") && (object)Qty["bargaintotal"] != null) ? Galbenia.Common.NumberUtils.Round(Qty.GetValue<decimal>("bargaintotal"), AppUtils.ConfigNum.Pub_Total) : 0);
                        this._dbHelper.AddParameter("costtotal", (Qty.ContainsKey("costtotal") && (object)Qty["costtotal"] != null) ? Galbenia.Common.NumberUtils.Round(Qty.GetValue<decimal>("costtotal"), AppUtils.ConfigNum.Pub_Total) : 0);

                        // The line's own opid wins; otherwise the default looked up before the
                        // loop is used.
                        this._dbHelper.AddParameter("opid", oDetail.GetValue<int>("opid", defOpId));

                        // Only when the bill uses double units and the line is marked singleunit
                        // is the rate the product's unitrate1 (default 1) and the flag 1; in all
                        // other cases the rate is 1 and the flag 0.
                        this._dbHelper.AddParameter("unitrate", (isDoublue && oDetail.GetValue<bool>("singleunit")) ?
                            oPType.GetValue<decimal>("unitrate1", 1) : 1);
                        this._dbHelper.AddParameter("singleunit", (isDoublue && oDetail.GetValue<bool>("singleunit")) ? 1 : 0);

                        // The returned dlyorder is the new row's key. It is reused by the retail
                        // price update, by the size rows and by the custvalue update below.
                        dlyorder = this._dbHelper.ExecuteReturnValueProcedure("FZInsertBakDly");

                        // retailprice, branchid and dtypeid are set by a separate update after the
                        // procedure insert. retailprice is rounded to Pub_Price, and text values
                        // have their quotes doubled.
                        Sql = "Update bakdly set retailprice={1},branchid='{2}',dtypeid='{3}' Where dlyorder={0} ";
                        Sql = string.Format(Sql, dlyorder
                            , Galbenia.Common.NumberUtils.Round(oDetail.GetValue<decimal>("retailprice"), AppUtils.ConfigNum.Pub_Price)
                            , (bctypeid ?? "").Replace("'", "''")
                            , ((Bill.ContainsKey("dtypeid") && Bill["dtypeid"] != null) ? (Bill.GetValue<string>("dtypeid") ?? "") : "").Replace("'", "''"));
                        this._dbHelper.ExecuteScalerSQL(Sql);
                    }
                    catch (Exception e)
                    {
                        // The error message names the product by the line's fullname.
                        VchServiceUtils.CheckSystemExceptionError(true, e, "商品『{0}』，明细信息保存错误！", ((object)oDetail["fullname"]).ToString());
                    }

                    // The size loop sits outside the colour try block, so its rows use whatever
                    // dlyorder the last insert call returned.
                    foreach (HashObject wh in (IList)Qty[VchServiceUtils_CSDataField.DF_SizeQty])
                    {
                        // A size with no sizeid reads as -1 and is skipped, like any negative ID.
                        if (wh.GetValue<int>("sizeid", -1) < 0) { continue; }
                        // The zero test uses the rounded quantity. With Pub_Qty at 2, a quantity
                        // of 0.004 rounds to 0 and the row is skipped.
                        if (Galbenia.Common.NumberUtils.Round(wh.GetValue<decimal>("qty"), AppUtils.ConfigNum.Pub_Qty) == 0) { continue; }

                        try
                        {
                            // Every amount is rounded to Pub_Total and qty to Pub_Qty before being
                            // formatted into the insert.
                            Sql = "Insert Into bakdlyDetail (DlyOrder,ColorID,SizeID,Qty,CostTotal,Total,TaxTotal,Tax_Total,BargainTotal,[Convert],DiscountTotal) Values({0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10}) ";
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
                    // Only custvalue1 to custvalue6 keys that exist on the line are written; a
                    // null value becomes an empty string and quotes are doubled. Example:
                    // custvalue1 "A" and custvalue3 "B" build ",custvalue1='A' ,custvalue3='B' ".
                    for (int i = 1; i <= 6; i++) if (oDetail.ContainsKey("custvalue" + i.ToString())) Sql += ",custvalue" + i.ToString() + "='" + (oDetail.GetValue<string>("custvalue" + i.ToString()) ?? "").Replace("'", "''") + "' ";
                    if (Sql.Length > 0)
                    {
                        // Removes the leading comma. The trailing space left by each part
                        // separates the SET list from the WHERE clause that follows.
                        Sql = Sql.Substring(1);
                        Sql = "Update BakDly Set " + Sql; Sql += "Where DlyOrder = " + dlyorder.ToString();
                        this._dbHelper.ExecuteNonQuerySQL(Sql);
                    }
                }
            }

            //更新汇总表数量
            Sql = string.Format("update bakdly set qty = b.qty from bakdly a,(select dlyorder, sum(qty) as qty from bakdlydetail where  vchcode= {0} group by dlyorder) b where a.dlyorder = b.dlyorder and a.vchcode= {0}", strVchCode);
            this._dbHelper.ExecuteNonQuerySQL(Sql);
        }

        /// <summary>
        /// 取值：先取置值Object，其次取单据，都没有（或为空）时取默认值
        /// </summary>
        protected T SaveBillDetail_GetValue<T>(string key, IHashObject objFirst, IHashObject objSecond, T Default)
        {
            // A key present with a null value falls through to the next source. A present empty
            // string is returned as it is, not replaced by the default.
            if (objFirst != null && objFirst.ContainsKey(key) && objFirst[key] != null) return objFirst.GetValue<T>(key);
            else if (objSecond != null && objSecond.ContainsKey(key) && objSecond[key] != null) return objSecond.GetValue<T>(key);
            else return Default;
        }

        /// <summary>
        /// 结算科目行所记的分支机构：单据的机构
        /// </summary>
        public virtual string SaveBillDetail_Atype_GetBranchID(IHashObject Bill, IHashObject objSetValue)
        {
            // objSetValue takes precedence over the bill; the result is an empty string when
            // neither has a non-null bctypeid.
            return SaveBillDetail_GetValue<string>("bctypeid", objSetValue, Bill, "");
        }

        /// <summary>
        /// 更新引用数量（草稿明细 BakDly 对可用库存的占用）
        /// </summary>
        /// <param name="type">0表示更新引用表，1表示反向更新</param>
        /// <param name="savemode">保存模式0保存 1保存草稿 2红冲时 3保存时减去原有的引用数量</param>
        public virtual int SaveVirtualGoods(int vchcode, int type, int savemode)
        {
            // The table name "bakdly" and two empty strings are fixed; vchcode, type and savemode
            // are passed through, and the procedure's return value is returned unchanged.
            return this._dbHelper.ExecuteReturnValueProcedure("FZModifyVirtualGoods", "bakdly", "", vchcode, type, "", savemode);
        }

        /// <summary>
        /// 清除审核过程记录项
        /// </summary>
        public int ClearAuditing(int vchcode)
        {
            // Deletes only rows with ifaudit -1 and billindextype 1 for this code, and returns the
            // value of ExecuteNonQuerySQL. SaveBillIndex calls this when a bill goes back to
            // auditstate -1.
            return _dbHelper.ExecuteNonQuerySQL("delete from auditingBill where ifaudit=-1 and billindextype=1 and vchcode ='" + vchcode.ToString() + "'");
        }



    }

}
