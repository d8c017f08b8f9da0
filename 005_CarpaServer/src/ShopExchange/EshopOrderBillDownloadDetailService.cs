/*
 * Turns online-shop orders into local accounting bills in two phases. First, a paged grid loads
 * sale or return orders from the shop API. Then a save call writes the chosen rows back as bills.
 * OrderDetailDataSource flattens each order into one row per detail line, resolves each line's SKU
 * remotely and its local product from EshopGoodsInfo, and hides orders that already have a bill of
 * the matching type in BillIndex. MakeBill receives those rows grouped per order, registers
 * product mappings through UpdateGoods, then writes a header through Gp_EshopBillDeal and one
 * detail per row through Gp_EshopBillDealDetail for each bill. The first row of each order group
 * carries the header fields and is changed in place as successive bills are written, so the order
 * of those writes matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.ShopExchange
{
    [NeedLogin]
    public class EshopOrderBillDownloadDetailService:PageService
    {
        /// <summary>
        /// Fills the page context before rendering: the date range labels, the order-type caption,
        /// the grid data source, a product map keyed by OuterId, and flags for the return reason
        /// and for freight.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            base.Context["startdate"] = PageParams.GetValue<DateTime>("startdate").ToShortDateString();
            DateTime enddate = PageParams.GetValue<DateTime>("enddate");
            // The enddate parameter is displayed as the previous day.
            enddate = enddate.AddDays(-1);
            base.Context["enddate"] = enddate.ToShortDateString();
            // Any ordertype other than 0 selects the return/exchange caption, matching DoQuery,
            // which calls the return API for every non-zero value.
            base.Context["ordertype"] = PageParams.GetValue<Int32>("ordertype")==0?"全部已发货单据":"全部退换货单据";
            base.Context["OrderDetailDataSource"] = new OrderDetailDataSource(PageParams);
            IHashObject skucollection = new HashObject();
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                // Loads the local shop-product mappings; OuterId is exposed as usercode and used
                // as the key, so each entry holds EshopId, NumIid, SkuId and GoodsName for one
                // local product code.
                IHashObjectList goodslist = dbhelper.Select("SELECT OuterId AS UserCode,EshopId,NumIid,SkuId,GoodsName FROM EshopGoodsInfo");
                if (goodslist != null)
                {
                    foreach (HashObject hobj in goodslist)
                    {
                        skucollection.Add(hobj.GetValue<string>("usercode"), hobj);
                        continue;
                    }
                }
            }
            DateTime date = DateTime.Now;
            string token = date.ToShortTimeString();
            // 0 for sale orders and 1 for any other order type.
            base.Context["backreason"] = PageParams.GetValue<int>("ordertype")==0?0:1;
            base.Context["EshopGoodsList"] = skucollection;
            // True unless the request's freightdown flag is set; EshopSaleOut reads the same flag
            // again to decide whether a freight bill is written.
            base.Context["IsDownFreight"] = !PageParams.GetValue<bool>("freightdown", false);
        }

        /// <summary>
        /// Saves the selected grid rows as bills and returns 2 when at least one return order was
        /// an exchange, otherwise 1. SaveData maps each key to an object array of row hashes for
        /// one order, and row 0 supplies the header values.
        /// </summary>
        [WebMethod]
        public int MakeBill(IHashObject SaveData)
        {
            // Runs first so that product mappings exist before any bill is written; it throws when
            // the remote registration fails, and then no bill is created.
            UpdateGoods(SaveData);
            HashObject hskuId = new HashObject();
            HashObject hBillId = new HashObject();

            bool blIss=false;
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                // Builds the product map used by every bill write: the key is the ptype UserCode
                // and the value holds ptypeid. Each row's outerid is looked up here, so it must
                // equal a local UserCode. Entries with an empty UserCode are left out, and type
                // '00000' is excluded.
                IHashObjectList slist = dbhelper.Select("SELECT typeId AS ptypeid, UserCode,FullName FROM ptype  WHERE typeId<>'00000'");
                foreach (IHashObject onehash in slist)
                {
                    HashObject hshash = (HashObject)onehash;
                    string usercode = hshash.GetValue<string>("usercode", string.Empty);
                    if (usercode != string.Empty)
                        hskuId.Add(usercode, hshash);
                }

                // Index of existing sale bills keyed by bill type followed by waybill code, e.g.
                // "11" + "A100" gives "11A100".
                IHashObjectList blist = dbhelper.Select("SELECT waybillcode,billtype  FROM BillIndex WHERE BillType=11");
                foreach (IHashObject onehash in blist)
                {
                    HashObject hbhash = (HashObject)onehash;
                    string billtype = hbhash.GetValue<string>("billtype", string.Empty);
                    string waybillcode = hbhash.GetValue<string>("waybillcode", string.Empty);
                    if (billtype != string.Empty && waybillcode != string.Empty)
                        hBillId.Add(billtype + waybillcode, waybillcode);
                }
            }
            foreach (KeyValuePair<string, Object> kvpair in SaveData)
            {
                
                // The cast expects every value to be an object[] whose first element is a
                // HashObject; an empty array fails at datalist[0].
                object[] datalist = (object[])kvpair.Value;
                // ordertype is read from the first row only: 0 writes a sale bill with its fee
                // bills, and any other value writes a return bill.
                if ((datalist[0] as HashObject).GetValue<int>("ordertype") == 0)
                {
                    EshopSaleOut(datalist,hskuId );
                   }
                else
                {
                    bool blis= EshopSaleBack(datalist, hskuId,hBillId);
                    // blIss only moves from false to true, so a single exchange among many orders
                    // makes the result 2.
                    if (blis == true)
                        blIss = blis;
                }
                // A damaged-goods reason adds a loss bill after the order's main bill. That bill
                // rewrites billtype, billcode and billnumberid on the same row objects, so it must
                // stay after the return write.
                if ((datalist[0] as HashObject).GetValue<string>("backreason") == "损坏")
                {
                    EshopMangle(datalist,hskuId );
                }
            }
            if (blIss) return 2; else return 1;
        }

        /// <summary>
        /// Writes a type 11 sale bill for one order, then the optional fee bills: type 36 for
        /// freight, type 158 for the mall fee and type 158 for the cash-on-delivery fee. All of
        /// them are built from the order's first row.
        /// </summary>
        private void EshopSaleOut(object[] datalist,HashObject goodsHash)
        {          
            int numberid = 0;//备份单据ID
            HashObject billdata = datalist[0] as HashObject;
            billdata["billtype"] = 11;//billtype
            // The bill code is the prefix plus the shop order number, e.g. number "A100" gives
            // "XK-A100"; EshopBillDealHead later finds the new bill by this code.
            billdata["billcode"] = "XK-" + billdata.GetValue<string>("number", string.Empty);
            numberid = EshopBillDealHead(billdata,goodsHash);//销售单
            // A zero id means no BillIndex id was read back, and then no details are written for
            // this bill.
            if (numberid != 0)
            {
                foreach (HashObject data in datalist)
                {
                    data["billtype"] = 11;//billtype
                    data["billnumberid"] = numberid;
                    EshopBillDealDetail(data, goodsHash);//销售单明细
                    continue;
                }

            }
            // freligtdata, mallfeedata and codfeedata are the same object as billdata. Each fee
            // block therefore overwrites billtype, billcode, comment, totalall and billnumberid on
            // row 0, after the sale details have already been written.
            HashObject freligtdata = datalist[0] as HashObject;
            // Requires both the page's freightdown flag and a positive freightfee; a freightfee of
            // 0 or a missing one writes nothing.
            if (PageParams.GetValue<bool>("freightdown", false) && freligtdata.GetValue<float>("freightfee", 0) > 0)
            {
                freligtdata["billtype"] = 36;//billtype
                freligtdata["billcode"] = "FY-" + freligtdata.GetValue<string>("number", string.Empty);
                freligtdata["comment"] = "店帐通单据【" + freligtdata.GetValue<string>("number", string.Empty) + "】-物流费用";//comment
                freligtdata["totalall"] = freligtdata.GetValue<float>("freightfee", 0);//totalall
                numberid = EshopBillDealHead(freligtdata,goodsHash);//物流费
                if (numberid != 0)
                {
                    freligtdata["billnumberid"] = numberid;
                    EshopBillDealDetail(freligtdata, goodsHash);//物流费明细
                }
            }
            HashObject mallfeedata = datalist[0] as HashObject;
            // Writes a mall fee bill only when mallfeetotal is positive; DealSaleBIll copies that
            // value from the order's mallfee.
            if (mallfeedata.GetValue<float>("mallfeetotal", 0) > 0)
            {
                mallfeedata["billtype"] = 158;//billtype
                mallfeedata["billcode"] = "XJFY-" + mallfeedata.GetValue<string>("number", string.Empty);
                mallfeedata["comment"] = "店帐通单据【" + mallfeedata.GetValue<string>("number", string.Empty) + "】-商城扣费";//comment
                mallfeedata["totalall"] = mallfeedata.GetValue<float>("mallfeetotal", 0);//totalall
                // Both the header totalall and the detail total are set, so the header and its
                // single detail carry the same amount.
                mallfeedata["total"] = mallfeedata.GetValue<float>("mallfeetotal", 0);//total
                numberid = EshopBillDealHead(mallfeedata,goodsHash);//商城扣费
                if (numberid != 0)
                {
                    mallfeedata["billnumberid"] = numberid;
                    EshopBillDealDetail(mallfeedata, goodsHash);//商城扣费明细
                }
            }
            HashObject codfeedata = datalist[0] as HashObject;
            // Writes a cash-on-delivery fee bill only when codfee is positive.
            if (codfeedata.GetValue<float>("codfee", 0) > 0)
            {
                codfeedata["billtype"] = 158;//billtype
                codfeedata["billcode"] = "XJFY-" + codfeedata.GetValue<string>("number", string.Empty);
                codfeedata["comment"] = "店帐通单据【" + codfeedata.GetValue<string>("number", string.Empty) + "】-货到付款费用";//comment
                codfeedata["totalall"] = codfeedata.GetValue<float>("codfee", 0);//totalall
                codfeedata["total"] = codfeedata.GetValue<float>("codfee", 0);//total
                numberid = EshopBillDealHead(codfeedata,goodsHash);//货到付款费用
                if (numberid != 0)
                {
                    codfeedata["billnumberid"] = numberid;
                    EshopBillDealDetail(codfeedata, goodsHash);//货到付款费用明细
                }
            }

        }

        /// <summary>
        /// Writes a type 45 return bill for one order and reports whether the order's first row has
        /// backreason 换货. Every row gets a comment built from the source sale order code
        /// srcsendvchcode.
        /// </summary>
        private bool EshopSaleBack(object[] datalist, HashObject goodsHash,HashObject BillHash)
        {   
            int numberid =0;//备份单据ID
            HashObject billdata = datalist[0] as HashObject;
            billdata["billtype"] = 45;//billtype
            billdata["billcode"] = "XT-" + billdata.GetValue<string>("number", string.Empty);
            // e.g. srcsendvchcode "S1" gives the comment 店帐通单据【S1】-退货单.
            billdata["comment"] = "店帐通单据【" + billdata.GetValue<string>("srcsendvchcode", string.Empty) + "】-退货单";
            numberid = EshopBillDealHead(billdata, goodsHash );//退货单
            if (numberid != 0)
            {
                foreach (HashObject data in datalist)
                {
                    data["comment"] = "店帐通单据【" + billdata.GetValue<string>("srcsendvchcode", string.Empty) + "】-退货单";
                    data["billtype"] = 45;//billtype
                    data["billnumberid"] = numberid;
                    EshopBillDealDetail(data, goodsHash);//退货单明细
                    continue;
                }

            }
            string destsendvchcode=billdata.GetValue<string>("destsendvchcode", "0");
            // The flag reflects the first row only; MakeBill turns any true into a result of 2.
            if (billdata.GetValue<string>("backreason", string.Empty) == "换货")
                return true;
            else
                return false;
        }
       
        /// <summary>
        /// Writes a type 9 loss bill for one order. It reuses the row objects the return bill has
        /// just stamped and overwrites their billtype, billcode and billnumberid.
        /// </summary>
        private void EshopMangle(object[] datalist,HashObject goodsHash)
        {
            int numberid;//备份单据ID
            HashObject billdata = datalist[0] as HashObject;
            billdata["billcode"] = billdata.GetValue<string>("vchcode", string.Empty);
            billdata["billtype"] = 9;
            // The final code is "BS-" plus the order number, e.g. "BS-A100".
            billdata["billcode"] = "BS-" + billdata.GetValue<string>("number", string.Empty);
            billdata["comment"] = "店帐通单据【" + billdata.GetValue<string>("number", string.Empty) + "】-报损单";
            numberid = EshopBillDealHead(billdata,goodsHash );//报损单
            if (numberid != 0)
            {
                foreach (HashObject data in datalist)
                {
                    // billdata is row 0, so its comment is emptied before its detail is written on
                    // the first pass; the other rows keep the comment the return bill gave them.
                    billdata["comment"] = "";
                    data["billtype"] = 9;//billtype
                    data["billnumberid"] = numberid;
                    EshopBillDealDetail(data, goodsHash);//报损单明细
                    continue;
                }

            }
        }

        /// <summary>
        /// Writes one bill header through Gp_EshopBillDeal and returns its BillNumberId, read back
        /// from BillIndex by type and code. Callers treat 0 as a missing header and skip the
        /// details.
        /// </summary>
        private int EshopBillDealHead(IHashObject SaveData, HashObject goodsHash)
        {
            IHashObject hash = new HashObject();
            // The bill date and check date are the current server date, not the order date.
            hash.Add("BillDate", DateTime.Now.ToShortDateString());
            hash.Add("BillCode", SaveData.GetValue<string>("billcode", string.Empty));
            hash.Add("VchCode", SaveData.GetValue<string>("vchcode", string.Empty));
            hash.Add("BillType", SaveData.GetValue<int>("billtype"));
            // The header comment comes from the row's summary field.
            hash.Add("Comment", SaveData.GetValue<string>("summary", string.Empty));
            // The product id comes from the ptype map through the row's outerid, so that key is
            // expected to exist.
            hash.Add("Ptypeid", goodsHash.GetValue<HashObject>(SaveData.GetValue<string>("outerid")).GetValue<string>("ptypeid"));
            hash.Add("ETypeid", SaveData.GetValue<string>("etypeid", string.Empty));
            hash.Add("KTypeid", SaveData.GetValue<string>("kouterid", string.Empty));
            hash.Add("Total", SaveData.GetValue<float>("totalall", 0));
            hash.Add("Qty", SaveData.GetValue<float>("qtytotal", 0));
            hash.Add("CheckTime", DateTime.Now.ToShortDateString());
            hash.Add("ExpressFee", SaveData.GetValue<float>("expressfee", 0));
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                // The bill type is read as text and placed unquoted in the query, while the bill
                // code is quoted and quote-doubled. For example, type 11 and code XK-A100 give
                // BillType=11 AND BillCode='XK-A100'.
                string billtype = SaveData.GetValue<string>("billtype");
                dbhelper.ExecuteNonQueryProcedure("Gp_EshopBillDeal", hash);
                
                // ISNULL turns a null BillNumberId into 0, which callers read as a failed header.
                return dbhelper.ExecuteIntSQL("SELECT ISNULL(BillNumberId,0)  FROM BillIndex WHERE BillType=" + EscapeSql(billtype) + " AND BillCode='" + EscapeSql(SaveData.GetValue<string>("billcode")) + "'");
                

            }

        }

        /// <summary>
        /// Writes one bill detail through Gp_EshopBillDealDetail, linked to its header by
        /// BillNumberId; each call opens its own connection.
        /// </summary>
        private  void EshopBillDealDetail(IHashObject SaveData,HashObject goodsHash)
        {
            IHashObject hash = new HashObject();
            hash.Add("BillType", SaveData.GetValue<int>("billtype"));
            hash.Add("BillNumberId", SaveData.GetValue<int>("billnumberid"));
            // Uses the same ptype lookup as the header, keyed by this row's outerid, so each
            // detail line can point at a different product.
            hash.Add("Ptypeid", goodsHash.GetValue<HashObject>(SaveData.GetValue<string>("outerid")).GetValue<string>("ptypeid"));
            hash.Add("KTypeid", SaveData.GetValue<string>("kouterid", string.Empty));
            hash.Add("Total", SaveData.GetValue<float>("total", 0));
            hash.Add("Qty", SaveData.GetValue<float>("qty", 0));
            hash.Add("Price", SaveData.GetValue<float>("price", 0));
            hash.Add("Expressfee", SaveData.GetValue<float>("expressfee", 0));
            hash.Add("Freightfee", SaveData.GetValue<float>("freightfee", 0));
            hash.Add("Comment", SaveData.GetValue<string>("comment", string.Empty));
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
               dbhelper.ExecuteNonQueryProcedure("Gp_EshopBillDealDetail",hash);
            }

        }
        /// <summary>
        /// Paged grid source: each query calls the shop API and returns an in-memory DataTable with
        /// one row per order detail line.
        /// </summary>
        [Serializable()]
        public class OrderDetailDataSource : XWDbPagerDataSource
        {
            public OrderDetailDataSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                // The page parameters are kept and read on each query for ordertype, the date
                // range and paging.
                this.queryParams = pageParams;
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                //总单据数据
                HashObject billHash = new HashObject();
                // Index of existing sale (11) and return (45) bills keyed by type plus
                // waybillcode. The deal methods look up type plus shop vchcode here, so a bill
                // whose waybillcode equals an order's vchcode marks that order as already
                // downloaded.
                IHashObjectList blist = dbHelper.Select("SELECT waybillcode,billtype  FROM BillIndex WHERE BillType IN (45,11)");
                foreach (IHashObject onehash in blist)
                {
                    HashObject hbhash = (HashObject)onehash;
                    string billtype = hbhash.GetValue<string>("billtype", string.Empty);
                    string waybillcode = hbhash.GetValue<string>("waybillcode", string.Empty);
                    if (billtype != string.Empty && waybillcode != string.Empty)
                        billHash.Add(billtype + waybillcode, waybillcode);
                }

                //识别单据
                HashObject skuHash = new HashObject();//sku集
                // Local mappings are joined to ptype so each carries the local product id and full
                // name; a mapping whose OuterId matches no ptype UserCode drops out.
                IHashObjectList goodslist = dbHelper.Select("SELECT EshopId,NumIid,SkuId,OuterId,typeId AS ptypeid,FullName,GoodsName FROM EshopGoodsInfo JOIN ptype ON UserCode=OuterId");
                // Sale and return grids share this column set; the return-only columns stay empty
                // on sale rows.
                DataTable dt = new DataTable();
                dt.Columns.Add("datetime", typeof(String));
                dt.Columns.Add("ordertype", typeof(int));
                dt.Columns.Add("eshopid", typeof(String));
                dt.Columns.Add("vchcode", typeof(String));
                dt.Columns.Add("number", typeof(String));
                dt.Columns.Add("summary", typeof(String));
                dt.Columns.Add("totalall", typeof(Single));
                dt.Columns.Add("kouterid", typeof(String));
                dt.Columns.Add("etypeid", typeof(String));
                dt.Columns.Add("title", typeof(String));
                dt.Columns.Add("numiid", typeof(String));
                dt.Columns.Add("expressfee", typeof(Single));
                dt.Columns.Add("freightfee", typeof(String));
                dt.Columns.Add("mallfee", typeof(String));
                dt.Columns.Add("mallfeetotal", typeof(String));   
                dt.Columns.Add("ptypeid", typeof(String));
                dt.Columns.Add("fullname", typeof(String));
                dt.Columns.Add("props", typeof(String));
                dt.Columns.Add("propsname", typeof(String));
                dt.Columns.Add("skuid", typeof(String));
                dt.Columns.Add("outerid", typeof(String));
                dt.Columns.Add("qty", typeof(Single));
                dt.Columns.Add("price", typeof(Single));
                dt.Columns.Add("total", typeof(Single));

                dt.Columns.Add("backreason", typeof(String));
                dt.Columns.Add("srcsendvchcode", typeof(String));
                dt.Columns.Add("backtype", typeof(Int32));
                dt.Columns.Add("backtypename", typeof(String));
                dt.Columns.Add("srcvchcodeisload", typeof(String));
                dt.Columns.Add("destsendvchcode", typeof(String));

                // Supplies page "1" for pageno before the API call.
                queryParams.CheckSetValue("pageno", "1");
                HashObject result = null;
                // ordertype 0 downloads shipped sale orders; any other value downloads return
                // orders.
                if(queryParams.GetValue<int>("ordertype")==0)
                {
                    result = EshopAppUtils.EshopMethodAPI(queryParams, EshopAppUtils.MethodName.SellOrderDownLoad);
                    DealSaleBIll(result,dt,goodslist,billHash);
                }
                else
                {
                    result = EshopAppUtils.EshopMethodAPI(queryParams, EshopAppUtils.MethodName.GetGoodsRetrunBill);
                    DealBackBIll(result, dt, goodslist,billHash);
                }
                

                return dt;
            }
            
            /// <summary>
            /// Flattens the sale-order response into grid rows; a non-zero code or a missing
            /// eshoporders key throws with the API's msg.
            /// </summary>
            private void DealSaleBIll(HashObject result, DataTable dt, IHashObjectList goodsHash,HashObject BillHash)
            {
               if (result.GetValue<int>("code") == 0 && result.ContainsKey("eshoporders"))
                {
                    ArrayList orders = result.GetValue<ArrayList>("eshoporders");
                    foreach (Object eorder in orders)
                    {
                        HashObject one = (HashObject)eorder;
                        
                        ArrayList detailarr = one.GetValue<ArrayList>("details");
                        // One row per detail line; order header values such as number, totals and
                        // fees are repeated on every row of that order.
                        foreach (Object detailobj in detailarr)
                        {
                            HashObject detail = (HashObject)detailobj;
                            string aouterid = detail.GetValue<string>("outerid", string.Empty);
                            DataRow dr = dt.NewRow();
                            dr["datetime"] = one.GetValue<string>("date");
                            dr["number"] = one.GetValue<string>("number");
                            dr["ordertype"] = queryParams.GetValue<int>("ordertype");
                            dr["vchcode"] = one.GetValue<string>("vchcode");

                            dr["summary"] = one.GetValue<string>("summary");
                            dr["totalall"] = one.GetValue<float>("total");
                            // The order-level mallfee goes into mallfeetotal, while the mallfee
                            // column later takes the line's own mallfee.
                            dr["mallfeetotal"] = one.GetValue<float>("mallfee");
                            // A missing auditor code or warehouse code falls back to "00001".
                            dr["etypeid"] = one.GetValue<string>("auditorouterid", "00001");
                            dr["kouterid"] = one.GetValue<string>("kouterid", "00001");
                            dr["expressfee"] = one.GetValue<float>("customerfreightfee", 0);
                            dr["freightfee"] = one.GetValue<float>("freightfee", 0);

                            dr["title"] = detail.GetValue<string>("title");
                            dr["qty"] = detail.GetValue<float>("qty");
                            dr["price"] = detail.GetValue<float>("price");
                            dr["total"] = detail.GetValue<float>("total");

                            // A missing numiid defaults to "0", which marks a line without an
                            // online listing.
                            string numiid = detail.GetValue<string>("numiid", "0");
                            string eshopid = one.GetValue<string>("eshopid", string.Empty);
                            dr["numiid"] = numiid;
                            dr["eshopid"] = eshopid;
                            // Makes one remote SKU request per detail line.
                            HashObject skus = GetSkus(eshopid,numiid,aouterid);
                            // A listed line whose SKU cannot be resolved is dropped from the grid;
                            // a line with numiid "0" is kept with skuid "0".
                            if (skus.Count == 0 && numiid!="0")
                            {
                                continue;
                            }
                            string skuid= skus.GetValue<string>("skuid", "0");
                                dr["mallfee"] = detail.GetValue<float>("mallfee", 0);
                                dr["skuid"] = skuid;
                                dr["props"] = skus.GetValue<string>("props",string.Empty);
                                dr["propsname"] = skus.GetValue<string>("propsname",string.Empty);
                                string title = detail.GetValue<string>("title",string.Empty);
                                // Maps the listing to a local product; with no saved mapping,
                                // outerid, ptypeid and fullname stay empty.
                                HashObject rethash = IsSavedGoods(goodsHash, eshopid, numiid, skuid,title);
                                dr["outerid"] = rethash.GetValue<string>("outerid");
                                dr["ptypeid"] = rethash.GetValue<string>("ptypeid");
                                dr["fullname"] = rethash.GetValue<string>("fullname");
                                // Keeps the row only when no sale bill (type 11) has this order's
                                // vchcode as its waybill code, e.g. key "11V9".
                                if (!BillHash.ContainsKey("11" + one.GetValue<string>("vchcode")))
                                    dt.Rows.Add(dr);
                            
                        }
                    }
                }
                else
                {
                    throw new MessageException(result.GetValue<string>("msg"));
                }
            }

            /// <summary>
            /// Asks the shop API for one listing's SKUs and returns the one whose outerid matches.
            /// A match gives skuid, props and propsname. A listing with no SKUs gives skuid "0" and
            /// empty props. No ptyps, an empty ptyps list, or SKUs without a match give an empty
            /// hash.
            /// </summary>
            public static HashObject GetSkus(string eshopid, string numiid, string outerid)
            {
                HashObject retHash = new HashObject();
                HashObject SkuParams = new HashObject();
                
                SkuParams["eshopid"] = eshopid;
                SkuParams["iids"] = numiid;
                HashObject skusresult = EshopAppUtils.EshopMethodAPI(SkuParams, EshopAppUtils.MethodName.GetGoodsSku);
                if (skusresult.ContainsKey("ptyps"))
                {
                    ArrayList list = skusresult.GetValue<ArrayList>("ptyps");
                    if (list != null && list.Count > 0)
                    {
                        // Only the first entry of ptyps is read; a single numiid is sent in iids.
                        HashObject oneobj = list[0] as HashObject;

                        ArrayList skuobjarr = oneobj.GetValue<ArrayList>("skus");
                        foreach (HashObject skuobj in skuobjarr ?? new ArrayList())
                        {
                            // If several SKUs share the outerid, the last one wins.
                            if (skuobj.GetValue<string>("outerid") == outerid)
                            {

                                retHash["skuid"] = skuobj.GetValue<string>("skuid");
                                retHash["props"] = skuobj.GetValue<string>("props");
                                retHash["propsname"] = skuobj.GetValue<string>("propsname");
                            }
                        }
                        // A listing with no SKU list is treated as a single item: skuid "0" and
                        // empty props.
                        if (skuobjarr == null || skuobjarr.Count == 0)
                        {
                            retHash["skuid"] = "0";
                            retHash["props"] = string.Empty;
                            retHash["propsname"] = string.Empty;
                        }
                    }
                }
                return retHash;
            }

            /// <summary>
            /// Flattens the return-order response into grid rows shaped like the sale rows, adding
            /// source-order, reason and return-type columns; a failed response throws with msg.
            /// </summary>
            private void DealBackBIll(HashObject result, DataTable dt, IHashObjectList goodsHash,HashObject BillHash)
            {
                if (result.GetValue<int>("code") == 0 && result.ContainsKey("eshoporders"))
                {

                    ArrayList orders = result.GetValue<ArrayList>("eshoporders");
                    foreach (Object eorder in orders)
                    {
                        HashObject one = (HashObject)eorder;
                       
                        ArrayList detailarr = one.GetValue<ArrayList>("details");
                        foreach (Object detailobj in detailarr)
                        {
                            HashObject detail = (HashObject)detailobj;
                            string aouterid = detail.GetValue<string>("outerid", string.Empty);
                            DataRow dr = dt.NewRow();

                            // Return dates are parsed as DateTime and shortened, while sale dates
                            // are copied as text.
                            dr["datetime"] = one.GetValue<DateTime>("date").ToShortDateString();

                            dr["number"] = one.GetValue<string>("number");
                            dr["ordertype"] = queryParams.GetValue<int>("ordertype");
                            dr["vchcode"] = one.GetValue<string>("vchcode");
                             string vchcode = one.GetValue<string>("srcsendvchcode");
                            dr["srcsendvchcode"] = vchcode;
                            // Shows whether the source sale order already has a type 11 bill,
                            // looked up as "11" + srcsendvchcode.
                            dr["srcvchcodeisload"] = BillHash.ContainsKey("11"+vchcode)==true?"已下载":"未下载";
                            dr["destsendvchcode"] = one.GetValue<string>("destsendvchcode", "0");
                            dr["summary"] = one.GetValue<string>("comment");
                            dr["totalall"] = one.GetValue<float>("total");
                            dr["etypeid"] = one.GetValue<string>("eouterid", "00001");
                            dr["kouterid"] = one.GetValue<string>("kouterid", "00001");
                            // Reason codes 0 to 4 map to fixed labels; any other value, including
                            // a missing one (-1), gets the same label as 4.
                            switch (one.GetValue<int>("backreason", -1))
                            {
                                case 0:
                                    dr["backreason"] = "无理由"; break;
                                case 1:
                                    dr["backreason"] = "质量问题"; break;
                                case 2:
                                    dr["backreason"] = "损坏"; break;
                                case 3:
                                    dr["backreason"] = "漏发"; break;
                                case 4:
                                    dr["backreason"] = "错发"; break;
                                default:
                                    dr["backreason"] = "错发"; break;
                            }
                            dr["backtype"] = one.GetValue<int>("backtype",-1);
                            // backtype 0 is labelled 退货; every other value, including a missing
                            // one, is labelled 换货.
                            dr["backtypename"] = one.GetValue <int>("backtype", -1)==0?"退货":"换货";
                            dr["expressfee"] = one.GetValue<float>("customerfreightfee", 0);
                            dr["freightfee"] = one.GetValue<float>("freightfee", 0);
                            dr["mallfee"] = one.GetValue<float>("mallfee", 0);


                            dr["title"] = detail.GetValue<string>("title");
                            dr["qty"] = detail.GetValue<float>("qty");
                            dr["price"] = detail.GetValue<float>("price");
                            dr["total"] = detail.GetValue<float>("total");


                            dr["eshopid"] = one.GetValue<string>("eshopid");
                            string numiid = detail.GetValue<string>("numiid", "0");
                            string eshopid = one.GetValue<string>("eshopid", string.Empty);
                            dr["numiid"] = numiid;
                            dr["eshopid"] = eshopid;
                            HashObject skus = GetSkus(eshopid, numiid, aouterid);
                            // Same rule as for sales: unresolved listed lines are dropped, and
                            // lines with numiid "0" are kept.
                            if (skus.Count == 0 && numiid != "0")
                            {
                                continue;
                            }
                            string skuid = skus.GetValue<string>("skuid", "0");

                            dr["skuid"] = skuid;
                            dr["props"] = skus.GetValue<string>("props", string.Empty);
                            dr["propsname"] = skus.GetValue<string>("propsname", string.Empty);
                            string title = detail.GetValue<string>("title", string.Empty);
                            HashObject rethash = IsSavedGoods(goodsHash, eshopid, numiid, skuid, title);
                            dr["outerid"] = rethash.GetValue<string>("outerid");
                            dr["ptypeid"] = rethash.GetValue<string>("ptypeid");
                            dr["fullname"] = rethash.GetValue<string>("fullname");
                            // Kept only while no return bill (type 45) carries this return's
                            // vchcode.
                            if(!BillHash.ContainsKey("45" + one.GetValue<string>("vchcode")))
                            dt.Rows.Add(dr);

                        }
                    }
                }
                else
                {
                    throw new MessageException(result.GetValue<string>("msg"));
                }
            }

            /// <summary>
            /// Scans the local mappings for an exact match on shop id, listing id, SKU id and goods
            /// name; the last match wins, and no match returns empty outerid, fullname and ptypeid.
            /// For example, a line with skuid "0" matches only mappings saved with SkuId "0".
            /// </summary>
            private HashObject IsSavedGoods(IHashObjectList goodslist, string eshopid, string numiid, string skuid,string goodsname)
            {
                HashObject ret = new HashObject();
                ret["outerid"] = string.Empty; ret["fullname"] = string.Empty; ret["ptypeid"] = string.Empty;
                foreach (HashObject one in goodslist)
                {
                    if (one.GetValue<string>("eshopid") == eshopid
                        && one.GetValue<string>("numiid") == numiid
                        && one.GetValue<string>("skuid") == skuid && one.GetValue<string>("goodsname")==goodsname)
                    {
                        ret["outerid"] = one.GetValue<string>("outerid");
                        ret["fullname"] = one.GetValue<string>("fullname");
                        ret["ptypeid"] = one.GetValue<string>("ptypeid");
                    }                
                }
                return ret;
            }
        }

        /// <summary>
        /// Registers the products of all saved rows. Rows with a listing are sent to
        /// SettingEshopGoodsInfo, and SaveGoodsLocal writes the items it returns, plus the rows
        /// with numiid "0", to EshopGoodsInfo.
        /// </summary>
        private void UpdateGoods(IHashObject SaveData)
        {
            HashObjectList tokenlist = new HashObjectList();
            HashObjectList interrupted = new HashObjectList();
            foreach (KeyValuePair<string, Object> kvpair in SaveData)
            {
                object[] datalist = (object[])kvpair.Value;

                foreach (HashObject data in datalist)
                {
                    string fullname = data.GetValue<string>("fullname", string.Empty); string eshopid = data.GetValue<string>("eshopid", string.Empty);
                    string outerid = data.GetValue<string>("outerid", string.Empty);
                    string numiid = data.GetValue<string>("numiid", string.Empty);
                    string skuid = data.GetValue<string>("skuid", string.Empty); string props = data.GetValue<string>("props", string.Empty);
                    // An empty skuid is looked up again through GetSkus, and an unresolved lookup
                    // gives "0".
                    if (skuid == string.Empty) { //单品
                   
                     HashObject skus = OrderDetailDataSource.GetSkus(eshopid, numiid, outerid);
                     skuid= skus.GetValue<string>("skuid","0");
                    props = skus.GetValue<string>("props",string.Empty);
                    }
                    // Rows with numiid "0" are saved locally only and are never sent in the remote
                    // call.
                    if (numiid == "0")
                    {
                        interrupted.Add(data); continue;
                    }
                    // A row missing any of fullname, eshopid, outerid or numiid is neither
                    // registered nor saved.
                    if (fullname != string.Empty && eshopid != string.Empty && outerid != string.Empty && numiid != string.Empty)
                    {
                        HashObject onetoken = new HashObject();
                        onetoken["outerid"] = outerid;
                        onetoken["eshopid"] = eshopid;
                        onetoken["numiid"] = numiid;
                        onetoken["props"] = props;
                        onetoken["skuid"] = skuid;
                        tokenlist.Add(onetoken);
                    }
                }
            }
            if (tokenlist.Count != 0)
            {
                // All mappings go in one request as a JSON array of outerid, eshopid, numiid,
                // props and skuid.
                string datastr = JavaScriptSerializer.CreateInstance().Serialize(tokenlist);
                HashObject param = new HashObject();
                param["datastr"] = datastr;
                HashObject addresult = EshopAppUtils.EshopMethodAPI(param, EshopAppUtils.MethodName.SettingEshopGoodsInfo);
                // On success each returned item is queued for local saving. A failure throws with
                // msg before local saving, so the numiid "0" rows are not saved either.
                if(addresult.GetValue<int>("code")== 0 && addresult.ContainsKey("ptypeouteridress"))
                {
                    ArrayList arr =addresult.GetValue<ArrayList>("ptypeouteridress");
                    foreach (Object aobj in arr)
                    {
                        HashObject oneobj = aobj as HashObject;
                        interrupted.Add(oneobj);
                    }
                }
                else
                {
                    throw new MessageException(addresult.GetValue<string>("msg"));
                }
            }
            // Runs even when no remote call was needed.
            SaveGoodsLocal(interrupted);
        }

        /// <summary>
        /// Upserts mappings into EshopGoodsInfo with one SQL script per item. The script first
        /// removes any row with the same OuterId and any row with the same shop, SKU, listing and
        /// name, then inserts, so an OuterId and a listing key each map to at most one row.
        /// </summary>
        private void SaveGoodsLocal(HashObjectList goodslist)
        {
            StringBuilder sb = new StringBuilder();
            string sqlvalue = @"IF EXISTS(SELECT *  FROM EshopGoodsInfo WHERE OuterId='#OuterId')
	                                    DELETE EshopGoodsInfo  WHERE OuterId='#OuterId'
                               IF EXISTS(SELECT *  FROM EshopGoodsInfo WHERE EshopId='#EshopId'  AND SkuId='#SkuId' AND NumIid='#NumIid' AND GoodsName='#FullName')
	                                    DELETE EshopGoodsInfo  WHERE EshopId='#EshopId'  AND SkuId='#SkuId' AND NumIid='#NumIid' AND GoodsName='#FullName'
                               INSERT  INTO EshopGoodsInfo( EshopId, NumIid, OuterId, SkuId,GoodsName )VALUES  ( '#EshopId','#NumIid','#OuterId','#SkuId','#FullName')";
            foreach (HashObject data in goodslist)
                {
                    //插入商货本地表
                    string eshopid = data.GetValue<string>("eshopid", string.Empty);
                    // A missing numiid or skuid defaults to "0", the same value used for
                    // single-item listings.
                    string numiid = data.GetValue<string>("numiid", "0");
                    string outerid = data.GetValue<string>("outerid", string.Empty);
                    string skuid = data.GetValue<string>("skuid", "0");
                    // The goods name comes from title, so it matches the title that IsSavedGoods
                    // compares against.
                    string goodsname = data.GetValue<string>("title");
                    // Items without an eshopid or an outerid are skipped.
                    if (eshopid != string.Empty && outerid != string.Empty)
                    {    
                        string temp = sqlvalue;
                        // Each value is quote-doubled before it is placed inside the quoted
                        // placeholders.
                        temp = temp.Replace("#EshopId", EscapeSql(eshopid)); temp = temp.Replace("#OuterId", EscapeSql(outerid)); temp = temp.Replace("#NumIid", EscapeSql(numiid)); temp = temp.Replace("#SkuId", EscapeSql(skuid)); temp = temp.Replace("#FullName", EscapeSql(goodsname));
                        sb.AppendLine(temp);
                    }
                    if (sb.Length != 0)
                    {
                        using (DbHelper dbhelper = AppUtils.CreateDbHelper())
                        {
                            string strsql= sb.ToString();
                            dbhelper.ExecuteNonQuerySQL(sb.ToString());
                        }
                    }
                }
        }

        /// <summary>
        /// Doubles single quotes for use inside a SQL string literal, e.g. O'Neil becomes O''Neil;
        /// null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private string MakeBillCode(int billtype, IHashObject data)
        {
            string code = string.Empty;
            DateTime date = data.GetValue<DateTime>("datetime");
            // Month and day are unpadded, e.g. the fifth day of March gives "3" and "5".
            string month = date.Month.ToString(); string day = date.Day.ToString();

            string billflag = string.Empty;//单据标识
            // Types 11, 36, 45, 160 and 9 get a prefix; any other type passes an empty BillFlag.
            switch (billtype)
            {
                case 11://销售出库单
                    {
                        billflag = "XK";
                        break;
                    }
                case 36://物流费
                    {
                        billflag = "FY";
                        break;
                    }
                case 45://退货单
                    {
                        billflag = "XT";
                        break;
                    }
                case 160://换货单
                    {
                        billflag = "XH";
                        break;
                    }
                case 9://报损单
                    {
                        billflag = "BS";
                        break;
                    }
            }
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                dbhelper.AddOutputParameter("@BCode", code);
                dbhelper.AddParameter("@BType", billtype);
                dbhelper.AddParameter("@Month", month); dbhelper.AddParameter("@Day", day);
                dbhelper.AddParameter("@STypeid", "00001");
                dbhelper.AddParameter("@BillDate", date.ToShortDateString());
                dbhelper.AddParameter("@BillFlag", billflag);
                dbhelper.ExecuteNonQueryProcedure("Gp_GetBillCode");
                // A non-string output value yields null.
                code = dbhelper.OutputParameters["@BCode"] as string;
            }
            return code;
        }
    }

}
