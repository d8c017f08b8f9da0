/*
 * Builds the purchase suggestion page and its grid, works out a suggested purchase quantity for
 * each row, and turns the chosen rows into purchase orders. Initialize fills the page context,
 * makes sure the user has a stored formula, and sets up BuySuggestListDataSource, which loads the
 * grid rows from the FN_BuySuggest procedure. GetDataSource and GetRowSource load the user's
 * formula from SuggestExpression, put each row's values into its placeholders, and write the
 * result to "jycgl". SetSaveOrder groups the rows by supplier and splits each group into batches.
 * StartSaveOrder then runs the steps for one order in a fixed order: get a voucher number, insert
 * the master record, insert the lines and size details, and update virtual stock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

using CarpaServer.vch;

namespace CarpaServer.Buy
{
    public class BuySuggestListService : PageService
    {        
        #region PageService Members

        /// <summary>
        /// The default formula text, passed to FN_BuySuggestUpdateExpression when the page opens.
        /// </summary>
        private string _systemExpression = ExpressionClass.SystemExpression;
        /// <summary>
        /// Fills the page context that the client reads: title, sale type options, default search
        /// values, the brand and season labels, the print right and the grid data source.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The title and labels start as fixed text. The brand and season labels are replaced
            // by the AssistType names below when those rows exist.
            Context["title"] = "采购建议表";
            Context["ppTypeName"] = "品牌";
            Context["jjTypeName"] = "季节";
            //检查是否重新编辑
            CheckIsExpression();

            //销售类型
            IHashObjectList source = new HashObjectList();
            // Sale type options for the filter: 1 wholesale, 2 retail, 3 franchise distribution.
            // The ids are what DoQuery later joins into @SaleTypeIds.
            IHashObject item = new HashObject();
            item["saletypeid"] = 1;
            item["saletypename"] = "批发";
            source.Add(item);

            item = new HashObject();
            item["saletypeid"] = 2;
            item["saletypename"] = "零售";
            source.Add(item);

            item = new HashObject();
            item["saletypeid"] = 3;
            item["saletypename"] = "加盟配货";
            source.Add(item);
            Context["SaleTypeSource"] = source;

            IHashObject searchInfo = new HashObject();
            // Default search range: from the system start date up to the current date.
            searchInfo["startdate"] = AppUtils.CheckSysStartDate();
            searchInfo["enddate"] = AppUtils.GetCruDate();
            // Default for "jljsday", which DoQuery sends to FN_BuySuggest as @JunliangDay.
            searchInfo["jljsday"] = 7;
            // All three sale types are selected by default.
            object[] cc = { 1, 2, 3 };
            searchInfo["saletype"] = cc;


            // Each AssistType lookup opens its own DbHelper and disposes it in a finally block, so
            // the handle is released even if the query throws.
            DbHelper db = AppUtils.CreateDbHelper();
            string sql;
            IHashObject row;
            try
            {
                sql = @" Select r.typeid as id, r.typename as displayName  from AssistType R WHERE [TypeId]=1";
                row = db.SelectFirstRow(sql);
                if (row != null)
                {
                    // Appends a full-width colon so the stored name can be used directly as a
                    // field label, in the same form as the default text.
                    Context["ppTypeName"] = row["displayname"] + "：";
                }
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }

            db = AppUtils.CreateDbHelper();
            try
            {
                // TypeId 2 supplies the season label in the same way that TypeId 1 supplies the
                // brand label.
                sql = @" Select r.typeid as id, r.typename as displayName  from AssistType R WHERE [TypeId]=2";
                row = db.SelectFirstRow(sql);
                if (row != null)
                {
                    Context["jjTypeName"] = row["displayname"] + "：";
                }
            }
            finally
            {
                if (db != null)
                    db.Dispose();
            }

            Context["info"] = searchInfo;
            Context["enablePrint"] = UserLimit.CGJYB_DY;
            // The data source gets PageParams as its queryParams. DoQuery reads the filter values
            // from them when the grid asks for data.
            Context["gridSource"] = new BuySuggestListDataSource(PageParams);
            // Presumably adds the decimal-digit settings to Context; the called code is not shown,
            // so this is a guess from the name.
            AppUtils.GetDigits(Context);
        }

        //验证是否重新设置了计算公式,如过重新设置了则重新计算，否则按默认计算
        private void CheckIsExpression()
        {
            // Calls FN_BuySuggestUpdateExpression with the user id, the default formula and
            // @IsNotUpdate = 1. How a formula the user already has is treated is decided inside
            // that procedure.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@ETypeId", AppUtils.UserInfo.UserID);
                db.AddParameter("@ExpressionContent", _systemExpression);
                db.AddParameter("@IsNotUpdate", 1);
                db.ExecuteNonQueryProcedure("FN_BuySuggestUpdateExpression");
            }
        }
   
        /// <summary>
        /// Works out the suggested purchase quantity for one row. Each placeholder token in the
        /// formula is replaced by the row's value for the mapped field, the text is evaluated, and
        /// the result is stored in info["jycgl"]. The same row object is changed and returned.
        /// </summary>
        private IHashObject GetRowData(string expressionString, IHashObject info)
        {
            string valueCellExpression = "";
            IHashObject temp = this.BianliangList();
            ICollection<string> keys = temp.Keys;
            valueCellExpression = expressionString;
            foreach (string s in keys)
            {
                // The replacement is plain text, one key at a time. For example, formula
                // "[a]*2-[n]" with dzqxl = 10 and kcyl = 4 becomes "10*2-4", which evaluates to
                // 16.
                valueCellExpression = valueCellExpression.Replace(temp.GetValue < string>(s), info.GetValue<string>(s));
            }

            object value = this.ExecExpression(valueCellExpression);
            if (value != null)
            {
                string resault = value.ToString();
                // These are the Chinese texts for positive infinity and not-a-number, which appear
                // for example after a division by zero. They are stored as "0" so that no
                // non-numeric quantity reaches the grid or the order code.
                if (resault == "正无穷大" || resault == "非数字")
                {
                    info["jycgl"] = "0";
                }
                else
                {
                    info["jycgl"] = value;
                }
            }
            return info;
        }

        /// <summary>
        /// Maps each grid field name to the placeholder token that stands for it in the user's
        /// formula text.
        /// </summary>
        private IHashObject BianliangList()
        {
            IHashObject hashObject = new HashObject();           
            hashObject["dzqxl"] = "[a]";
            hashObject["jxl"] = "[b]";
            hashObject["cgsl"] = "[c]";
            hashObject["cgbhl"] = "[d]";
            hashObject["cgdhl"] = "[e]";
            hashObject["xssl"] = "[f]";
            hashObject["xsbhl"] = "[g]";
            hashObject["xsdhl"] = "[h]";
            hashObject["xszcthl"] = "[i]";
            hashObject["xscpthl"] = "[g]";
            hashObject["phdhl"] = "[k]";
            hashObject["phthsql"] = "[l]";
            hashObject["zdkcl"] = "[m]";
            hashObject["kcyl"] = "[n]";
            return hashObject;
        }

        private object ExecExpression(string expression)
        {
            return ExpressionClass.ExpressionResault2(expression);
        }
            
        /// <summary>
        /// Returns the current user's row from SuggestExpression, or whatever SelectFirstRow gives
        /// when the user has no row. Callers treat null as "no formula".
        /// </summary>
        [WebMethod]
        public IHashObject SelectExpression()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@EtypeId", AppUtils.UserInfo.UserID);
                string sql = "SELECT * FROM SuggestExpression WHERE EtypeId = @EtypeId ";
                return db.SelectFirstRow(sql);
            }
        }     

        /// <summary>
        /// Recalculates "jycgl" for every row. An empty list, or a user with no stored formula,
        /// comes back unchanged.
        /// </summary>
        [WebMethod]
        public IList GetDataSource(IList list)
        {
            if (list == null || list.Count == 0)
            {
                return list;
            }
            IHashObject row = SelectExpression();
            string expression = "";
            if(row!=null)
                expression=row["expressioncontent"].ToString();
            else
                return list;
            IList newlist = new List<IHashObject>();
            foreach (IHashObject info in list)
            {
                // GetRowData writes into each row object, so the list that is returned carries the
                // new "jycgl" values.
                newlist.Add(GetRowData(expression, info));
            }
            return list;
        }


        /// <summary>
        /// Recalculates a single row, for example after the client edits a value.
        /// </summary>
        [WebMethod]
        public IHashObject GetRowSource(IHashObject data)
        {
            
            if (data == null || data.Count == 0)
            {
                return data;
            }
            IHashObject row = SelectExpression();
            string expression = "";
            if (row != null)
                expression=row["expressioncontent"].ToString();
            else
                return data;

            // The row is only recalculated when the formula contains the token mapped to "dzqxl".
            // In any other case the row comes back unchanged.
            if (expression.Contains(BianliangList().GetValue<string>("dzqxl")))
            {
                
               return GetRowData(expression, data);
            }
            return data;
        }

        /// <summary>
        /// Creates purchase orders from the grid rows. The rows are grouped by trimmed "btypeid1",
        /// which is the main supplier. Within each group a new order is started once more than 300
        /// distinct product/colour pairs would be reached. The message from the last order call is
        /// returned, or the message of the first order that fails.
        /// </summary>
        [WebMethod]
        public string SetSaveOrder(IList gridList,string branchId,string ktypeId)
        {
            // The order number counts across all suppliers. It is used in the progress and error
            // messages and is increased after every order call.
            int orderIndex = 1;
            IHashObject oRunVal = new HashObject();
            if (gridList == null)
            {
                return "没有数据，无法生成订单!";
            }
            int count = gridList.Count;
            List<string> btList=new List<string>();
            // Collects the distinct supplier ids in the order they first appear. A blank id counts
            // as a supplier of its own.
            for (int i = 0; i < count; i++)
            {
                IHashObject info= (IHashObject)gridList[i];
                string btypeid = info.GetValue<string>("btypeid1").Trim();
                if (!btList.Contains(btypeid))
                {
                    btList.Add(btypeid);
                }
            }

             
            foreach (string s in  btList)
            {
                IList newGridList = new List<IHashObject>();
                foreach ( object obj in gridList)
                {
                    IHashObject info = (IHashObject)obj;
                    // Rows whose suggested quantity is missing, zero or negative are never
                    // ordered.
                    double jycgl = info.GetValue<double>("jycgl",0);
                    if (jycgl <=0)
                        continue;
                    string btypeid = info.GetValue<string>("btypeid1").Trim();
                    if (s == btypeid)
                    {
                        newGridList.Add(info);
                    }
                }

                List<string> ptypeids = new List<string>();
                IList slist = new HashObjectList();
                string ptypeid_pctype="";
                int sonCount = 0;
                int sonCount_all = 0;
                foreach (IHashObject info in newGridList)
                {
                    sonCount_all++;
                    // A product/colour pair is the key for one order line. Rows that differ only
                    // in size share a pair and are put in the same order.
                    ptypeid_pctype = info["ptypeid"].ToString() + "&" + info["pctypeid"].ToString();
                    if (!ptypeids.Contains(ptypeid_pctype))
                    {
                        ptypeids.Add(ptypeid_pctype);
                        sonCount++;
                        // When the 301st distinct pair comes up, the 300 pairs collected so far
                        // are saved as one order. The batch is then restarted with the current
                        // pair counted as 1, and the current row is added after the clear.
                        if (sonCount > 300)
                        {
                            oRunVal = StartSaveOrder(slist, branchId, ktypeId, s, orderIndex);
                            orderIndex++;
                            slist.Clear();
                            sonCount = 1;
                        }
                    }
                    slist.Add(info);                   

                    // After the last row of this supplier, whatever is left in the batch is saved
                    // as a final order.
                    if (sonCount_all == newGridList.Count)
                    {
                        oRunVal = StartSaveOrder(slist, branchId, ktypeId, s, orderIndex);
                        orderIndex++;
                    }
                    // The check runs after every row, so the first order that fails stops the
                    // whole run and its message is returned.
                    if (oRunVal.GetValue<int>("status") == -1)
                    {
                        return oRunVal.GetValue<string>("msg");                        
                    }
                }
            }            
            return oRunVal.GetValue<string>("msg");
        }

        /// <summary>
        /// Creates one purchase order (voucher type 7) for one supplier batch and returns a result
        /// with "status" and "msg". The status stays -1 unless the line insert reports success, in
        /// which case it becomes 0.
        /// </summary>
        private IHashObject StartSaveOrder(IList orderList, string branchId, string ktypeId, string btypeid, int orderIndex)
        {
            string strMsg = "";
            IHashObject oRunVal = new HashObject();
            oRunVal["status"] = -1;

            string strVchCode = "";
            IHashObject param1 = new HashObject();
            int vchType = 7;
            string date = AppUtils.GetCruDate();
            param1["vchtype"] = vchType;
            param1["bctypeid"] = branchId;
            param1["date"] = date;
            // The flag "ismustnosame" is passed with the other parameters to the voucher number
            // service.
            param1["ismustnosame"] = 1;
     
            strVchCode = GetVchNumber(param1);
            // An empty voucher number means no number could be generated, so nothing is written.
            if (strVchCode == "")
            {
                oRunVal["msg"]= "生成订单编号失败，请稍后再试!";
                return oRunVal;
            }

            

            // Supplier text for the messages: "空" (empty) when the id is blank, otherwise a colon
            // followed by the id.
            string s = (btypeid.Trim() == "") ? "空" : ":" + btypeid;

            int recID = 0;
            recID = InsertOrderMaster(strVchCode, ktypeId, branchId, btypeid);
            // -22 and -33 are return codes from FZInsertDlyNdxOrder. The messages say that
            // orderIndex - 1 orders were already created and report that the trial has expired or
            // that the version is wrong. For example, failing on order 3 reports 2 orders.
            if (recID == -22)
            {
                strMsg = "已经生成" + (orderIndex - 1).ToString() + "条订单，试用版已到期，请换正版！\n";
                oRunVal["msg"] = strMsg;
                return oRunVal;
            }
            if (recID == -33)
            {
                strMsg = "已经生成" + (orderIndex - 1).ToString() + "条订单\n，版本错误！\n";
                oRunVal["msg"] = strMsg;
                return oRunVal;
            }
            // 0 means the master insert failed, or it threw and InsertOrderMaster returned 0.
            if (recID == 0)
            {
                strMsg = "第" + orderIndex + "张采购订单主表生成失败，主供应商为" + s + "！\n";
                oRunVal["msg"] = strMsg;
                return oRunVal;
            }
            int status = InsertBakDlyOrder(orderList, recID.ToString(), ktypeId, branchId);
            // The return codes of InsertBakDlyOrder: -1 means the line or detail insert failed, -2
            // means virtual stock could not be written, -3 means no line was written. Any other
            // value, which is a line record id, counts as success.
            switch (status)
            {
                case -1:
                    strMsg = "第" + orderIndex + "张采购订单明细生成失败，主供应商为" + s + "！\n";
                    break;
                case -2:
                    strMsg = "第" + orderIndex + "张采购订单生成成功但是虚拟库存写入失败，主供应商为" + s + "！\n";
                    break;
                case -3:
                    strMsg = "第" + orderIndex + "张采购订单明细生成失败，应用程序在当前操作中使用了错误的值，主供应商为" + s + "！\n";
                    break;
                default:
                    oRunVal["status"] = 0;
                    // On success the message reports orderIndex as the total number of orders
                    // created so far.
                    strMsg = "总共生成" + orderIndex.ToString() + "条订单";
                    break;
            }
            oRunVal["msg"]=strMsg; ;
            return oRunVal;
                
        }

        /// <summary>
        /// Inserts the order master through FZInsertDlyNdxOrder in its own transaction and returns
        /// the procedure's return value. If the procedure throws, the transaction is rolled back
        /// and 0 is returned.
        /// </summary>
        [WebMethod]
        public int InsertOrderMaster(string Number, string KtypeID, string BranchID, string btypeid)
        {
            int retRecID;
            DbHelper db = AppUtils.CreateDbHelper();
            try
            {
                db.BeginTransaction();
                db.AddParameter("Date", AppUtils.GetCruDate());
                db.AddParameter("number", Number);
                db.AddParameter("VchType", "7");//采购订单
                db.AddParameter("summary", "采购建议生成订单");
                db.AddParameter("Comment", "");
                //买家的账号（一级供应商）
                db.AddParameter("btypeid", btypeid);
                //操作员的账号
                db.AddParameter("etypeid", AppUtils.UserInfo.UserID);
                //仓库号
                db.AddParameter("ktypeid", KtypeID);
                db.AddParameter("ktypeid2", "");//采购订单不用，传一个空值就可以了
                db.AddParameter("ifcheck", "0");//是否审核

                db.AddParameter("checke", "");
                db.AddParameter("account", "");
                //制单员帐号
                db.AddParameter("inputno", AppUtils.UserInfo.UserID);
                db.AddParameter("ToDate", AppUtils.GetCruDate());//现在日期：
                //SiteId
                db.AddParameter("SiteId", AppUtils.pub_CurrSiteId);
                db.AddParameter("BranchId", BranchID);
                // Flag that the inline comment says triggers special handling of retail prices
                // inside the procedure.
                db.AddParameter("@Flag", true);//对零售价格进行特殊处理

                retRecID = db.ExecuteReturnValueProcedure("FZInsertDlyNdxOrder");                

                db.CommitTransaction();

                return retRecID;
            }
            catch 
            {
                db.RollbackTransaction();
                return 0;
            }
            finally
            {
                if (db != null)
                {
                    db.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes the order lines and size details for one voucher code in one transaction. For
        /// each new product/colour pair it inserts a line through FZInsertBakDlyOrder, saves the
        /// size rows, and then updates the line's totals and the audit flag. It returns the last
        /// line id or a negative code. Any exception rolls back and is thrown again.
        /// </summary>
        [WebMethod]
        public int InsertBakDlyOrder(IList DataInfo, string nVchCode, string KtypeID, string BranchID)
        {
            // Starts at -1. If the list is empty, or no new line is inserted, -1 is what reaches
            // the final checks.
            int retRecID = -1;
            string strSql = "";
            string szPtypeID = "";
            int szColorID = 1;
            int n = 0;
            bool fSaveDetail = false;
            int total = 0;
            int _return = -1;

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    db.BeginTransaction();

                    // The default operation id for voucher type 7 in this branch, passed to every
                    // line insert as "opid".
                    int operationId = CarpaServer.vch.VchServiceUtils_Config.GetOperationDefaultValue(db, 7, BranchID);
                    foreach (IHashObject e in DataInfo)
                    {


                        szPtypeID = e["ptypeid"].ToString();
                        szColorID = Convert.ToInt32(e["pctypeid"]);
                        string btypeid = e["btypeid1"].ToString();

                        // Rows for other sizes of a product/colour pair that already has a line
                        // are skipped. SaveToBakDlyOrderDetail already wrote all the sizes of the
                        // pair when its line was created.
                        strSql = "SELECT 1 FROM BakDlyOrder WHERE Vchcode = @VchCode AND PtypeId = @PtypeId AND ColorId = @ColorId";
                        db.AddParameter("@VchCode", nVchCode);
                        db.AddParameter("@PtypeId", szPtypeID);
                        db.AddParameter("@ColorId", szColorID);
                        n = db.ExecuteIntSQL(strSql);

                        if (n == 1)
                        {

                        }//判断是否写入过
                        else
                        {

                            decimal price = 0;
                            decimal discount = 100;
                            decimal disPrice = 0;
#region 价格
                            //根据B类商品编号查到明细表价格

                            if (btypeid.Trim() != "")
                            {
                                // Looks up the supplier's price and discount price types. The
                                // product code is matched as a prefix with LIKE, and only the
                                // first row is used.
                                string sql3 = @"SELECT TOP 1 pp1.Price AS price , pp2.Price AS Discount FROM dbo.BtypeDistribute AS bd
                                                    LEFT JOIN dbo.PtypePrice AS pp1 ON pp1.PriceTypeid=bd.PriceTypeid  AND pp1.Ptypeid LIKE  @PtypeId + '%' 
                                                    LEFT JOIN dbo.PtypePrice AS pp2 ON pp2.PriceTypeid=bd.DiscountTypeId  AND pp2.Ptypeid LIKE  @PtypeId + '%'  
                                                    WHERE bd.BtypeId=@BtypeId";
                                db.AddParameter("@PtypeId", szPtypeID);
                                db.AddParameter("@BtypeId", btypeid);
                                DataRow dr = db.ExecuteFirstRowSQL(sql3);
                                // If the supplier has no such row or either price is NULL, the
                                // line uses price 0 and discount 100.
                                if (dr != null && dr["price"] != DBNull.Value && dr["discount"] != DBNull.Value)
                                {
                                    price = Convert.ToDecimal(dr["price"]);
                                    discount = Convert.ToDecimal(dr["discount"]);
                                }
                                else
                                {
                                    price = 0;
                                    discount = 100;
                                }
                            }

                            object sell = 0;
                            db.AddParameter("@PtypeId", szPtypeID);
                            sell = db.ExecuteScalerSQL("SELECT TOP 1 Price FROM dbo.PtypePrice WHERE PriceTypeid='LSSJ1' AND Ptypeid = @PtypeId");
                            if (sell == null || sell == DBNull.Value)
                            {
                                sell = 0;
                            }
                            // The discounted price is price × discount / 100, for example 80 × 90
                            // / 100 = 72.
                            disPrice = discount * price / 100;
                            #endregion


                            db.AddParameter("vchcode", nVchCode); //单据号码
                            db.AddParameter("atypeid", "0000100001"); //账号码
                            db.AddParameter("btypeid", btypeid); //供应商号码
                            db.AddParameter("etypeid", ""); //职员号码
                            db.AddParameter("ktypeid", KtypeID); //仓库号码
                            db.AddParameter("ktypeid2", "");//配出仓库 采购订单，委托进货等情况下使用，用不到赋空值
                            db.AddParameter("PtypeId", szPtypeID);                    //商品代码
                            // The quantity and totals are written as 0 here. They are filled in
                            // afterwards from the detail rows by the UPDATE below.
                            db.AddParameter("Qty", 0);                              //进货数量   
                            db.AddParameter("discount", discount);
                            db.AddParameter("DiscountPrice", disPrice);             
                            db.AddParameter("CostTotal", 0);                        //进货金额   （CostTotal = Qty * CostPrice）
                            db.AddParameter("CostPrice", 0);                        //进货成本价
                            db.AddParameter("Blockno", "");                        //批次号
                            db.AddParameter("goodsno", 0);                         //货号
                            db.AddParameter("Price", price);                        //标准进价（供应商定价）
                            db.AddParameter("total", 0);                            //金额            
                            db.AddParameter("Prodate", ""); //生产日期
                            db.AddParameter("TaxPrice", 0);                         //含税价格
                            db.AddParameter("TaxTotal", 0);                         //含税金额
                            db.AddParameter("Comment", "");                         //备注
                            db.AddParameter("date", AppUtils.GetCruDate());       //操作日期
                            db.AddParameter("usedtype", "1");//产品用途类别：1：内销，2：外贸，3：两用 。生成采购订单不用
                            db.AddParameter("period", 0);  //有效期
                            db.AddParameter("Tax_total", 0); //增值税额
                            db.AddParameter("tax", 0); //增值税率
                            db.AddParameter("discounttotal", 0);          //折扣金额(供应商折扣保存到外文字段里)
                            db.AddParameter("nCostMode", 0);  //库存计价类型
                            db.AddParameter("vchtype", "7");
                            db.AddParameter("unit", "1");
                            db.AddParameter("nOrderCode", 0);
                            db.AddParameter("nOrderDlyCode", 0);
                            db.AddParameter("isover", 0);
                            db.AddParameter("iscomplement", 0);  //(补货单生成订单时使用，紧急补货的原因，传0，不是补货单的话传0
                            db.AddParameter("colorid", szColorID);
                            db.AddParameter("ifsupply", false);
                            db.AddParameter("bargainTotal", 0);
                            db.AddParameter("convert", 0);
                            
                            db.AddParameter("branchid", BranchID);
                            db.AddParameter("opid", operationId);

                            retRecID = db.ExecuteReturnValueProcedure("FZInsertBakDlyOrder");


                            // The size rows for this product and colour are saved with the line id
                            // just returned.
                            fSaveDetail = SaveToBakDlyOrderDetail(0, retRecID, szColorID, szPtypeID, KtypeID, DataInfo, price, disPrice);
                            // If either the line insert or the detail save fails, every detail,
                            // line and master row with this voucher code is deleted. That delete
                            // is committed and -1 is returned, so the order leaves nothing behind.
                            if (retRecID == -1 || fSaveDetail == false)
                            {
                                strSql = "Delete bakdlyorderDetail where DlyOrder in(select DlyOrder From BAKDLYORDER where vchCode = @VchCode) ";
                                strSql = strSql + "Delete BAKDLYORDER where vchCode = @VchCode ";
                                strSql = strSql + "Delete dlyndxorder where vchCode = @VchCode ";
                                db.AddParameter("@VchCode", nVchCode);
                                db.ExecuteNonQuerySQL(strSql);
                                db.CommitTransaction();
                                return -1;
                            }
                            else
                            {
                                // Fills the line's Qty, discount total and bargain total with the
                                // sums of its detail rows. It then runs
                                // FN_BillAudtingCheckReason_Order to set the master's ifaudit
                                // value, and sums Total for the line with id retRecID.
                                strSql = @" UPDATE  BAKDLYORDER SET  Qty=(SELECT  ISNULL(SUM(Qty),0)FROM bakdlyorderDetail WHERE BAKDLYORDER.DlyOrder=bakdlyorderDetail.DlyOrder) ,
                                            discounttotal=(SELECT  ISNULL(SUM(DiscountTotal),0)FROM bakdlyorderDetail WHERE BAKDLYORDER.DlyOrder=bakdlyorderDetail.DlyOrder) ,
                                            BargainTotal=(SELECT  ISNULL(SUM(BargainTotal),0)FROM bakdlyorderDetail WHERE BAKDLYORDER.DlyOrder=bakdlyorderDetail.DlyOrder)
                                            WHERE  Vchcode= @VchCode";
                                strSql += " Declare @AuditFlag int";
                                strSql = strSql + " exec @AuditFlag=FN_BillAudtingCheckReason_Order @VchCode, 0, '00000',1,0";
                                strSql = strSql + " UPDATE DlyNdxOrder SET ifaudit = @AuditFlag WHERE Vchcode = @VchCode";
                                strSql += " UPDATE BakDlyOrder SET Total=(SELECT ISNULL(SUM(Total),0) FROM BakDlyOrderDetail AS bd WHERE bd.DlyOrder=BakDlyOrder.DlyOrder ) WHERE DlyOrder=" + retRecID;
                                db.AddParameter("@VchCode", nVchCode);
                                db.ExecuteNonQuerySQL(strSql);
                                // Counts the lines that were written. Zero leads to the cleanup
                                // below.
                                total++;
                            }

                        }//判断是否写入过
                    }//循环结束

                    
                    // Updates virtual stock for the whole voucher in "dlyorder" mode.
                    _return = ModifyVirtualGoods(db,"dlyorder", nVchCode);
                    // A negative result rolls back the line work and returns -2. This only happens
                    // when the last line id is not -1.
                    if (_return < 0 && retRecID != -1)//处理虚拟库存
                    {
                        db.RollbackTransaction();
                        retRecID = -2;
                        return retRecID;
                    }
                    // If no line was written, the voucher's rows are deleted. -3 is returned after
                    // a rollback unless retRecID is still -1, in which case the delete is
                    // committed and -1 is returned.
                    if (total == 0)
                    {
                        strSql = " Delete bakdlyorderDetail where DlyOrder in(select DlyOrder From BAKDLYORDER where vchCode = @VchCode) ";
                        strSql = strSql + "Delete BAKDLYORDER where vchCode = @VchCode ";
                        strSql = strSql + "Delete dlyndxorder where vchCode = @VchCode ";
                        db.AddParameter("@VchCode", nVchCode);
                        db.ExecuteNonQuerySQL(strSql);
                        if (retRecID != -1 && retRecID != -2)
                        {
                            db.RollbackTransaction();
                            retRecID = -3;//没有数据写入,取消此次写入
                            return retRecID;
                        }
                    }
                    db.CommitTransaction();
                    return retRecID;


                }
                catch
                {
                    db.RollbackTransaction();
                    throw;
                }
            }
        }

        /// <summary>
        /// Inserts one detail row per size for the rows that match the given colour and product. It
        /// uses its own DbHelper and transaction. It returns false when no row matches or an insert
        /// throws.
        /// </summary>
        private bool SaveToBakDlyOrderDetail(int nRow, int nDlyBuyID, int szColorID, string szPtypeID, string szKtypeID, IList DataInfo,decimal price,decimal disprice)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    db.BeginTransaction();
                    IList msglist = new List<IHashObject>();
                    foreach (IHashObject info in DataInfo)
                    {
                        // Colour is compared as an int and product as a string. A row only matches
                        // when both values are equal.
                        int pctypeId = info.GetValue<int>("pctypeid");
                        string ptypeid = info.GetValue<string>("ptypeid");
                        if (pctypeId == szColorID && ptypeid == szPtypeID)
                        {
                            msglist.Add(info);
                        }
                    }
                    if (msglist == null || msglist.Count <= 0)
                        return false;

                    foreach (IHashObject i in msglist)
                    {
                        // The suggested quantity is formatted with the "qty" precision before use.
                        // Each amount is then rounded with the "total" precision.
                        decimal jycgl = Convert.ToDecimal(AppUtils.FormatNumberZeroString(i.GetValue<double>("jycgl"), "qty", 2));                        
                        // For example, a quantity of 5 at price 80 and discounted price 72 gives
                        // Total 400 and DiscountTotal 360. BargainTotal is also set to 360.
                        decimal total = jycgl * price;
                        decimal dtotal = jycgl * disprice;
                        total = Convert.ToDecimal(AppUtils.FormatNumberZeroString(total, "total", 2));
                        dtotal = Convert.ToDecimal(AppUtils.FormatNumberZeroString(dtotal, "total", 2));
                        db.AddParameter("@DlyOrder", nDlyBuyID);
                        // The size id comes from the row's "pstypeid" field.
                        db.AddParameter("@SizeID", Convert.ToString(i["pstypeid"]));
                        db.AddParameter("@ColorID", szColorID);
                        db.AddParameter("@Qty", jycgl);
                        db.AddParameter("@DiscountTotal", dtotal);
                        db.AddParameter("@BargainTotal", dtotal);
                        db.AddParameter("@Total", total);
                        db.ExecuteNonQuerySQL("insert into bakdlyorderDetail(DlyOrder,SizeID,ColorID,QTY,DiscountTotal,BargainTotal,Total) values(@DlyOrder,@SizeID,@ColorID,@Qty,@DiscountTotal,@BargainTotal,@Total)");

                    }
                    db.CommitTransaction();
                    return true;
                }
                catch
                {
                    db.RollbackTransaction();
                    return false;
                }
            }
        }

     
        /// <summary>
        /// Calls FZModifyVirtualGoods for one voucher. The save mode is 2 when cMode equals
        /// "dlyorder" ignoring case, and 1 otherwise. An exception is swallowed and -1 is returned,
        /// which the caller treats as a failed stock update.
        /// </summary>
        private int ModifyVirtualGoods(DbHelper db, string cMode, string nVchCode)
        {
            int nSaveMode = 1;
            if (cMode.ToUpper() == "DLYORDER")
                nSaveMode = 2;
            int retRecID = -1;
            try
            {
                
                db.AddParameter("cmode", cMode);
                db.AddParameter("vchtypeList", "");
                db.AddParameter("vchcode", nVchCode);
                db.AddParameter("type", 1);
                db.AddParameter("savemode", nSaveMode);
                retRecID = db.ExecuteReturnValueProcedure("FZModifyVirtualGoods");//修改虚拟库存数据


                return retRecID;
            }
            catch
            {
                return retRecID;
            }
        }

        /// <summary>
        /// Gets a new voucher number from VchServiceUtils_BaseInfo, passing this service as the
        /// second argument. StartSaveOrder treats an empty string as failure.
        /// </summary>
        [WebMethod]
        public string GetVchNumber(IHashObject Param)
        {
            string retVal = "";
            retVal = VchServiceUtils_BaseInfo.GetVchNumber(Param, this);
            return retVal;
        }

        #endregion
    }


    /// <summary>
    /// Paged grid source. It gets its filters from the page parameters and loads rows from
    /// FN_BuySuggest on the user's connection.
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class BuySuggestListDataSource : XWDbPagerDataSource
    {
        public BuySuggestListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        /// <summary>
        /// Returns null and reports an error when the user's stored formula is an empty string.
        /// Otherwise it runs FN_BuySuggest with the filter parameters. When the user has no
        /// SuggestExpression row at all, the scalar is null and the query still runs.
        /// </summary>
        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            string sql = "SELECT ExpressionContent FROM dbo.SuggestExpression WHERE ETypeId=@ETypeId";
            dbHelper.AddParameter("@ETypeId", AppUtils.UserInfo.UserID);
            object obj = dbHelper.ExecuteScalerSQL(sql);
            if (obj != null && obj.ToString() == "")
            {
                AppUtils.CheckError(true, "您还未设置采购建议量计算公式,无法计算");
                return null;
            }
            else
            {
                string ctypeid = "";
                // A missing or blank branch filter falls back to branch "00001".
                if (queryParams["ctypeid"] == null || queryParams["ctypeid"].ToString() == "")
                {
                    ctypeid = "00001";
                }
                else
                {
                    ctypeid = queryParams["ctypeid"].ToString();
                }
                dbHelper.AddParameter("@StartDate", queryParams["startdate"]);
                dbHelper.AddParameter("@EndDate",queryParams["enddate"]);
                dbHelper.AddParameter("@BranchId", ctypeid);
                dbHelper.AddParameter("@KtypeId", queryParams["ktypeid"]);
                dbHelper.AddParameter("@EtypeId", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("@BTypeId", queryParams["btypeid"]);
                dbHelper.AddParameter("@PTypeId", queryParams["ptypeid"]);

                dbHelper.AddParameter("@PinpaiId", queryParams["pinpaitypeid"]);
                dbHelper.AddParameter("@JijieId", queryParams["jijietypeid"]);
                string saletypeids = "";
                // The sale type filter must be an object array. Its items are joined with commas,
                // so {1, 2, 3} becomes "1,2,3".
                object[] saletypelist = (object[])queryParams["saletype"];
                foreach (object o in saletypelist)
                {
                    saletypeids += o.ToString() + ",";
                }
                dbHelper.AddParameter("@SaleTypeIds", saletypeids.Trim(','));


                dbHelper.AddParameter("@JunliangDay", queryParams["jljsday"]);     
                dbHelper.AddParameter("@IsStop", queryParams["isstop"]);
                DataTable listResult = dbHelper.ExecuteProcedure("FN_BuySuggest");
                return listResult;
            }  
            
        }

        /// <summary>
        /// Names the grid columns that are totalled in the summary row.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("jxl");//进销量
            items.Add("cgsl");//采购数量
            items.Add("cgbhl");//采购补货量
            items.Add("cgdhl");//采购在途订货量
            items.Add("xssl");//销售数量
            items.Add("xsbhl");//销售补货量
            items.Add("xsdhl");//销售在途在订量
            items.Add("xsthl");//销售退货量
            items.Add("phdhl");//盘后在订在途量
            items.Add("phthsql");//盘后退货在通量
            items.Add("zdkcl");//制定库存量
            items.Add("kcyl");//库存预览
        }
    }
}
