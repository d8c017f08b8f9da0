/*
 * Builds the rows of a voucher's goods grid from two sources: a caller-supplied list of type,
 * colour and size items, or rows staged in the FZBS_Vch_Import table for one session. Both loops
 * keep a current row and compare each item with the previous one, so the grid mode decides how
 * items merge. Master mode merges by type, standard mode by type and colour, and detail mode gives
 * every item its own row, with the import path also splitting on price. Each row carries a nested
 * DF_CS list of per-size quantity entries and a running qty total. The shared helpers must run in
 * order: InitRow before FillRow, then price, barcode and supply data.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
    public partial class GoodsBillServiceBase : IGoodsBillService,IDisposable
    {
        #region 1.2.0.0,DataGridView表格方式 
        /// <summary>
        /// 查询子窗体GridBaseInfo基础信息（款码）
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        public virtual IList QueryGridBaseInfo_EntryCode(IHashObject Params)
        {
            // Barcodes are wanted only in detail mode (gridmode defaults to 1 when absent) and
            // only when the user configuration value is "1". When this is false, FillBarCode
            // returns at once.
            bool IncludeBarCode = (Params.GetValue<int>("gridmode", 1) == VchServiceUtils_GridMode.GridMode_Detail
                && AppUtils.CheckUserConfig("syscon", "250", "0") == "1");//是否使用条码
            // Each element is an IHashObject with typeid, colorid and sizeid. Merging only
            // compares an item with the one just before it, so the caller's order decides which
            // items share a row.
            IList types = Params.GetValue<IList>("types");//货品信息款码ID列表
            // isEntryUnique is read only when the key is present, so a missing key means false.
            bool m_EntryUnique = Params.ContainsKey("isEntryUnique") && Params.GetValue<bool>("isEntryUnique");
            // Only types[0] is checked here, so types must hold at least one element when this
            // branch runs. The outcome of CheckUniqueHasOut and its message go to CheckError
            // before any row is built.
            if (m_EntryUnique && VchServiceUtils.UseUniqueManageType)
            {
                IHashObject objType = types[0] as IHashObject;
                string ErrP = "";
                string TypeId = objType.GetValue<string>("typeid");
                int ColorId = objType.GetValue<int>("colorid");
                int SizeId = objType.GetValue<int>("sizeid");
                bool ResultP = VchServiceUtils.CheckUniqueHasOut(Params.GetValue<string>("vchcode", ""), _VchType, Params.GetValue<string>("branchid"), Params.GetValue<string>("branchid2"), Params.GetValue<string>("btypeid"), TypeId, ColorId, SizeId, Params.GetValue<string>("entrycode"), out ErrP);
                VchServiceUtils.CheckError(ResultP, ErrP);
            }
            // objResult and goodsQTYSs carry the current row across loop iterations. They are
            // replaced only when a new row starts, so later items keep adding quantities to the
            // same row.
            IHashObject objResult = new HashObject();
            IHashObjectList Results = new HashObjectList();
            IHashObjectList goodsQTYSs = new HashObjectList();
            IHashObject goodsQTYS1 = new HashObject();
            IHashObjectList objSelect = new HashObjectList();
            IHashObject objPrice = new HashObject();
            // The "previous" markers start at "" and 0, so the first found item opens a row in
            // every mode unless its typeid is "" (and, in standard mode, its colorid is also 0).
            string sTypeId = ""; string sOldTypeId = ""; int iColorId = 0; int iOldColorId = 0; int iSizeId = 0;
            // One qty from Params is applied to every item in types.
            int iQty = Params.GetValue<int>("qty");

            //SQL语句
            string sSQL = "Select " + VchServiceUtils_BaseInfo.GetPtypeFields_EntryCode(_VchType);
            // Placeholders {0}, {1} and {2} take the typeid, colorid and sizeid. The lookup is
            // limited to products returned by FN_GetPowerRangePList for the current user.
            sSQL = sSQL + ",c.colorid,c.[name] as colorname,s.sizeid,s.[name] as sizename ";
            sSQL = sSQL + "From FN_GetPowerRangePList('" + AppUtils.UserInfo.UserID + "','') p, color c, size s ";
            sSQL = sSQL + "Where p.typeid='{0}' and c.colorid={1} and s.sizeid={2} ";
            sSQL = sSQL + "Order By p.typeid,c.[order],s.[order] ";

            //开始处理
            using (DbHelper pDbHelper = AppUtils.CreateDbHelper())
            {
                // Items whose lookup returns nothing hit the continue below before the previous
                // markers change, so they neither add quantities nor affect grouping.
                foreach (IHashObject objType0 in types)
                {
                    IHashObject objType = (IHashObject)objType0;
                    sTypeId = objType.GetValue<string>("typeid");
                    iColorId = objType.GetValue<int>("colorid");
                    iSizeId = objType.GetValue<int>("sizeid");
                    // Single quotes in typeid are doubled before the value goes into the quoted
                    // SQL literal.
                    objSelect = pDbHelper.Select(string.Format(sSQL, (sTypeId ?? "").Replace("'", "''"), iColorId, iSizeId, AppUtils.UserInfo.UserID));
                    if (objSelect == null || objSelect.Count == 0) continue;
                    // Only the first returned row is used as the source for the grid row.
                    IHashObject objTemp = objSelect[0];

                    //生成主界面数据
                    if ((Params.GetValue<int>("gridmode") == VchServiceUtils_GridMode.GridMode_Master && sOldTypeId != sTypeId)
                        || (Params.GetValue<int>("gridmode") == VchServiceUtils_GridMode.GridMode_Standard && (sOldTypeId != sTypeId || iOldColorId != iColorId))
                        || Params.GetValue<int>("gridmode") == VchServiceUtils_GridMode.GridMode_Detail)
                    {
                        // New-row rule, for example with items (A,red,S), (A,red,M), (A,blue,S):
                        // master mode gives one row with three DF_CS entries, standard mode gives
                        // two rows (red, blue), and detail mode gives three rows.
                        objResult = new HashObject();
                        // InitRow must come first because FillRow only copies keys that already
                        // exist. The grid fields therefore decide which query columns reach the
                        // row.
                        QueryGridBaseInfo_InitRow(objResult);
                        QueryGridBaseInfo_FillRow(objTemp, objResult);
                        goodsQTYSs = new HashObjectList();
                        // The DF_CS entry is the same list instance as goodsQTYSs, so quantity
                        // entries appended for later items land in this row.
                        objResult[VchServiceUtils_CSDataField.DF_CS] = goodsQTYSs;
                        objResult["sizegroupid"] = objTemp.GetValue<string>("sizegroupid");
                        //编号，条码信息
                        QueryGridBaseInfo_FillBarCode(objResult, IncludeBarCode);

                        // The row is added to Results before its lists, prices and supply state
                        // are set. Later assignments still show because the same object is
                        // referenced.
                        Results.Add(objResult);

                        // Colour and size lists are attached only when the type changes. A
                        // second-colour row of the same type in standard or detail mode gets none.
                        if (sOldTypeId != sTypeId)
                        {
                            objResult[VchServiceUtils_CSDataField.DF_ColorList] = VchServiceUtils_BaseInfo.GetColor(pDbHelper, objTemp["typeid"].ToString());
                            objResult[VchServiceUtils_CSDataField.DF_SizeList] = VchServiceUtils_BaseInfo.GetSize(pDbHelper, objTemp["typeid"].ToString());
                        }
                        // Prices are looked up again only on a type or colour change. Otherwise
                        // objPrice from the previous item is reused, so detail rows with the same
                        // type and colour share one lookup.
                        if (sOldTypeId != sTypeId || iOldColorId != iColorId)
                        {
                            //填充颜色尺码下拉框、价格数据
                            IHashObject objGoodsPram = new HashObject();
                            objGoodsPram["vchtype"] = Params["vchtype"];
                            objGoodsPram["gridmode"] = Params["gridmode"];
                            objGoodsPram["griddatafield"] = Params["griddatafield"];
                            objGoodsPram["ktypeid"] = Params.GetValue<string>("ktypeid");
                            objGoodsPram["ktypeid2"] = Params.GetValue<string>("ktypeid2", "");
                            objGoodsPram["btypeid"] = Params.GetValue<string>("btypeid");
                            objGoodsPram["btypeid2"] = Params.GetValue<string>("btypeid2", "");
                            objGoodsPram["vipid"] = Params.GetValue<string>("vipid");
                            objGoodsPram["ptypeid"] = sTypeId;
                            objGoodsPram["colorid"] = iColorId;
                            objPrice = QueryGridBaseInfo_GetPrice(objGoodsPram, false);
                            if (m_EntryUnique)
                            {
                                // The trace price replaces the looked-up price when either the
                                // traceprice or the tracediscount is non-zero. For example,
                                // traceprice 200 and tracediscount 80 give price 200, discount 80
                                // and discountprice 200*80/100 = 160.
                                IHashObject objTrace = VchServiceUtils.QueryUniqueTracePrice(_VchType, Params.GetValue<string>("branchid", ""), Params.GetValue<string>("btypeid", ""), sTypeId, iColorId, iSizeId, Params.GetValue<string>("entrycode", ""));
                                if (objTrace != null && (objTrace.GetValue<decimal>("traceprice", 0) != 0 || objTrace.GetValue<decimal>("tracediscount", 0) != 0))
                                {
                                    objPrice["price"] = objTrace.GetValue<decimal>("traceprice");
                                    objPrice["discountprice"] = objTrace.GetValue<decimal>("traceprice") * objTrace.GetValue<decimal>("tracediscount") / 100;
                                    objPrice["discount"] = objTrace.GetValue<decimal>("tracediscount"); ;
                                }
                            }
                        }
                        // This runs for every new row, including rows that reuse the previous
                        // objPrice.
                        QueryGridBaseInfo_FillRowPrice(objPrice, objResult);
                        //调拨供应链处理
                        IHashObject objGoodsParam1 = new HashObject(new string[] { "vchtype", "btypeid", "ptypeid", "colorid" },
                            new object[] { _VchType, Params.GetValue<string>("btypeid"), sTypeId, iColorId });
                        objGoodsParam1.Add("btypeid_issupply", Params.GetValue<string>("btypeid_issupply", ""));
                        objGoodsParam1.Add("phid", Params.GetValue<string>("phid"));
                        // Here phid is passed with no default, unlike the import path, which
                        // defaults it to "0".
                        QueryGridBaseInfo_SetSupply(objGoodsParam1, objResult);
                    }

                    //生成明细数量数据
                    goodsQTYS1 = new HashObject();
                    // Every found item adds one quantity entry to the current row's DF_CS list,
                    // whether or not it opened a new row.
                    goodsQTYS1["typeid"] = sTypeId;
                    goodsQTYS1["colorid"] = iColorId;
                    goodsQTYS1["sizeid"] = iSizeId;
                    goodsQTYS1["qty"] = iQty;
                    goodsQTYSs.Add(goodsQTYS1);
                    // The row's qty is a running sum. In master mode, three sizes with qty 2 give
                    // a row qty of 6.
                    objResult["qty"] = objResult.GetValue<decimal>("qty") + iQty;
                    // The markers are updated only for found items, so the next item is compared
                    // with the last item that produced data.
                    sOldTypeId = sTypeId; iOldColorId = iColorId;
                }
            }

            return (IList)Results;
        }
        /// <summary>
        /// 查询子窗体GridBaseInfo基础信息（导入）
        /// </summary>
        /// <param name="Params"></param>
        /// <returns></returns>
        public virtual IList QueryGridBaseInfo_Import(IHashObject Params)
        {
            // Uses the same barcode rule as the entry-code path.
            bool IncludeBarCode = (Params.GetValue<int>("gridmode", 1) == VchServiceUtils_GridMode.GridMode_Detail
                && AppUtils.CheckUserConfig("syscon", "250", "0") == "1");//是否使用条码
            IHashObject objResult = new HashObject();
            IHashObjectList Results = new HashObjectList();
            IHashObjectList goodsQTYSs = new HashObjectList();
            IHashObject goodsQTYS1 = new HashObject();
            IHashObject objPrice = new HashObject(); ;
            string sessionvchid = Params.GetValue<string>("sessionvchid");
            // The session id has its quotes doubled once and is reused by both the select and the
            // delete.
            string sSafeSessionVchId = (sessionvchid ?? "").Replace("'", "''");
            string sTypeId = ""; string sOldTypeId = ""; int iColorId = 0; int iOldColorId = 0; int iSizeId = 0;
            // Price is part of the grouping key here. fOldPrice starts at 0 like the other
            // markers.
            decimal fPrice = 0; decimal fOldPrice = 0;
            int iQty = 0;
            decimal fQty = 0;
            string sSQL = "";

            //SQL语句
            if (_VchType == "70")
            {
                sSQL = "select " + VchServiceUtils_BaseInfo.GetPtypeFields_EntryCode(_VchType);
                sSQL = sSQL + ",c.colorid,c.[name] as colorname,s.sizeid,s.[name] as sizename,c.[order],s.[order],i.qty as importqty ";
                sSQL = sSQL + "From FN_GetPowerRangePList('" + AppUtils.UserInfo.UserID + "','') p, color c, size s, FZBS_Vch_Import i ";
                sSQL = sSQL + "Where i.SessionVchId='{0}' And p.typeid=i.ptypeid And c.colorid=i.colorid And s.sizeid=i.sizeid ";
                sSQL = sSQL + "Order By p.typeid,c.[order],c.colorid,s.[order] ";
            }
            else
            {
                // Sorting by typeid and then price keeps rows of one type and price adjacent, so
                // the comparison with the previous row can merge them.
                sSQL = "select " + VchServiceUtils_BaseInfo.GetPtypeFields_EntryCode(_VchType);
                sSQL = sSQL + ",c.colorid,c.[name] as colorname,s.sizeid,s.[name] as sizename,c.[order],s.[order],i.price,i.qty as importqty ";
                sSQL = sSQL + "From FN_GetPowerRangePList('" + AppUtils.UserInfo.UserID + "','') p, color c, size s, FZBS_Vch_Import i ";
                sSQL = sSQL + "Where i.SessionVchId='{0}' And p.typeid=i.ptypeid And c.colorid=i.colorid And s.sizeid=i.sizeid ";
                sSQL = sSQL + "Order By p.typeid,i.price,c.[order],c.colorid,s.[order] ";
            }

            //开始处理
            IHashObjectList objSelect = _dbHelper.Select(string.Format(sSQL, sSafeSessionVchId));
            // These are the staged rows for this session, already joined to colour and size
            // records and limited to the user's permitted products.
            foreach (IHashObject objTemp in objSelect)
            {
                sTypeId = objTemp.GetValue<string>("typeid");
                iColorId = objTemp.GetValue<int>("colorid");
                iSizeId = objTemp.GetValue<int>("sizeid");
                fPrice = objTemp.GetValue<decimal>("price");
                fQty = objTemp.GetValue<decimal>("importqty");
                //生成主界面数据
                if ((Params.GetValue<int>("gridmode") == VchServiceUtils_GridMode.GridMode_Master && (sOldTypeId != sTypeId || fOldPrice != fPrice))
                    || (Params.GetValue<int>("gridmode") == VchServiceUtils_GridMode.GridMode_Standard && (sOldTypeId != sTypeId || iOldColorId != iColorId || fOldPrice != fPrice))
                    || Params.GetValue<int>("gridmode") == VchServiceUtils_GridMode.GridMode_Detail)
                {
                    // Adds price to the new-row rule. For example, type A imported at 100 and at
                    // 120 gives two master rows rather than one.
                    objResult = new HashObject();
                    QueryGridBaseInfo_InitRow(objResult);
                    QueryGridBaseInfo_FillRow(objTemp, objResult);
                    goodsQTYSs = new HashObjectList();
                    objResult[VchServiceUtils_CSDataField.DF_CS] = goodsQTYSs;
                    //编号，条码信息
                    QueryGridBaseInfo_FillBarCode(objResult, IncludeBarCode);
                    Results.Add(objResult);

                    // Colour and size lists are attached when the type or the price changes, so
                    // each price-split row of a type carries its own lists.
                    if (sOldTypeId != sTypeId || fOldPrice != fPrice)
                    {
                        objResult[VchServiceUtils_CSDataField.DF_ColorList] = VchServiceUtils_BaseInfo.GetColor(_dbHelper, objTemp["typeid"].ToString());
                        objResult[VchServiceUtils_CSDataField.DF_SizeList] = VchServiceUtils_BaseInfo.GetSize(_dbHelper, objTemp["typeid"].ToString());
                    }
                    // Prices are looked up again when the type, colour or price changes. Otherwise
                    // the previous objPrice is reused.
                    if (sOldTypeId != sTypeId || iOldColorId != iColorId || fPrice != fOldPrice)
                    {
                        //填充颜色尺码下拉框、价格数据
                        IHashObject objGoodsPram = new HashObject();
                        objGoodsPram["vchtype"] = Params["vchtype"];
                        objGoodsPram["gridmode"] = Params["gridmode"];
                        objGoodsPram["griddatafield"] = Params["griddatafield"];
                        objGoodsPram["ktypeid"] = Params.GetValue<string>("ktypeid");
                        objGoodsPram["ktypeid2"] = Params.GetValue<string>("ktypeid2", "");
                        objGoodsPram["btypeid"] = Params.GetValue<string>("btypeid");
                        objGoodsPram["btypeid2"] = Params.GetValue<string>("btypeid2", "");
                        objGoodsPram["vipid"] = Params.GetValue<string>("vipid");
                        objGoodsPram["ptypeid"] = sTypeId;
                        objGoodsPram["colorid"] = iColorId;
                        objPrice = QueryGridBaseInfo_GetPrice(objGoodsPram, false);
                        // A positive imported price overrides the lookup, with discount and
                        // vipdiscount set to 100 so discountprice equals price. For example,
                        // imported 99 gives price 99, discount 100 and discountprice 99, while
                        // retailprice keeps the looked-up value.
                        if (_VchType != "70" && objTemp.GetValue<decimal>("price", 0) > 0)
                        {
                            objPrice["price"] = objTemp.GetValue<decimal>("price");
                            objPrice["discount"] = 100;
                            objPrice["discountprice"] = objTemp.GetValue<decimal>("price");
                            objPrice["vipdiscount"] = 100;
                        }
                    }
                    QueryGridBaseInfo_FillRowPrice(objPrice, objResult);
                    //带出供应链信息
                    IHashObject objGoodsParam1 = new HashObject(new string[] { "vchtype", "btypeid", "ptypeid", "colorid" },
                        new object[] { _VchType, Params.GetValue<string>("btypeid"), sTypeId, iColorId });
                    objGoodsParam1.Add("btypeid_issupply", Params.GetValue<string>("btypeid_issupply", ""));
                    // phid defaults to "0" when absent.
                    objGoodsParam1.Add("phid", Params.GetValue<string>("phid","0"));
                    QueryGridBaseInfo_SetSupply(objGoodsParam1, objResult);
                }
                //带出款码信息
                objResult["sizegroupid"] = objTemp["sizegroupid"].ToString();
                //生成明细数量数据
                goodsQTYS1 = new HashObject();
                // Quantities come from importqty as a decimal, not from Params, so each staged row
                // contributes its own amount.
                goodsQTYS1["typeid"] = sTypeId;
                goodsQTYS1["colorid"] = iColorId;
                goodsQTYS1["sizeid"] = iSizeId;
                goodsQTYS1["qty"] = fQty;
                goodsQTYSs.Add(goodsQTYS1);
                objResult["qty"] = objResult.GetValue<decimal>("qty") + fQty;
                // All three markers, including price, advance after every row so the next row is
                // compared with this one.
                sOldTypeId = sTypeId; iOldColorId = iColorId; fOldPrice = fPrice;
            }

            //删除当前本次的导入数据
            sSQL = "Delete FZBS_Vch_Import Where SessionVchId='{0}' Or ImportTime<cast('{1}' as datetime)";
            // This deletes this session's staged rows and any rows imported before the start of
            // the current date. It runs after the select and even when nothing was read, so a
            // repeat call with the same session id returns an empty list.
            _dbHelper.ExecuteScalerSQL(string.Format(sSQL, sSafeSessionVchId, AppUtils.DateToStr(DateTime.Now.Date)));


            // Rows are returned in the order they were opened, which follows the query's sort
            // order.
            return (IList)Results;
        }
        /// <summary>
        /// 设置GridBaseInfo指定行数据
        /// </summary>
        /// <param name="objResult">数据行</param>
        /// <param name="objType">类型（基本）</param>
        /// <param name="Params">附加参数</param> 
        /// <param name="strOldTypeId">旧类型</param> 
        /// <param name="bIsFillPrice">是否更新价格</param>
        /// <returns></returns>
        public virtual void QueryGridBaseInfo_SetRowData(IHashObject objResult, IHashObject objType, IHashObject Params, string strOldTypeId, bool bIsFillPrice)
        {
            // Builds one row the same way the loops do. It compares with strOldTypeId to decide
            // whether to attach colour and size lists, and reads typeid with ToString, so
            // objType["typeid"] must not be null.
            QueryGridBaseInfo_InitRow(objResult);
            QueryGridBaseInfo_FillRow(objType, objResult);
            if (strOldTypeId != objType["typeid"].ToString())
            {
                objResult[VchServiceUtils_CSDataField.DF_ColorList] = VchServiceUtils_BaseInfo.GetColor(_dbHelper, objType["typeid"].ToString());
                objResult[VchServiceUtils_CSDataField.DF_SizeList] = VchServiceUtils_BaseInfo.GetSize(_dbHelper, objType["typeid"].ToString());
            }
            if (bIsFillPrice)
            {
                // ptypeid and colorid are written into the caller's Params object itself. The
                // singleunit flag of the type is passed as dbUnit.
                Params["ptypeid"] = objType["typeid"].ToString();
                Params["colorid"] = objType.GetValue<int>("colorid", 0);
                IHashObject objPrice = QueryGridBaseInfo_GetPrice(Params, objType.GetValue<bool>("singleunit"));
                QueryGridBaseInfo_FillRowPrice(objPrice, objResult);
            }
            // sizegroupid is set after any price fill and is required, since ToString is called on
            // it.
            objResult["sizegroupid"] = objType["sizegroupid"].ToString();
            //调拨供应链处理
            IHashObject objGoodsParam1 = new HashObject(new string[] { "vchtype", "btypeid", "ptypeid", "colorid" },
                new object[] { _VchType, Params.GetValue<string>("btypeid"), objType["typeid"].ToString(), objType.GetValue<int>("colorid",0) });
            // The supply lookup uses the same keys as the loops, with phid defaulting to "0".
            objGoodsParam1.Add("btypeid_issupply", Params.GetValue<string>("btypeid_issupply", ""));
            objGoodsParam1.Add("phid", Params.GetValue<string>("phid", "0"));
            QueryGridBaseInfo_SetSupply(objGoodsParam1, objResult);
        }
        /// <summary>
        /// 初始化GridBaseInfo行行数据
        /// </summary>
        /// <param name="objResult">新行数据</param>
        /// <returns></returns>
        public virtual void QueryGridBaseInfo_InitRow(IHashObject objResult)
        {
            // Resets the row to exactly one key per grid field, each with a null value, so FillRow
            // and later steps work against a fixed column set.
            objResult.Clear();
            for (int i = 0; i < _GridFields.Count; i++)
                objResult.Add(_GridFields[i].GetValue<string>("datafield"), null);
        }
        /// <summary>
        /// 填充GridBaseInfo行行数据
        /// </summary>
        /// <param name="objType">原始数据行</param>
        /// <param name="objResult">新行数据</param>
        /// <returns></returns>
        public virtual void QueryGridBaseInfo_FillRow(IHashObject objType, IHashObject objResult)
        {
            // The keys are copied to an array first because the loop assigns into objResult, so it
            // does not walk the live key collection while writing.
            string[] sFieldName = new string[objResult.Count];
            objResult.Keys.CopyTo(sFieldName, 0);
            foreach (string S in sFieldName)
            {
                // A source value is copied only when the key exists in objType and is not null.
                // Otherwise the initialised null stays.
                if (S == null) continue;
                else if (objType.ContainsKey(S) && objType[S] != null)
                    objResult[S] = objType[S];
            }
        }
        /// <summary>
        /// 取得GridBaseInfo指定象限的价格数据
        /// </summary>
        /// <param name="Params">指定象限参数(vchType、ktypeId、ktypeId2、typeId、colorId、btypeId、btypeId2,vipid)</param>
        /// <param name="dbUnit">单位数据</param> 
        /// <returns>价格数据</returns>
        public virtual IHashObject QueryGridBaseInfo_GetPrice(IHashObject Params, bool dbUnit)
        {
            // Opens its own DbHelper for each call, apart from any helper the caller holds.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject objPrice = VchServiceUtils_BaseInfo.GetPrice(dbHelper, Params, dbUnit);
                // griddatafield is passed through so the caller can tell which grid column the
                // price belongs to.
                objPrice.Add("griddatafield", Params.GetValue<string>("griddatafield"));
                // Only the presence of billcall is checked. In that case the result is cut down to
                // the five price keys copied by FillRowPrice, and griddatafield is dropped.
                if (Params.ContainsKey("billcall"))//零售单导购代客录单
                {
                    IHashObject objResources = new HashObject();
                    QueryGridBaseInfo_FillRowPrice(objPrice, objResources);
                    return objResources;
                }
                else
                return objPrice;
            }
        }
        /// <summary>
        /// 设置数据网格价格数据
        /// </summary>
        /// <param name="objPrice">价格数据</param>
        /// <param name="objResult">当前行</param>
        /// <returns></returns>
        public virtual void QueryGridBaseInfo_FillRowPrice(IHashObject objPrice, IHashObject objResult)
        {
            // Copies the same five price keys used everywhere in this class. Any other keys in
            // objPrice are ignored.
            objResult["retailprice"] = objPrice["retailprice"];
            objResult["price"] = objPrice["price"];
            objResult["discount"] = objPrice["discount"];
            objResult["discountprice"] = objPrice["discountprice"];
            objResult["vipdiscount"] = objPrice["vipdiscount"];
        }
        /// <summary>
        /// 设置数据网格供应商链数据
        /// </summary>
        /// <param name="Params">附加参数</param>
        /// <param name="objResult">当前行</param>
        /// <returns></returns>
        public virtual void QueryGridBaseInfo_SetSupply(IHashObject Params, IHashObject objResult)
        {
            // When phid is 2, supplystate is set to 0 without a database lookup. Any other value,
            // or a missing key, triggers a GetPtypeIsSupply lookup on a new DbHelper.
            if (Params.ContainsKey("phid") && Params.GetValue<int>("phid",0) == 2)
            {
                objResult["supplystate"] = 0;
            }
            else
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    objResult["supplystate"] = VchServiceUtils_BaseInfo.GetPtypeIsSupply(dbHelper, Params);
                }
            }
        }
        /// <summary>
        /// 设置数据网格编号、裸条码数据
        /// </summary>
        /// <param name="objResult">当前行</param>
        /// <param name="showBarCode">是否显示</param>
        /// <returns></returns>
        public virtual void QueryGridBaseInfo_FillBarCode(IHashObject objResult, bool showBarCode)
        {
            // When showBarCode is true, the row must already hold non-null typeid, colorid and
            // sizeid, because each is converted with ToString.
            if (!showBarCode) return;
            IList ls1 = new List<string>(); ls1.Add(objResult["typeid"].ToString());
            IList ls2 = new List<string>(); ls2.Add(objResult["colorid"].ToString());
            IList ls3 = new List<string>(); ls3.Add(objResult["sizeid"].ToString());
            // Asks for the barcode of a single combination by passing three one-element lists, and
            // uses only the first result.
            IHashObjectList ls = VchServiceUtils_BaseInfo.QueryGridBaseInfo_BarCode(ls1, ls2, ls3);
            if (ls == null || ls.Count == 0) return;
            IHashObject objResult2 = ls[0];
            if (objResult2 == null) return;
            // An empty or missing barcode leaves the row's barcode cell as it was rather than
            // clearing it.
            if (string.IsNullOrEmpty(objResult2.GetValue<string>("barcode"))) return;
            objResult["barcode"] = objResult2.GetValue<string>("barcode");
        }

        #endregion
    }
}
