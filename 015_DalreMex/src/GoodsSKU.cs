/*
 * Keeps one shared cache of SKU data per goods id, built from two XML result tables keyed
 * "GoodsSKU1" and "GoodsSKU2". BeforeGetGoodsSku finds the goods ids that are not yet indexed and
 * asks BaseInfoCache to refresh both tables for just those ids. SetGoodsSKU(IHashObject) takes
 * returned tables and either stores them or merges them into the held copies, then rebuilds the
 * per-goods index. GetGoodsSku1List and GetGoodsSku2List read that index, sending a request first
 * when an id is missing, and return cloned entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using Carpa;
using Carpa.Collections;
using DalreMex.BaseInfo;
using DalreMex.SysUtils;

namespace DalreMex
{
    /// <summary>
    /// 订货开单-GoodsSKU类
    /// </summary>
    public sealed class GoodsSKU
    {
        #region Property

        /// <summary>
        /// The one instance handed out by GetInstance, so every caller shares the two caches below.
        /// </summary>
        private static GoodsSKU _Instance;

        /// <summary>
        /// Per-goods index rebuilt by SetGoodsSKU(): goods id maps to a HashObject holding
        /// "sku1list" and "sku2list". A key here is what CheckGoodsSku and BeforeGetGoodsSku treat
        /// as already loaded.
        /// </summary>
        private IHashObject _objGoodsSKU = new HashObject();
        /// <summary>
        /// Tables as last stored or merged: "GoodsSKU1" and "GoodsSKU2" each map to an IHashObject
        /// whose "data" entry is a sequence of XElement rows carrying goodsid and skuid.
        /// </summary>
        private IHashObject _objTableData = new HashObject();

        #endregion

        #region Constructor

        /// <summary>
        /// Private so instances come only from GetInstance.
        /// </summary>
        private GoodsSKU() { }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the instance on the first call and returns that same one afterwards.
        /// </summary>
        public static GoodsSKU GetInstance()
        {
            if (_Instance == null)
                _Instance = new GoodsSKU();

            return _Instance;
        }
        /// <summary>
        /// 先刷新本地缓存
        /// </summary>
        public void RefrshData()
        {
            List<string> lstType = new List<string>()
            { 
                "GoodsSKU1",
                "GoodsSKU2"
            };

            // A null request asks for both tables without limiting them to particular goods ids,
            // unlike the call in BeforeGetGoodsSku.
            BaseInfoCache.RefreshBaseInfoCache(lstType, null);
        }

        /// <summary>
        /// 拿商品的时候判断该商品信息是否已经加载，没有需要请求加载信息的
        /// </summary>
        /// <param name="lstGoods"></param>
        public void BeforeGetGoodsSku(IList lstGoods)
        {
            if (lstGoods==null||lstGoods.Count==0)
                return;

            // Only the first element's type is checked; the query below casts every element.
            if (!(lstGoods[0] is IHashObject))
                throw new Exception("需要处理的列表对象非IHashObject对象。");

            IEnumerable<string> goodids = from d in (lstGoods.ListToArray().AsEnumerable()) select (d as IHashObject).GetValue<object>("goodsid").ToString();
            // Collapses repeated goods so each id is requested once.
            goodids = goodids.Distinct();

            //left join subpet1
            var pet = from g in goodids.AsEnumerable()
                      join subpet1 in ((IDictionary<string, object>)_objGoodsSKU).Keys.AsEnumerable() on g equals subpet1 into gj1
                      from subpet1 in gj1.DefaultIfEmpty()
                      select new { g, subpet1 };

            // The left join keeps every id; a null join side marks an id with no entry in the
            // index. Example: ids A, B, A with A already indexed become A, B after Distinct, and
            // only B remains here.
            var pet1 = from d in pet.AsEnumerable() where d.subpet1 == null select d.g;

            // When nothing is missing, no refresh is sent.
            if (pet1.Count() == 0)
                return;

            var requestKeys = pet1.ToList();

            // Both tables are requested with the same id list, so their rows cover the same goods.
            IHashObject req = new HashObject();
            req["GoodsSKU1"] = requestKeys;
            req["GoodsSKU2"] = requestKeys;

            BaseInfoCache.RefreshBaseInfoCache(new List<string>() {
                "GoodsSKU1","GoodsSKU2" }, req);
        }

        /// <summary>
        /// 加载款色码信息集合
        /// </summary>
        /// <param name="objData"></param>
        public void SetGoodsSKU(IHashObject objData)
        {
            // Both table keys must be present; otherwise the call changes nothing.
            if (objData == null || 
                !objData.ContainsKey("GoodsSKU1") ||
                !objData.ContainsKey("GoodsSKU2") )
                return;

            var appSku1 = objData.GetValue<IHashObject>("GoodsSKU1").GetValue<IEnumerable<XElement>>("data", null);
            var appSku2 = objData.GetValue<IHashObject>("GoodsSKU2").GetValue<IEnumerable<XElement>>("data", null);
               
            // A null "data" counts as no rows, so the counts and joins below still work.
            if (appSku1 == null)
                appSku1 = Enumerable.Empty<XElement>();
            if (appSku2 == null)
                appSku2 = Enumerable.Empty<XElement>();

            // A missing table counts as empty; only when nothing is cached yet and both results are
            // empty are the caches reset, otherwise the rows are merged.
            if (appSku1.Count() == 0 && appSku2.Count() == 0 &&
                (!_objTableData.ContainsKey("GoodsSKU1") || !_objTableData.ContainsKey("GoodsSKU2")))
            {
                // Replacing the object drops a table that was stored on its own as well.
                _objTableData = new HashObject();
                //执行一次清理动作
                _objGoodsSKU.Clear();
                return;
            }
            // First load, or a held table missing or null: the incoming tables are stored whole.
            if( !_objTableData.ContainsKey("GoodsSKU1") ||
                !_objTableData.ContainsKey("GoodsSKU2") ||
                _objTableData["GoodsSKU1"] == null||
                _objTableData["GoodsSKU2"] == null)
            {
                // Writes the normalised sequences back, so a stored table never holds a null
                // "data".
                objData.GetValue<IHashObject>("GoodsSKU1")["data"] = appSku1;
                objData.GetValue<IHashObject>("GoodsSKU2")["data"] = appSku2;
                _objTableData["GoodsSKU1"] =  objData["GoodsSKU1"];
                _objTableData["GoodsSKU2"] =  objData["GoodsSKU2"];
            }
            else 
            {
                // Merge branch: both tables are already held, so new rows take the place of old
                // rows for the same goods.
                var ldata1 = _objTableData.GetValue<IHashObject>("GoodsSKU1").GetValue<IEnumerable<XElement>>("data", null);
                var ldata2 = _objTableData.GetValue<IHashObject>("GoodsSKU2").GetValue<IEnumerable<XElement>>("data", null);
                //判断appSku1 有没有GetGoodsSKU获取的IDList信息
                var appSku1Gs = from d in appSku1 select d.Element("goodsid").Value.ToString();
                // The group join plus the non-null filter below keeps only held rows whose goodsid
                // occurs in the new result. Example: held rows for goods A and B with new rows
                // only for B select the old B rows.
                var appSku1Items = from d in ldata1.AsEnumerable() 
                                   join appId in appSku1Gs.Distinct().AsEnumerable() on d.Element("goodsid").Value.ToString() equals appId into gj
                                   from subapp in gj.DefaultIfEmpty()
                                   select new { Sku1 = d, subpet = subapp };
                var qapp1 = from d in  appSku1Items  where d.subpet!=null select d.Sku1;
                // This is the LINQ to XML Remove extension, which detaches each matched element
                // from its parent element.
                if (qapp1.Count()>0)
                    qapp1.Remove();

                var appSku2Gs = from d in appSku2 select d.Element("goodsid").Value.ToString();
                //判断appSku2 有没有GetGoodsSKU获取的IDList信息
                var appSku2Items = from d in ldata2.AsEnumerable() 
                                   join appId in appSku2Gs.Distinct().AsEnumerable() on d.Element("goodsid").Value.ToString() equals appId into gj
                                   from subapp in gj.DefaultIfEmpty()
                                   select new { Sku2 = d, subpet = subapp };
                var qapp2 = from d in appSku2Items where d.subpet!=null select d.Sku2;
                if (qapp2.Count()>0)
                    qapp2.Remove();
                
                // Concat is lazy, so the stored value is a query over the held rows and the new
                // rows, evaluated on each enumeration.
                ldata1= System.Linq.Enumerable.Concat(ldata1, appSku1);

                ldata2= System.Linq.Enumerable.Concat(ldata2, appSku2);

                _objTableData.GetValue<IHashObject>("GoodsSKU1")["data"] = ldata1;
                _objTableData.GetValue<IHashObject>("GoodsSKU2")["data"] = ldata2;
            }

            // Whichever branch ran, the index is rebuilt from the tables now held.
            SetGoodsSKU();
        }
        /// <summary>
        /// 加载款色码信息集合
        /// </summary>
        public void SetGoodsSKU()
        {
            // Cleared first so the index reflects only the current tables and stays empty when
            // they are missing.
            _objGoodsSKU.Clear();

            if (!_objTableData.ContainsKey("GoodsSKU1") || 
                !_objTableData.ContainsKey("GoodsSKU2") ||
                _objTableData["GoodsSKU1"] == null || 
                _objTableData["GoodsSKU2"]==null)
                return;

            var goodsSku1 = _objTableData.GetValue<IHashObject>("GoodsSKU1").GetValue<IEnumerable<XElement>>("data", null);
            var goodsSku2 = _objTableData.GetValue<IHashObject>("GoodsSKU2").GetValue<IEnumerable<XElement>>("data", null);

            foreach (XElement item in goodsSku1)
            {
                string goodsid = item.Element("goodsid").Value;
                // An entry gets both lists the first time its goods id appears in either table, so
                // goods with rows in only one table still have an empty list for the other.
                if (!_objGoodsSKU.ContainsKey(goodsid))
                    _objGoodsSKU[goodsid] = new HashObject(new string[] { "sku1list", "sku2list" }, new object[] { new List<object>(), new List<object>() });

                var sku1List = _objGoodsSKU.GetValue<IHashObject>(goodsid).GetValue<IList>("sku1list");

                // Each row adds one value converted from its skuid; repeated rows add repeated
                // values.
                sku1List.Add(AppUtils.SKU.GetSKU1(item.Element("skuid").Value));
            }
            foreach (XElement item in goodsSku2)
            {
                string goodsid = item.Element("goodsid").Value;
                if (!_objGoodsSKU.ContainsKey(goodsid))
                    _objGoodsSKU[goodsid] = new HashObject(new string[] { "sku1list", "sku2list" }, new object[] { new List<object>(), new List<object>() });

                var sku2List = _objGoodsSKU.GetValue<IHashObject>(goodsid).GetValue<IList>("sku2list");

                // Same as the loop above, filling "sku2list" from the second table.
                sku2List.Add(AppUtils.SKU.GetSKU2(item.Element("skuid").Value));
            }
        }
        /// <summary>
        /// Shared by the two public getters; ListKey picks which list of the index entry is read.
        /// </summary>
        private IList GetGoodsSku(string GoodsId, string ListKey)
        {
            IList result = new List<object>();

            if (!CheckGoodsSku(GoodsId))//如果款色码类里没有商品对应的款色码信息，就批量请求商品的款色码信息
            {
                List<object> lstSku = new List<object>();
                // Wrapped as a one-item list of HashObject because BeforeGetGoodsSku expects
                // IHashObject items with a goodsid.
                lstSku.Add(new HashObject(new string[] { "goodsid" }, new object[] { GoodsId }));
                BeforeGetGoodsSku(lstSku);
            }
            // Checked again because the id is indexed only once SetGoodsSKU has taken in rows for
            // it; until then an empty list is returned.
            if (!CheckGoodsSku(GoodsId))
                return result;

            var skulist = _objGoodsSKU.GetValue<IHashObject>(GoodsId).GetValue<IList>(ListKey, new List<object>());
            // Every entry is cloned, so callers can change the returned items without touching the
            // cached index.
            return (from d in (skulist.ListToArray().AsEnumerable()) select (d as IHashObject).Clone()).ToList();
        }
        public bool CheckGoodsSku(string GoodsId)
        {
            // True only when the id has a non-null entry in the index.
            return _objGoodsSKU != null && _objGoodsSKU.ContainsKey(GoodsId) && _objGoodsSKU[GoodsId]!=null;
        }
        /// <summary>
        /// 通过商品ID得到款色码对应的色号列表
        /// </summary>
        /// <param name="GoodsId">商品ID</param>
        /// <returns>款色码的色号列表</returns>
        public IList GetGoodsSku1List(string GoodsId)
        {
            return GetGoodsSku(GoodsId, "sku1list");
        }
        /// <summary>
        /// 通过商品ID得到款色码对应的色码列表
        /// </summary>
        /// <param name="GoodsId">商品ID</param>
        /// <returns>款色码的色码列表</returns>
        public IList GetGoodsSku2List(string GoodsId)
        {
            return GetGoodsSku(GoodsId, "sku2list");
        }

        #endregion
    }
}
