/*
 * Builds two maps of SKU groups from XML rows. Each group holds its id, its name and a list of SKU
 * entries. Rows come in through SetSKUGroup(IHashObject) and are kept in _objTableData. Both maps
 * are rebuilt on every call. Each row's SKU entry is fetched from AppUtils.SKU, so SKU data should
 * be loaded before groups are built. Otherwise each unknown skuid triggers an SKU cache refresh
 * and leaves an empty entry in the list. Group lookups that miss ask the cache to refresh and then
 * check again.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;

namespace DalreMex
{
    /// <summary>
    /// 提供SKU(分类)组的访问
    /// </summary>
    public sealed class SKUGroup
    {
        private static SKUGroup _Instance;

        /// <summary>
        /// Maps from group id to an entry with the group id, the group name and a list of SKU
        /// entries.
        /// </summary>
        private IHashObject _objSKU1Group = new HashObject(), _objSKU2Group = new HashObject();

        /// <summary>
        /// Raw tables under "SKU1Group" and "SKU2Group". Each holds a "data" sequence of rows that
        /// have groupid, groupname and skuid.
        /// </summary>
        private IHashObject _objTableData = new HashObject();

        private SKUGroup() { }

        public static SKUGroup GetInstance()
        {
            if (_Instance == null)
                _Instance = new SKUGroup();
            return _Instance;
        }

        public void RefrshData()
        {
            BaseInfo.BaseInfoCache.RefreshBaseInfoCache(new List<string> { "SKU1Group", "SKU2Group" });
        }

        /// <summary>
        /// Only the keys present in objData replace stored tables. Both group maps are then
        /// rebuilt.
        /// </summary>
        public void SetSKUGroup(IHashObject objData)
        {
            if (objData == null)
                return;

            if (objData.ContainsKey("SKU1Group"))
                _objTableData["SKU1Group"] = objData["SKU1Group"];

            if (objData.ContainsKey("SKU2Group"))
                _objTableData["SKU2Group"] = objData["SKU2Group"];

            SetSKUGroup();
        }

        public void SetSKUGroup()
        {
            SetSKU1Group();
            SetSKU2Group();
        }

        private void SetSKU1Group()
        {
            // The map is cleared before the data check, unlike in SKU. An absent or null table
            // therefore leaves no SKU1 groups at all.
            _objSKU1Group = new HashObject();
            if (!_objTableData.ContainsKey("SKU1Group") || _objTableData["SKU1Group"] == null)
                return;

            var xeList = _objTableData.GetValue<IHashObject>("SKU1Group").GetValue<IEnumerable<System.Xml.Linq.XElement>>("data");
            foreach (var xe in xeList)
            {
                // Rows are merged by groupid. For example, the rows (g1, A, s1) and (g1, B, s2)
                // give one group g1 named A, and its sku1list holds two entries. The groupname of
                // the first row is kept.
                var gid = xe.Element("groupid").Value;
                if (!_objSKU1Group.ContainsKey(gid))
                    _objSKU1Group[gid] = new HashObject(new[] { "sku1groupid", "sku1groupname", "sku1list" }, new object[] { gid, xe.Element("groupname").Value,new List<object>() });

                var lstSku = _objSKU1Group.GetValue<IHashObject>(gid).GetValue<IList>("sku1list");
                // Each row adds whatever GetSKU1 returns: a clone of the SKU entry, or an empty
                // HashObject if the skuid is unknown even after a refresh.
                lstSku.Add(AppUtils.SKU.GetSKU1(xe.Element("skuid").Value));
            }
        }

        private void SetSKU2Group()
        {
            _objSKU2Group = new HashObject();
            if (!_objTableData.ContainsKey("SKU2Group") || _objTableData["SKU2Group"] == null)
                return;

            var xeList = _objTableData.GetValue<IHashObject>("SKU2Group").GetValue<IEnumerable<System.Xml.Linq.XElement>>("data");
            foreach (var xe in xeList)
            {
                var gid = xe.Element("groupid").Value;
                if (!_objSKU2Group.ContainsKey(gid))
                    _objSKU2Group[gid] = new HashObject(new[] { "sku2groupid", "sku2groupname", "sku2list" }, new object[] { gid, xe.Element("groupname").Value, new List<object>() });

                var lstSku = _objSKU2Group.GetValue<IHashObject>(gid).GetValue<IList>("sku2list");
                // Same merging for SKU2 rows, adding entries from GetSKU2.
                lstSku.Add(AppUtils.SKU.GetSKU2(xe.Element("skuid").Value));
            }
        }

        public bool CheckSKU1Group(string Sku1GroupId)
        {
            return _objSKU1Group.ContainsKey(Sku1GroupId);
        }

        public bool CheckSKU2Group(string Sku2GroupId)
        {
            return _objSKU2Group.ContainsKey(Sku2GroupId);
        }

        public IHashObject GetSKU1Group(string Sku1GroupId)
        {
            // A miss triggers one refresh and a recheck. A group that is still unknown gives an
            // empty HashObject.
            if (!CheckSKU1Group(Sku1GroupId))
            {
                RefrshData();
                if (!CheckSKU1Group(Sku1GroupId))
                    return new HashObject();
            }
            // Returns a clone of the group entry instead of the stored object.
            return _objSKU1Group.GetValue<IHashObject>(Sku1GroupId, new HashObject()).Clone();
        }

        public IHashObject GetSKU2Group(string Sku2GroupId)
        {
            if (!CheckSKU2Group(Sku2GroupId))
            {
                RefrshData();
                if (!CheckSKU2Group(Sku2GroupId))
                    return new HashObject();
            }
            return _objSKU2Group.GetValue<IHashObject>(Sku2GroupId, new HashObject()).Clone();
        }
    }
}
