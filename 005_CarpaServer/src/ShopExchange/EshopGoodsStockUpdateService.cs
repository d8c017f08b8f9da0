/*
 * Lists an online shop's goods beside local stock totals and pushes selected local quantities back
 * to the shop. Initialize copies the filter values into the page context and builds a
 * GoodsDataSource over the page params. GoodsDataSource.DoQuery first loads local goods with their
 * summed stock and keys them by outerid|eshopid|numiid|skuid. It then calls the remote GetGoods
 * method and emits a row only for remote SKUs, or SKU-less items keyed with skuid "0", that match
 * a local entry. DoUpdateService takes rows posted back from that grid, keeps the selected ones,
 * sends their local quantity through UpdateGoodsQty and throws the remote message on failure.
 */
using System;
using System.Collections;  
using System.Text.RegularExpressions;
using System.Data;
using System.Web;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Logging;
using System.Text;
using Galbenia.Web;


using System.Security;
using System.Security.Cryptography;
using Carpa;

namespace CarpaServer.ShopExchange
{
    [NeedLogin]
    public class EshopGoodsStockUpdateService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
           base.Context["eshopname"] =  base.PageParams.GetValue<string>("eshopname");
            base.Context["sellercname"] = base.PageParams.GetValue<string>("sellercname");
            base.Context["state"] = base.PageParams.GetValue<string>("state");
            base.Context["ptypename"] = base.PageParams.GetValue<string>("ptypename");
            base.Context["outerid"] = base.PageParams.GetValue<string>("outerid");
            
            // The data source holds this same page params object, so the filters above also reach
            // the remote GetGoods call, and the pageno set in DoQuery is written into it.
            base.Context["GoodsDataSource"] = new GoodsDataSource(this.PageParams);
        }

        /// <summary>
        /// Expects rows shaped like the DataTable built in DoQuery, with a "selected" flag added;
        /// num_iid is renamed to numiid and localqty is sent as qty, so the shop's stock is
        /// replaced by the local summed stock.
        /// </summary>
        [WebMethod]
        public bool DoUpdateService(HashObjectList data)
        {            
            HashObjectList store = new HashObjectList();
            bool UploadStatus = false;
            foreach (HashObject iConfig in data)
            {               
                // Rows without a "selected" value count as not selected; if none are selected, an
                // empty list is still serialized and sent.
                if (iConfig.GetValue<bool>("selected", false))
                {
                    HashObject goodsInfo = new HashObject();
                    goodsInfo["eshopid"] = iConfig["eshopid"];
                    goodsInfo["numiid"] = iConfig["num_iid"];
                    goodsInfo["skuid"] = iConfig["skuid"];
                    goodsInfo["qty"] = iConfig["localqty"];

                    store.Add(goodsInfo);
                }                
            }
            string jsonstr = JavaScriptSerializer.CreateInstance().Serialize(store, JavaScriptSerializer.SerializationFormat.Default);
            IHashObject eParams = new HashObject();
            eParams["datastr"] = jsonstr;
            HashObject reParams = EshopAppUtils.EshopMethodAPI(eParams, EshopAppUtils.MethodName.UpdateGoodsQty);
            // Success needs both code 0 and a "ptypeqtyress" entry; any other reply throws with
            // its msg, so the method returns true or throws and never returns false.
            if (reParams.GetValue<int>("code") == 0 && reParams.ContainsKey("ptypeqtyress"))
            {
                UploadStatus = true;
            }
            else
                throw new MessageException(reParams.GetValue<string>("msg"));           

            return UploadStatus;
        }
        #region 数据源

        /// <summary>
        /// Grid data source that joins remote shop goods to local stock; queryParams carries the
        /// page filters into the remote call.
        /// </summary>
        [Serializable]
        public class GoodsDataSource : XWDbPagerDataSource
        {
            public GoodsDataSource(IHashObject pageParams)
                : base(UserInfo.ConnectionString)
            {
                queryParams = pageParams;
            }
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                HashObject ho = new HashObject();

                // The inner joins drop shop goods whose OuterId matches no ptype UserCode, or
                // whose ptype has no GoodsStocks rows; B.Qty is the stock summed over all
                // GoodsStocks rows of that ptype.
                IHashObjectList hol = dbHelper.Select("SELECT EshopId,NumIid,OuterId,SkuId,FullName,B.Qty FROM  EshopGoodsInfo  JOIN ptype   ON OuterId=UserCode JOIN\r\n                                                                     (\r\n                                                                       SELECT PtypeId,Sum(Qty) AS Qty  FROM  GoodsStocks GROUP BY PtypeId\r\n                                                                      ) B ON B.PtypeId=typeId");
                foreach (HashObject hor in hol)
                {
                    // Rows with an empty outerid are skipped; a repeated key keeps the last row
                    // read.
                    string outerid = hor.GetValue<string>("outerid", string.Empty);
                    if (outerid != string.Empty)
                        ho[outerid + "|" + hor.GetValue<string>("eshopid") + "|" + hor.GetValue<string>("numiid") + "|" + hor.GetValue<string>("skuid")] = hor;
                }
                DataTable dt = new DataTable();
                dt.Columns.Add("eshopid", typeof(string));
                dt.Columns.Add("status", typeof(string));
                dt.Columns.Add("num_iid", typeof(string));
                dt.Columns.Add("title", typeof(string));
                dt.Columns.Add("outerid", typeof(string));
                dt.Columns.Add("propsname", typeof(string));
                dt.Columns.Add("skuid", typeof(string));
                // localqty holds the local summed stock and qty holds the shop's reported
                // quantity; DoUpdateService later sends localqty.
                dt.Columns.Add("localqty", typeof(int));
                dt.Columns.Add("qty", typeof(int));
                dt.Columns.Add("fullname", typeof(string));

                queryParams.CheckSetValue("pageno", "1");
                HashObject reParams = EshopAppUtils.EshopMethodAPI(queryParams, EshopAppUtils.MethodName.GetGoods);
                // The reply must have code 0 and a "ptyps" list, each item with its own "skus"
                // list; otherwise the remote msg is thrown and no table is returned.
                if (reParams.GetValue<int>("code") == 0 && reParams.ContainsKey("ptyps"))
                {
                    ArrayList searr = reParams.GetValue<ArrayList>("ptyps");
                    foreach (var sea in searr)
                    {
                        HashObject keyho = (HashObject)sea;
                        foreach (var sku in keyho.GetValue<ArrayList>("skus"))
                        {
                            HashObject skuho = (HashObject)sku;
                            // The key joins the SKU's outerid with the parent item's eshopid and
                            // num_iid, matching the local key format.
                            string outerid = skuho.GetValue<string>("outerid", string.Empty) + "|" + keyho.GetValue<string>("eshopid") + "|" + keyho.GetValue<string>("num_iid") + "|" + skuho.GetValue<string>("skuid");
                            if (ho.ContainsKey(outerid))
                            {
                                string eshopid = keyho.GetValue<string>("eshopid");
                                string num_iid = keyho.GetValue<string>("num_iid");
                                string skuid = skuho.GetValue<string>("skuid");
                                // Compares the individual fields again after the key lookup, so a
                                // row is added only when all three values agree with the stored
                                // local row.
                                if (eshopid == ho.GetValue<HashObject>(outerid).GetValue<string>("eshopid") && num_iid == ho.GetValue<HashObject>(outerid).GetValue<string>("numiid") && skuid == ho.GetValue<HashObject>(outerid).GetValue<string>("skuid"))
                                {
                                    DataRow dtrow = dt.NewRow();
                                    dtrow["eshopid"] = eshopid;
                                    dtrow["status"] = keyho.GetValue<string>("status");
                                    dtrow["num_iid"] = num_iid;
                                    dtrow["title"] = keyho.GetValue<string>("title");
                                    dtrow["qty"] = skuho.GetValue<int>("qty");
                                    dtrow["localqty"] = ho.GetValue<HashObject>(outerid).GetValue<int>("qty");
                                    // A ";" is appended so the last name:value pair also ends with
                                    // the terminator the pattern needs.
                                    dtrow["propsname"] = RegexStr(skuho.GetValue<string>("propsname") + ";");
                                    dtrow["fullname"] = ho.GetValue<HashObject>(outerid).GetValue<string>("fullname");
                                    dtrow["skuid"] = skuid;
                                    dt.Rows.Add(dtrow);
                                }
                            }

                        }
                        // For an item without SKUs, the item-level outerid is used with a fixed
                        // skuid of "0", which matches only local rows stored with skuid "0".
                        string eouterId = keyho.GetValue<string>("outerid", string.Empty) + "|" + keyho.GetValue<string>("eshopid") + "|" + keyho.GetValue<string>("num_iid") + "|0";
                        //没有sku的outerid出来
                        if (keyho.GetValue<ArrayList>("skus").Count == 0 && ho.ContainsKey(eouterId))
                        {
                            if (ho.ContainsKey(eouterId))
                            {
                                string eshopid = keyho.GetValue<string>("eshopid");
                                string num_iid = keyho.GetValue<string>("num_iid");
                                if (eshopid == ho.GetValue<HashObject>(eouterId).GetValue<string>("eshopid") && num_iid == ho.GetValue<HashObject>(eouterId).GetValue<string>("numiid") && ho.GetValue<HashObject>(eouterId).GetValue<string>("skuid") == "0")
                                {
                                    DataRow dtrow = dt.NewRow();
                                    dtrow["eshopid"] = eshopid;
                                    dtrow["status"] = keyho.GetValue<string>("status");
                                    dtrow["num_iid"] = num_iid;
                                    dtrow["title"] = keyho.GetValue<string>("title");
                                    // Items without SKUs take their quantity from the item itself,
                                    // using 0 when it is absent.
                                    dtrow["qty"] = keyho.GetValue<int>("qty", 0);
                                    dtrow["localqty"] = ho.GetValue<HashObject>(eouterId).GetValue<int>("qty");
                                    dtrow["fullname"] = ho.GetValue<HashObject>(eouterId).GetValue<string>("fullname");
                                    dtrow["skuid"] = "0";
                                    dt.Rows.Add(dtrow);
                                }
                            }
                        }
                    }
                }
                else
                    throw new Galbenia.Web.Script.MessageException(reParams.GetValue<string>("msg"));
                return dt;
            }
            /// <summary>
            /// Strips the two leading numeric parts from each ";"-terminated segment and keeps only
            /// the name:value part.
            /// </summary>
            private string RegexStr(string Source)
            {
                // Example: "1:2:Color:Black;3:4:Size:L;" matches twice, and group 1 gives
                // "Color:Black;" and "Size:L;", so the method returns "Color:Black;Size:L;". Text
                // with no match returns an empty string.
                string pattern = "[0-9]*?:[0-9]*?:([\\W\\w]*?:[\\W\\w]*?;)";
                MatchCollection mc = Regex.Matches(Source, pattern, RegexOptions.Multiline);
                StringBuilder sb = new StringBuilder();
                foreach (Match ma in mc)
                {
                    sb.Append(ma.Groups[1].Value);
                }
                return sb.ToString();
            }
        }
        #endregion
    }

}
