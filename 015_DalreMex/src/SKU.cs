/*
 * Keeps two in-memory lookup tables of SKU entries, keyed by skuid and built from XML rows that
 * callers hand in through SetSKU(IHashObject). The raw rows are kept in _objTableData, so the maps
 * can be rebuilt later and names re-read. Lookups that miss ask the shared BaseInfoCache to
 * refresh and then check again. When the show-code setting has changed since the last build, the
 * lookups rebuild their map before answering. SetDataSkuName uses these lookups to fill name
 * fields into a caller's record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;

namespace DalreMex
{
    public sealed class SKU
    {
        /// <summary>
        /// Created on first call to GetInstance and shared after that.
        /// </summary>
        private static SKU _Instance;

        /// <summary>
        /// Maps from skuid to an entry with id, display name and code. A map is replaced only when
        /// its table data is present, so a missing table leaves the previous entries in place.
        /// </summary>
        private IHashObject _objSKU1 = new HashObject(), _objSKU2 = new HashObject();

        /// <summary>
        /// Holds the show-code setting that was in force when the SKU1 map was last built. GetSKU1
        /// compares it with the current setting to detect a change.
        /// </summary>
        private bool _SKU1ShowCode = AppUtils.SkuType.SKU1ShowCode;

        private bool _SKU2ShowCode = AppUtils.SkuType.SKU2ShowCode;

        /// <summary>
        /// Raw tables under the keys "SKU1" and "SKU2". Each one holds a "data" sequence of
        /// XElement rows that have skuid, skuname and skcode children.
        /// </summary>
        private IHashObject _objTableData = new HashObject();

        private SKU() { }

        public static SKU GetInstance()
        {
            if (_Instance == null)
                _Instance = new SKU();
            return _Instance;
        }

        public void RefrshData()
        {
            BaseInfo.BaseInfoCache.RefreshBaseInfoCache(new List<string> { "SKU1", "SKU2" });
        }

        /// <summary>
        /// Only the keys present in objData overwrite stored tables, and an absent key keeps the
        /// old table. Both maps are then rebuilt, even if only one table changed.
        /// </summary>
        public void SetSKU(IHashObject objData)
        {
            if (objData == null)
                return;

            if (objData.ContainsKey("SKU1"))
                _objTableData["SKU1"] = objData["SKU1"];

            if (objData.ContainsKey("SKU2"))
                _objTableData["SKU2"] = objData["SKU2"];

            SetSKU();
        }

        public void SetSKU()
        {
            SetSKU1();
            SetSKU2();
        }

        private void SetSKU1()
        {
            // The flag is updated before the data check, so it follows the setting even when there
            // is no SKU1 table to build from.
            _SKU1ShowCode = AppUtils.SkuType.SKU1ShowCode;
            if (!_objTableData.ContainsKey("SKU1") || _objTableData["SKU1"] == null)
                return;

            _objSKU1 = new HashObject();
            // Example: the row skuid "5", skuname "Red", skcode "R" becomes key "5" with sku1name
            // "R" when codes are shown, or "Red" when they are not. sku1code is always "R".
            var xeList = _objTableData.GetValue<IHashObject>("SKU1").GetValue<IEnumerable<System.Xml.Linq.XElement>>("data");
            foreach (var xe in xeList)
                _objSKU1.Add(xe.Element("skuid").Value, new HashObject(new[] { "sku1id", "sku1name", "sku1code" },
                    new object[] { xe.Element("skuid").Value, _SKU1ShowCode ? xe.Element("skcode").Value : xe.Element("skuname").Value, xe.Element("skcode").Value }));
        }

        private void SetSKU2()
        {
            _SKU2ShowCode = AppUtils.SkuType.SKU2ShowCode;
            if (!_objTableData.ContainsKey("SKU2") || _objTableData["SKU2"] == null)
                return;

            _objSKU2 = new HashObject();
            var xeList = _objTableData.GetValue<IHashObject>("SKU2").GetValue<IEnumerable<System.Xml.Linq.XElement>>("data");
            foreach (var xe in xeList)
                _objSKU2.Add(xe.Element("skuid").Value, new HashObject(new[] { "sku2id", "sku2name", "sku2code" },
                    new object[] { xe.Element("skuid").Value, _SKU2ShowCode ? xe.Element("skcode").Value : xe.Element("skuname").Value, xe.Element("skcode").Value }));
        }

        public bool CheckSKU1(string Sku1Id)
        {
            return _objSKU1.ContainsKey(Sku1Id);
        }

        public bool CheckSKU2(string Sku2Id)
        {
            return _objSKU2.ContainsKey(Sku2Id);
        }

        public IHashObject GetSKU1(string Sku1Id)
        {
            // A miss triggers one cache refresh and a second check. An id that is still unknown
            // gives an empty HashObject, not null.
            if (!CheckSKU1(Sku1Id))
            {
                RefrshData();
                if (!CheckSKU1(Sku1Id))
                    return new HashObject();
            }
            // If the show-code setting changed after the map was built, the map is rebuilt so
            // sku1name uses the new choice. The goods SKU data is rebuilt as well.
            if (!_SKU1ShowCode.Equals(AppUtils.SkuType.SKU1ShowCode))
            {
                SetSKU1();
                AppUtils.GoodsSKU.SetGoodsSKU();
            }
            // Returns a clone of the stored entry instead of the entry itself.
            return _objSKU1.GetValue<IHashObject>(Sku1Id, new HashObject()).Clone();
        }

        public IHashObject GetSKU2(string Sku2Id)
        {
            if (!CheckSKU2(Sku2Id))
            {
                RefrshData();
                if (!CheckSKU2(Sku2Id))
                    return new HashObject();
            }
            if (!_SKU2ShowCode.Equals(AppUtils.SkuType.SKU2ShowCode))
            {
                SetSKU2();
                AppUtils.GoodsSKU.SetGoodsSKU();
            }
            return _objSKU2.GetValue<IHashObject>(Sku2Id, new HashObject()).Clone();
        }

        public string GetSKU1Name(string Sku1Id)
        {
            // Unknown ids return null here and do not trigger a refresh.
            if (!CheckSKU1(Sku1Id))
                return null;

            // Reads skuname straight from the raw rows, whatever the show-code setting, by
            // scanning the rows in order. The first matching row wins.
            var xeList = _objTableData.GetValue<IHashObject>("SKU1").GetValue<IEnumerable<System.Xml.Linq.XElement>>("data");
            var xeFind = xeList.Where(xe => xe.Element("skuid").Value.ToString() == Sku1Id);
            if (xeFind.Count() > 0)
                return xeFind.First().Element("skuname").Value.ToString();

            return null;
        }

        public string GetSKU2Name(string Sku2Id)
        {
            if (!CheckSKU2(Sku2Id))
                return null;

            var xeList = _objTableData.GetValue<IHashObject>("SKU2").GetValue<IEnumerable<System.Xml.Linq.XElement>>("data");
            var xeFind = xeList.Where(xe => xe.Element("skuid").Value.ToString() == Sku2Id);
            if (xeFind.Count() > 0)
                return xeFind.First().Element("skuname").Value.ToString();

            return null;
        }

        /// <summary>
        /// 将指定的数据集列表中的skuid 转为相应的 skuname
        /// </summary>
        /// <param name="Data">要转换的数据集，该数据集须包含sku1id 或 sku2id 字段（可设置），否则不转换</param>
        /// <param name="Sku1IdDataField">SKU1Id 在数据集中对应的字段名，默认为 sku1id</param>
        /// <param name="Sku1NameDataField">SKU1Name 在数据集中对应的字段名，默认为 sku1name</param>
        /// <param name="Sku2IdDataField">SKU2Id 在数据集中对应的字段名，默认为 sku2id</param>
        /// <param name="Sku2NameDataField">SKU2Name 在数据集中对应的字段名，默认为 sku2name</param>
        public void SetDataSkuName(IHashObject Data, 
            string Sku1IdDataField = "sku1id", string Sku1NameDataField = "sku1name", 
            string Sku2IdDataField = "sku2id", string Sku2NameDataField = "sku2name")
        {
            // The name is written only when the id field exists, is non-empty and is already in
            // the map. Because of this, GetSKU1 below never takes its refresh path.
            if (Data.ContainsKey(Sku1IdDataField) 
                && !string.IsNullOrEmpty(Data.GetValue<string>(Sku1IdDataField, "")) 
                && CheckSKU1(Data.GetValue<string>(Sku1IdDataField)))
            {
                // The name written follows the current show-code setting, so it can be a code
                // rather than a name.
                var objSKU = GetSKU1(Data.GetValue<string>(Sku1IdDataField));
                if(objSKU!=null)
                    Data[Sku1NameDataField] = objSKU.GetValue<string>("sku1name");
            }
            // SKU2 is handled separately: a record may get one name, both names or neither.
            if (Data.ContainsKey(Sku2IdDataField) 
                && !string.IsNullOrEmpty(Data.GetValue<string>(Sku2IdDataField, "")) 
                && CheckSKU2(Data.GetValue<string>(Sku2IdDataField)))
            {
                var objSKU = GetSKU2(Data.GetValue<string>(Sku2IdDataField));
                if (objSKU != null)
                    Data[Sku2NameDataField] = objSKU.GetValue<string>("sku2name");
            }
        }
    }
}
