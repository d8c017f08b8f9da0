/*
 * Runs the broken-size (断码) stock alarm page and turns its rows into purchase documents.
 * StockDMWarnDataSourceHelper calls FZGoodsBreakAlarmDetail and keeps only rows whose qty is below
 * a threshold. The same helper feeds both the paged grid and the two web methods.
 * CreateOrderForDraft and CreateOrderForDMWarn split the rows into batches by product/color key.
 * For each batch they get a number, insert a header, insert one line per product/color with one
 * detail row per size from FzGetDmWarn, recompute quantities and adjust virtual stock through
 * FZModifyVirtualGoods. Negative codes pass up through each layer and are remapped, and each
 * caller reports the first nonzero batch result.
 */
using System.Security.Cryptography;
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;


namespace CarpaServer.Stock
{
    public class StockDMWarnService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // A mode of "D" selects the alarm title; any other mode selects the query title.
            Context["title"] = ((PageParams)["mode"].ToString() == "D" ? "商品断码报警" : "商品断码查询");

            Context["StockDMWarnDataSource"] = new StockDMWarnDataSource(PageParams);
            bool IfIsJm = AppUtils.UserInfo.IsJmOperator;
            string BranchID = AppUtils.UserInfo.BranchID.ToString();
            Context["BranchIsEnabled"] = !IfIsJm;
            // Param prefills the branch selector. For IsJmOperator users it is fixed to their own
            // branch id and full name, and the selector is disabled. For other users both values
            // are empty and the selector is enabled.
            IHashObject Param = new HashObject();
            Param["ctypeid"] = IfIsJm ? BranchID : "";
            Param["cfullname"] = IfIsJm ? AppUtils.GetBaseFullName("Branch", BranchID) : "";
            Context["info"] = Param;

            Context["enablePrint"] = UserLimit.SPDMBJ_DY;
            Context["enableSaveToDraft"] = UserLimit.SPDMBJ_SCCG;
            Context["enableSaveToOrder"] = UserLimit.SPDMBJ_SCDD;

            AppUtils.GetDigits(Context);
        }

        // 获取单据号 number
        public string GetVchNumber(IHashObject Param)
        {
            // Callers treat an empty string as failure to get a number, and StartCreateDraft and
            // StartCreateOrder return -1 for it.
            string VchNumber = "";
            VchNumber = CarpaServer.vch.VchServiceUtils_BaseInfo.GetVchNumber(Param, this);
            return VchNumber;
        }

        /// <summary>
        /// 生成采购入库单
        /// </summary>
        [WebMethod]
        public int CreateOrderForDraft(IHashObject hashParams, IHashObject Param, string szKtypeID, string szBranchID, decimal CustomQty, string szSizeIdList)
        {
            // RetValue keeps the first nonzero result of any batch, so 0 means every batch
            // reported success. Later batches still run after one fails.
            int RetValue = 0;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            DataTable _GridData = new DataTable();
            IList arrList = new HashObjectList();
            IList SubList = new HashObjectList();
            // 限制每张单据明细的最大行数
            int DlyCountPerTime = Convert.ToInt32(AppUtils.CheckUserConfig("sysdata", "billrow", "0"));
            // The rows are queried again on the server from hashParams with the same helper the
            // grid uses. They are not taken from the client.
            StockDMWarnDataSourceHelper helper = new StockDMWarnDataSourceHelper(dbHelper);
            _GridData = helper.DoQuery(hashParams);
            arrList = AppUtils.ConvertDataTableToList(_GridData);
            List<string> ListOrder = new List<string>();
            string DlySNO = "";
            int DlyCount = 0;
            int DataCount = 0;

            // DlyCount counts distinct ptypeid&pctypeid keys in the current batch. When a new key
            // would push it past DlyCountPerTime, the rows collected so far are written as one
            // document, and the new key starts the next batch with a count of 1. Example with a
            // limit of 2 and keys A,A,B,C: A gives 1, A is already seen, B gives 2, then C gives
            // 3, which is over 2. So [A,A,B] is written and C starts a new batch. ListOrder is
            // never cleared, so a key that reappears later joins whatever batch is current without
            // being counted.
            foreach (IHashObject info in arrList)
            {
                DataCount += 1;
                DlySNO = info["ptypeid"].ToString() + "&" + info["pctypeid"].ToString();

                if (!ListOrder.Contains(DlySNO))
                {
                    ListOrder.Add(DlySNO);
                    DlyCount++;
                    if (DlyCount > DlyCountPerTime)
                    {
                        int PartValue = StartCreateDraft(Param, SubList, szKtypeID, szBranchID, CustomQty, szSizeIdList);
                        if (RetValue == 0)
                            RetValue = PartValue;
                        SubList.Clear();
                        DlyCount = 1;
                    }
                }
                SubList.Add(info);

                // The last row always flushes the current batch. With no rows the loop never runs,
                // nothing is written and 0 is returned.
                if (DataCount == arrList.Count)
                {
                    int LastValue = StartCreateDraft(Param, SubList, szKtypeID, szBranchID, CustomQty, szSizeIdList);
                    if (RetValue == 0)
                        RetValue = LastValue;
                }
            }
         
            return RetValue;
        }

        /// <summary>
        /// Creates one draft purchase document for a batch and maps failures to caller codes. -1
        /// means no number. -2, -12 and -13 mean the header failed. -3, -4 and -5 correspond to
        /// InsertBakDly returning -1, -2 and -3. Any other InsertBakDly value, such as a positive
        /// line id, becomes 0.
        /// </summary>
        private int StartCreateDraft(IHashObject Param, IList BillData, string szKtypeID, string szBranchID, decimal CustomQty, string szSizeIdList)
        {
            int RetValue = 0;
            string VchCode = "";
            VchCode = GetVchNumber(Param);
            if (VchCode == "")
            {
                RetValue = -1;
                return RetValue;
            }

            // InsertDraftMaster returns 0 when it catches an exception. The procedure's own
            // results -2 and -3 become -12 and -13, and any other value up to 0 becomes -2.
            int DlyNdxId = InsertDraftMaster(VchCode, szKtypeID, szBranchID);
            if (DlyNdxId <= 0)
            {
                if (DlyNdxId == -2)
                    RetValue = -12;
                else if (DlyNdxId == -3)
                    RetValue = -13;
                else
                    RetValue = -2;
                return RetValue;
            }
            // DlyNdxId is passed on as the document code under which all lines and details are
            // written.
            switch (InsertBakDly(BillData, DlyNdxId.ToString(), szKtypeID, szBranchID, CustomQty, szSizeIdList))
            {
                case -1:
                    RetValue = -3;
                    break;
                case -2:
                    RetValue = -4;
                    break;
                case -3:
                    RetValue = -5;
                    break;
                default:
                    RetValue = 0;
                    break;
            }
            return RetValue;
        }
        /// <summary>
        /// Writes one draft header (VchType 34) in its own transaction and returns FZInsertDlyNDx's
        /// return value. On any exception it rolls back and returns 0.
        /// </summary>
        public int InsertDraftMaster(string Number, string KtypeID, string BranchID)
        {
            int RetValue;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                dbHelper.BeginTransaction();
                dbHelper.AddParameter("billtype", "1");   //业务类型
                dbHelper.AddParameter("Date", AppUtils.GetCruDate());
                dbHelper.AddParameter("number", Number);
                dbHelper.AddParameter("VchType", "34");
                dbHelper.AddParameter("summary", "断码报警生成采购入库单");
                dbHelper.AddParameter("Comment", "");
                dbHelper.AddParameter("btypeid", "");
                dbHelper.AddParameter("etypeid", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("ktypeid", KtypeID);
                dbHelper.AddParameter("ktypeid2", "");
                dbHelper.AddParameter("ifcheck", "F");
                dbHelper.AddParameter("checke", "");
                dbHelper.AddParameter("accounte", "");
                dbHelper.AddParameter("inputno", AppUtils.UserInfo.UserID);

                dbHelper.AddParameter("draft", "1"); //1草稿 0，正稿
                dbHelper.AddParameter("VIPCardID", "0");
                dbHelper.AddParameter("VIPDisCount", "0");
                dbHelper.AddParameter("BarterType", "0");

                dbHelper.AddParameter("Deptid", "");   //部门
                // LimitTime takes the server clock, while Date takes AppUtils.GetCruDate.
                dbHelper.AddParameter("LimitTime", System.DateTime.Now.ToString());  //最晚时间
                dbHelper.AddParameter("InputNo1", "");  //经手人
                dbHelper.AddParameter("InputNo2", "");  //验收人
                dbHelper.AddParameter("InputNo3", "");  //保管员
                dbHelper.AddParameter("zddiscount", "100"); //整单折扣
                dbHelper.AddParameter("zddiscountprice", "0"); //整单优惠金额
                dbHelper.AddParameter("preferential", "0"); //物品抹零

                dbHelper.AddParameter("branchid", BranchID);
                RetValue = dbHelper.ExecuteReturnValueProcedure("FZInsertDlyNDx");
                dbHelper.CommitTransaction();
                return RetValue;
            }
            catch
            {
                dbHelper.RollbackTransaction();

                return 0;
            }
            finally
            {
                if (dbHelper != null)
                    dbHelper.Dispose();
            }
        }
        /// <summary>
        /// Writes all lines of one document inside a single transaction on db. It returns the last
        /// FZInsertBakDly result on success, -1 when a line or its details fail, -2 when the
        /// virtual stock update fails, and -3 when no line was saved.
        /// </summary>
        public int InsertBakDly(IList DataInfo, string nVchCode, string KtypeID, string BranchID, decimal CustomQty, string szSizeIdList)
        {
            int RetValue = -1;
            string mySQL = "";
            string DataPtypeid = "";
            int DataColorID = 1;

            int IfExist = 0;
            bool SaveResult = false;
            int iSaveNumber = 0;
            int iVirtualGoods = -1;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    db.BeginTransaction();
                    // Computed once per document and passed as opid for every line.
                    int nResult = vch.VchServiceUtils_Config.GetOperationDefaultValue(db, 34, BranchID);//取得单据的操作权限控制
                    // PHRows numbers the saved lines from 1. It advances only after a line is
                    // saved, so skipped duplicates leave no gap. SaveToBakDlyDetail stores it so
                    // detail rows point back to their line.
                    int PHRows = 1;
                    foreach (IHashObject info in DataInfo)
                    {

                        DataPtypeid = info["ptypeid"].ToString();
                        DataColorID = Convert.ToInt32(info["pctypeid"]);
                        // Several grid rows can share a product/color. Only the first creates a
                        // line, because the sizes and quantities come from FzGetDmWarn rather than
                        // from the grid rows.
                        mySQL = "SELECT 1 FROM BakDly WHERE Vchcode = " + nVchCode + " AND PtypeId = '" + DataPtypeid.Replace("'", "''") + "' AND ColorId = " + DataColorID;
                        IfExist = db.ExecuteIntSQL(mySQL);
                        if (IfExist == 1)
                            continue;

                        db.AddParameter("vchcode", nVchCode);
                        db.AddParameter("atypeid", "0000100001");
                        db.AddParameter("btypeid", "");
                        db.AddParameter("etypeid", "");
                        db.AddParameter("ktypeid", KtypeID);
                        db.AddParameter("ktypeid2", "");
                        db.AddParameter("PtypeId", DataPtypeid);
                        // Qty starts at 0 and is replaced below by the sum of the line's detail
                        // rows.
                        db.AddParameter("Qty", 0);
                        db.AddParameter("discount", "100");
                        db.AddParameter("DiscountPrice", 0);
                        db.AddParameter("CostTotal", 0);
                        db.AddParameter("CostPrice", 0);
                        db.AddParameter("Blockno", "");
                        db.AddParameter("goodsno", 0);
                        db.AddParameter("Price", 0);

                        db.AddParameter("total", 0);
                        db.AddParameter("Prodate", "");
                        db.AddParameter("TaxPrice", 0);
                        db.AddParameter("TaxTotal", 0);
                        db.AddParameter("Comment", "");
                        db.AddParameter("date", AppUtils.GetCruDate());
                        db.AddParameter("usedtype", "1");
                        db.AddParameter("period", 0);
                        db.AddParameter("Tax_total", 0);
                        db.AddParameter("tax", 0);
                        db.AddParameter("discounttotal", 0);

                        db.AddParameter("nCostMode", 0);
                        db.AddParameter("vchtype", "34");

                        db.AddParameter("unit", "1");
                        db.AddParameter("nOrderCode", 0);
                        db.AddParameter("nOrderDlyCode", 0);
                        db.AddParameter("deptid", "");

                        db.AddParameter("colorid", DataColorID);
                        db.AddParameter("Vipdiscount", "100");
                        db.AddParameter("convert", 0);
                        db.AddParameter("roworder", 0);
                        db.AddParameter("bargainTotal", 0);
                        db.AddParameter("ifSupply", false);
                        db.AddParameter("branchid", BranchID);
                        db.AddParameter("opid", nResult);     //操作员ID
                        db.AddParameter("PHRows", PHRows);

                        RetValue = db.ExecuteReturnValueProcedure("FZInsertBakDly");
                        // Detail rows are written through SaveToBakDlyDetail's own DbHelper rather
                        // than this transaction.
                        SaveResult = SaveToBakDlyDetail(0, RetValue, DataColorID, DataPtypeid, KtypeID, CustomQty, szSizeIdList, PHRows, nVchCode);

                        // If a line or its details fail, every detail, line and header row under
                        // this code is deleted and committed, and -1 is returned immediately.
                        // Later rows are not processed.
                        if (RetValue == -1 || !SaveResult)
                        {
                            mySQL = "Delete BakDlyDetail  Where exists (Select top 1 1 From BakDly(nolock) Where Vchcode=" + nVchCode.ToString() + " and dlyorder =BakDlyDetail.dlyorder) ";
                            mySQL += " Delete BakDly where vchCode = '" + nVchCode + "' ";
                            mySQL += " Delete dlyndx where vchCode = '" + nVchCode + "' ";
                            db.ExecuteNonQuerySQL(mySQL);
                            db.CommitTransaction();
                            return -1;
                        }
                        else
                        {
                            // After each saved line, every line's Qty is reset to the sum of its
                            // details, and the header qty to the sum of its lines.
                            mySQL = "UPDATE  BakDly SET  Qty=(SELECT  ISNULL(SUM(Qty),0) FROM BakDlyDetail WHERE BakDly.DlyOrder=BakDlyDetail.DlyOrder)  WHERE  Vchcode = '" + nVchCode + "' ";
                            mySQL += " UPDATE dlyndx SET qty=(SELECT ISNULL(SUM(Qty),0) FROM BakDly WHERE Vchcode = '" + nVchCode + "' ) WHERE Vchcode = '" + nVchCode + "' ";
                            db.ExecuteNonQuerySQL(mySQL);
                            iSaveNumber++;
                        }
                        PHRows++;
                    }

                    // Adjusts virtual stock for the whole document in "BakDly" mode with savemode
                    // 1 on the same transaction. A negative result rolls everything back and gives
                    // -2.
                    iVirtualGoods = ModifyVirtualGoods(db, "BakDly", nVchCode, 1);
                    if (iVirtualGoods < 0 && RetValue != -1)
                    {
                        db.RollbackTransaction();
                        return -2;
                    }

                    // Reached when nothing was saved, because every row was a duplicate or the
                    // batch was empty. The document is deleted and, unless RetValue is -1 or -2,
                    // committed with -3. With an empty batch, RetValue is still -1, so the delete
                    // is committed and -1 is returned, which StartCreateDraft reports as -3.
                    if (iSaveNumber == 0)
                    {
                        mySQL = "Delete BakDlyDetail  Where exists (Select top 1 1 From BakDly(nolock) Where Vchcode=" + nVchCode.ToString() + " and dlyorder =BakDlyDetail.dlyorder) ";
                        mySQL += "Delete BakDly where vchCode = '" + nVchCode + "' ";
                        mySQL += "Delete dlyndx where vchCode = '" + nVchCode + "' ";
                        db.ExecuteNonQuerySQL(mySQL);
                        if (RetValue != -1 && RetValue != -2)
                        {
                            db.CommitTransaction();
                            return -3;
                        }
                    }

                    db.CommitTransaction();
                    return RetValue;
                }
                catch
                {
                    db.RollbackTransaction();
                    throw;
                }
            }
        }
        /// <summary>
        /// Asks FzGetDmWarn (Mode 1, with CustomQty) for the suggested quantity per size of one
        /// product/color. It inserts one BakDlyDetail row per selected size, using breakwarnqty as
        /// QTY. It returns false when the procedure returns no rows or anything throws.
        /// </summary>
        private bool SaveToBakDlyDetail(int nRow, int nDlyBuyID, int szColorID, string szPtypeID, string szKtypeID, decimal CustomQty, string szSizeIdList, int rowIndex, string vchcode)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.AddParameter("PtypeIdList", szPtypeID);
                    dbHelper.AddParameter("KtypeId", szKtypeID);
                    dbHelper.AddParameter("ColorId", szColorID);
                    dbHelper.AddParameter("Mode", 1);
                    dbHelper.AddParameter("CustomQty", CustomQty);

                    IHashObjectList iListNum = dbHelper.ProcedureSelect("FzGetDmWarn");
                    if (iListNum == null || iListNum.Count < 1)
                        return false;

                    foreach (IHashObject item in iListNum)
                    {
                        // An empty szSizeIdList selects every size. Otherwise both sides are
                        // wrapped in commas for an exact match: list "2,5" becomes ",2,5,", so
                        // size 5 matches as ",5," but size 55 does not.
                        if (szSizeIdList == "" || ("," + szSizeIdList + ",").Contains("," + item["sizeid"].ToString() + ","))
                        {
                            // DlyOrder is the line id returned by FZInsertBakDly, and phrows and
                            // vchcode tie the detail row to its line number and document.
                            dbHelper.ExecuteNonQuerySQL(string.Format("insert into BakDlyDetail(DlyOrder,SizeID,ColorID,QTY,usedtype,phrows,vchcode) values({0},{1},{2},{3},{4},{5},{6})", nDlyBuyID.ToString(), item["sizeid"].ToString(), szColorID.ToString(), item["breakwarnqty"].ToString(), "1", rowIndex.ToString(), vchcode));
                        }
                    }

                    return true;
                }
                catch
                {
                    return false;
                }
            }

        }

        #region======================断码报警生成订单======================
        /// <summary>
        /// 生成订单
        /// </summary>
        [WebMethod]
        public int CreateOrderForDMWarn(IHashObject hashParams, IHashObject Param, string szKtypeID, string szBranchID, decimal CustomQty, string szSizeIdList)
        {
            // Same batching, first-result rule and server-side re-query as CreateOrderForDraft.
            // Each batch becomes a purchase order (VchType 7) through StartCreateOrder.
            int RetValue = 0;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            DataTable _GridData = new DataTable();
            IList arrList = new HashObjectList();
            IList SubList = new HashObjectList();
            // 限制每张单据明细的最大行数
            int DlyCountPerTime = Convert.ToInt32(AppUtils.CheckUserConfig("sysdata", "billrow", "0"));
            StockDMWarnDataSourceHelper helper = new StockDMWarnDataSourceHelper(dbHelper);
            _GridData = helper.DoQuery(hashParams);
            arrList = AppUtils.ConvertDataTableToList(_GridData);
            List<string> ListOrder = new List<string>();
            string DlySNO = "";
            int DlyCount = 0;
            int DataCount = 0;

            foreach (IHashObject info in arrList)
            {
                DataCount += 1;
                DlySNO = info["ptypeid"].ToString() + "&" + info["pctypeid"].ToString();

                if (!ListOrder.Contains(DlySNO))
                {
                    ListOrder.Add(DlySNO);
                    DlyCount++;
                    if (DlyCount > DlyCountPerTime)
                    {
                        int PartValue = StartCreateOrder(Param, SubList, szKtypeID, szBranchID, CustomQty, szSizeIdList);
                        if (RetValue == 0)
                            RetValue = PartValue;
                        SubList.Clear();
                        DlyCount = 1;
                    }
                }
                SubList.Add(info);

                if (DataCount == arrList.Count)
                {
                    int LastValue = StartCreateOrder(Param, SubList, szKtypeID, szBranchID, CustomQty, szSizeIdList);
                    if (RetValue == 0)
                        RetValue = LastValue;
                }
            }
            
            return RetValue;
        }
        /// <summary>
        /// Creates one order for a batch. Only a header result of exactly 0 counts as failure (-2).
        /// Results -1, -2 and -3 from InsertBakDlyOrder map to -3, -4 and -5, and any other result
        /// maps to 0.
        /// </summary>
        private int StartCreateOrder(IHashObject Param, IList BillData, string szKtypeID, string szBranchID, decimal CustomQty, string szSizeIdList)
        {
            int RetValue = 0;
            string VchCode = "";
            VchCode = GetVchNumber(Param);
            if (VchCode == "")
            {
                RetValue = -1;
                return RetValue;
            }

            int DlyNdxId = InsertOrderMaster(VchCode, szKtypeID, szBranchID);
            if (DlyNdxId == 0)
            {
                RetValue = -2;
                return RetValue;
            }
            switch (InsertBakDlyOrder(BillData, DlyNdxId.ToString(), szKtypeID, szBranchID, CustomQty, szSizeIdList))
            {
                case -1:
                    RetValue = -3;
                    break;
                case -2:
                    RetValue = -4;
                    break;
                case -3:
                    RetValue = -5;
                    break;
                default:
                    RetValue = 0;
                    break;
            }
            return RetValue;
        }

        /// <summary>
        ///插入定货单主表
        /// </summary>
        public int InsertOrderMaster(string Number, string KtypeID, string BranchID)
        {
            int RetValue;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                dbHelper.BeginTransaction();
                dbHelper.AddParameter("Date", AppUtils.GetCruDate());
                dbHelper.AddParameter("number", Number);
                dbHelper.AddParameter("VchType", "7");
                dbHelper.AddParameter("summary", "断码报警生成订单");
                dbHelper.AddParameter("Comment", "");
                dbHelper.AddParameter("btypeid", "");
                dbHelper.AddParameter("etypeid", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("ktypeid", KtypeID);
                dbHelper.AddParameter("ktypeid2", "");
                dbHelper.AddParameter("ifcheck", "0");
                dbHelper.AddParameter("checke", "");
                dbHelper.AddParameter("account", "");
                dbHelper.AddParameter("inputno", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("ToDate", AppUtils.GetCruDate());
                dbHelper.AddParameter("SiteId", AppUtils.pub_CurrSiteId);
                dbHelper.AddParameter("BranchId", BranchID);

                RetValue = dbHelper.ExecuteReturnValueProcedure("FZInsertDlyNdxOrder");
                dbHelper.CommitTransaction();
                return RetValue;
            }
            catch
            {
                dbHelper.RollbackTransaction();
                return 0;
            }
            finally
            {
                if (dbHelper != null)
                    dbHelper.Dispose();
            }
        }

        /// <summary>
        ///插入定货单明细表、生成采购订单
        ///-1=保存定货单明细表失败；  -2=修改业务单据虚拟库存失败；  -3=保存定货单失败
        /// </summary>
        public int InsertBakDlyOrder(IList DataInfo, string nVchCode, string KtypeID, string BranchID, decimal CustomQty, string szSizeIdList)
        {
            int RetValue = -1;
            string mySQL = "";
            string DataPtypeid = "";
            int DataColorID = 1;
            int IfExist = 0;

            bool SaveResult = false;
            int iNumber = 0;
            int iVirtualGoods = -1;

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    db.BeginTransaction();
                    // Operation default for VchType 7, passed as opid on every line.
                    int nResult = vch.VchServiceUtils_Config.GetOperationDefaultValue(db, 7, BranchID);//取得单据的操作权限控制
                    foreach (IHashObject info in DataInfo)
                    {

                        DataPtypeid = info["ptypeid"].ToString();
                        DataColorID = Convert.ToInt32(info["pctypeid"]);
                        // Skips a product/color already written under this order, for the same
                        // reason as in InsertBakDly.
                        mySQL = "SELECT 1 FROM BakDlyOrder WHERE Vchcode = " + nVchCode + " AND PtypeId = '" + DataPtypeid.Replace("'", "''") + "' AND ColorId = " + DataColorID;
                        IfExist = db.ExecuteIntSQL(mySQL);
                        if (IfExist == 1)
                            continue;

                        db.AddParameter("vchcode", nVchCode);
                        db.AddParameter("atypeid", "0000100001");
                        db.AddParameter("btypeid", "");
                        db.AddParameter("etypeid", "");
                        db.AddParameter("ktypeid", KtypeID);
                        db.AddParameter("ktypeid2", "");
                        db.AddParameter("PtypeId", DataPtypeid);
                        db.AddParameter("Qty", 0);
                        db.AddParameter("discount", "100");
                        db.AddParameter("DiscountPrice", 0);
                        db.AddParameter("CostTotal", 0);
                        db.AddParameter("CostPrice", 0);
                        db.AddParameter("Blockno", "");
                        db.AddParameter("goodsno", 0);
                        db.AddParameter("Price", 0);

                        db.AddParameter("total", 0);
                        db.AddParameter("Prodate", "");
                        db.AddParameter("TaxPrice", 0);
                        db.AddParameter("TaxTotal", 0);
                        db.AddParameter("Comment", "");
                        db.AddParameter("date", AppUtils.GetCruDate());
                        db.AddParameter("usedtype", "1");
                        db.AddParameter("period", 0);
                        db.AddParameter("Tax_total", 0);
                        db.AddParameter("tax", 0);
                        db.AddParameter("discounttotal", 0);

                        db.AddParameter("nCostMode", 0);
                        db.AddParameter("vchtype", "7");

                        db.AddParameter("unit", "1");
                        db.AddParameter("nOrderCode", 0);
                        db.AddParameter("nOrderDlyCode", 0);

                        db.AddParameter("isover", 0);
                        db.AddParameter("iscomplement", 0);

                        db.AddParameter("colorid", DataColorID);
                        db.AddParameter("ifsupply", false);
                        db.AddParameter("bargainTotal", 0);
                        db.AddParameter("convert", 0);
                        db.AddParameter("branchid", BranchID);
                        db.AddParameter("opid", nResult);     //操作员ID

                        RetValue = db.ExecuteReturnValueProcedure("FZInsertBakDlyOrder");
                        // The size rows are written in SaveToBakDlyOrderDetail's own transaction,
                        // which commits on its own.
                        SaveResult = SaveToBakDlyOrderDetail(0, RetValue, DataColorID, DataPtypeid, KtypeID, CustomQty, szSizeIdList);
                        // On failure all detail, line and header rows of this order are deleted
                        // and committed, and -1 is returned at once.
                        if (RetValue == -1 || !SaveResult)
                        {
                            mySQL = "Delete bakdlyorderDetail where DlyOrder in(select DlyOrder From BAKDLYORDER where vchCode = '" + nVchCode + "') ";
                            mySQL += "Delete BAKDLYORDER where vchCode = '" + nVchCode + "' ";
                            mySQL += "Delete dlyndxorder where vchCode = '" + nVchCode + "' ";
                            db.ExecuteNonQuerySQL(mySQL);
                            db.CommitTransaction();
                            return -1;
                        }
                        // Recomputes each line's Qty from its details.
                        // FN_BillAudtingCheckReason_Order then runs for this order, and its return
                        // value is stored in DlyNdxOrder.ifaudit. This batch runs after every
                        // saved line.
                        mySQL = "UPDATE  BAKDLYORDER SET  Qty=(SELECT  ISNULL(SUM(Qty),0)FROM bakdlyorderDetail WHERE BAKDLYORDER.DlyOrder=bakdlyorderDetail.DlyOrder)  WHERE  Vchcode= '" + nVchCode + "'";
                        mySQL += " Declare @AuditFlag int";
                        mySQL += " exec @AuditFlag=FN_BillAudtingCheckReason_Order " + nVchCode + ", 0, '00000',1,0";
                        mySQL += " UPDATE DlyNdxOrder SET ifaudit = @AuditFlag WHERE Vchcode = " + nVchCode;
                        db.ExecuteNonQuerySQL(mySQL);
                        iNumber++;
                    }

                    // Virtual stock for the order is adjusted in "dlyorder" mode with savemode 2.
                    // A negative result rolls back and gives -2, unless RetValue is -1.
                    iVirtualGoods = ModifyVirtualGoods(db, "dlyorder", nVchCode, 2);
                    if (iVirtualGoods < 0 && RetValue != -1)
                    {
                        db.RollbackTransaction();
                        return -2;
                    }

                    // With no saved lines the order is deleted. When RetValue is neither -1 nor
                    // -2, the transaction is rolled back, which also undoes these deletes, and -3
                    // is returned. Otherwise the deletes are committed.
                    if (iNumber == 0)
                    {
                        mySQL = "Delete bakdlyorderDetail where DlyOrder in(select DlyOrder From BAKDLYORDER where vchCode = '" + nVchCode + "') ";
                        mySQL += "Delete BAKDLYORDER where vchCode = '" + nVchCode + "' ";
                        mySQL += "Delete dlyndxorder where vchCode = '" + nVchCode + "' ";
                        db.ExecuteNonQuerySQL(mySQL);
                        if (RetValue != -1 && RetValue != -2)
                        {
                            db.RollbackTransaction();
                            return -3;
                        }
                    }

                    db.CommitTransaction();
                    return RetValue;
                }
                catch
                {
                    db.RollbackTransaction();
                    throw;
                }
            }
        }
        /// <summary>
        /// Same size selection as SaveToBakDlyDetail. Rows go to bakdlyorderDetail without usedtype
        /// or line number, inside a transaction of this helper, and it returns false on an empty
        /// procedure result or an exception.
        /// </summary>
        private bool SaveToBakDlyOrderDetail(int nRow, int nDlyBuyID, int szColorID, string szPtypeID, string szKtypeID, decimal CustomQty, string szSizeIdList)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();
                    dbHelper.AddParameter("PtypeIdList", szPtypeID);
                    dbHelper.AddParameter("KtypeId", szKtypeID);
                    dbHelper.AddParameter("ColorId", szColorID);
                    dbHelper.AddParameter("Mode", 1);
                    dbHelper.AddParameter("CustomQty", CustomQty);
                    IHashObjectList iListNum = dbHelper.ProcedureSelect("FzGetDmWarn");
                    if (iListNum == null || iListNum.Count < 1)
                        return false;

                    foreach (IHashObject item in iListNum)
                    {
                        if (szSizeIdList == "" || ("," + szSizeIdList + ",").Contains("," + item["sizeid"].ToString() + ","))
                        {
                            // All values are written as quoted literals, for example
                            // values('12','3','1','4').
                            dbHelper.ExecuteNonQuerySQL("insert into bakdlyorderDetail(DlyOrder,SizeID,ColorID,QTY) values('" + nDlyBuyID + "','" + item["sizeid"].ToString() + "','" + szColorID + "','"+ item["breakwarnqty"].ToString()+"')");
                        }
                    }
                    dbHelper.CommitTransaction();
                    return true;
                }
                catch
                {
                    dbHelper.RollbackTransaction();
                    return false;
                }
            }

        }
        #endregion

        /// <summary>
        /// Runs FZModifyVirtualGoods on the caller's DbHelper, so it joins the caller's
        /// transaction. cmode selects document tables, and savemode is 1 for drafts and 2 for
        /// orders. An exception returns -1, which callers treat as failure.
        /// </summary>
        private int ModifyVirtualGoods(DbHelper db, string cMode, string nVchCode, int savemode)
        {
            int iVirtualGoods = -1;
            try
            {
                db.AddParameter("cmode", cMode);
                db.AddParameter("vchtypeList", "");
                db.AddParameter("vchcode", nVchCode);
                db.AddParameter("type", 1);
                db.AddParameter("savemode", savemode);
                iVirtualGoods = db.ExecuteReturnValueProcedure("FZModifyVirtualGoods");
                return iVirtualGoods;
            }
            catch
            {
                return iVirtualGoods;
            }
        }
    }

    /// <summary>
    /// Paged grid source for the alarm list. FieldSettings tell the DressDbPagerDataSource base
    /// which columns hold product, color, size and quantity.
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class StockDMWarnDataSource : DressDbPagerDataSource
    {
        public StockDMWarnDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            FieldSettings.PtypeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";
            FieldSettings.QtyField = "qty";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            StockDMWarnDataSourceHelper helper = new StockDMWarnDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    /// <summary>
    /// Builds the alarm rows for both the grid and the document-creation methods, using a DbHelper
    /// owned by the caller.
    /// </summary>
    public class StockDMWarnDataSourceHelper
    {
        private DbHelper dbHelper;

        public StockDMWarnDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable dataTable = new DataTable();

            // Results are scoped to the current operator and the chosen stock location ktypeid.
            dbHelper.AddParameter("Operatorid", AppUtils.UserInfo.UserID);
            dbHelper.AddParameter("Ktypeid", queryParams["ktypeid"].ToString());
            decimal BreakNum = 0;
            // A nonzero BreakNumMode uses one fixed threshold BreakNum, where a blank value
            // becomes 0, and sends isAll 1. Mode "0" sends isAll 0 and compares each row against
            // its own breakwarn column below.
            if (queryParams["BreakNumMode"].ToString() != "0")
            {
                BreakNum = queryParams["BreakNum"].ToString() == "" ? 0 : Convert.ToDecimal(queryParams["BreakNum"].ToString());
                dbHelper.AddParameter("isAll", 1);
                dbHelper.AddParameter("BreakNum", BreakNum);
            }
            else
            {
                dbHelper.AddParameter("isAll", 0);
                dbHelper.AddParameter("BreakNum", 0);
            }

            // ContainStoped must hold a bool. True sends -1 and false sends 1.
            dbHelper.AddParameter("IfStop", (bool)queryParams["ContainStoped"] ? -1 : 1);
            dbHelper.AddParameter("PtypeGroup", queryParams["groupid"]);
            // Non-empty size and color group lists get a trailing comma, so "3,4" becomes "3,4,".
            // Empty lists stay empty.
            dbHelper.AddParameter("SizeGroup", queryParams["psrec"].ToString() == "" ? "" : queryParams["psrec"].ToString() + ",");
            dbHelper.AddParameter("ColorGroup", queryParams["pcrec"].ToString() == "" ? "" : queryParams["pcrec"].ToString() + ",");
            dataTable = dbHelper.ExecuteProcedure("FZGoodsBreakAlarmDetail");
            // A null qty converts to an empty string and is set to 0, so the numeric row filter
            // below sees every row.
            foreach (DataRow item in dataTable.Rows)
            {
                if (item["qty"].ToString() == "")
                    item["qty"] = 0;
            }
            DataView dataView = dataTable.DefaultView;

            if (queryParams["BreakNumMode"].ToString() != "0")
            {
                // Fixed threshold: with BreakNum 2, a row with qty 1.5 is kept and a row with qty
                // 2 is dropped.
                dataView.RowFilter = "qty < " + BreakNum.ToString();
            }
            else
            {
                // Per-row threshold: qty 3 with breakwarn 5 is kept, and qty 5 with breakwarn 5 is
                // dropped.
                dataView.RowFilter = "qty < breakwarn";
            }
            // Copies only the filtered rows into a new table, so callers never see the rows that
            // were filtered out.
            dataTable = dataView.ToTable();

            int dataTableRowsCount = dataTable.Rows.Count;
            // Added as an expression column whose value is a constant, so every row carries the
            // filtered row count. For example, 7 kept rows each show RowsCount 7.
            dataTable.Columns.Add("RowsCount", typeof(int), dataTableRowsCount.ToString());

            return dataTable;
        }
    }
}
