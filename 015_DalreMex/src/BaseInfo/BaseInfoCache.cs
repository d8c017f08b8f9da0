using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Carpa.Collections;
using Carpa.Net;
using DalreMex.SysUtils;

namespace DalreMex.BaseInfo
{
    /// <summary>
    /// The client's copy of the server's base-data tables (decimal places, SKU names, SKU, SKU
    /// groups, goods SKU). A refresh asks the server for the named tables, sending the build time
    /// of the copy held, and hands each table that came back to the class that keeps it.
    /// </summary>
    public static class BaseInfoCache
    {
        static readonly IHashObject tables = new HashObject();
        /// <summary>
        /// Answers a refresh: the request names each table with its "buildtime" and "params"; the
        /// reply names each table with "buildtime", "columns" and "data", or null when the copy
        /// held is current.
        /// </summary>
        static readonly BaseInfoCacheEventHandler getCacheData = new BaseInfoCacheServiceProxy().GetClientBaseInfoCache;

        /// <summary>
        /// request may hold, under a table's name, the ids to read (the goods SKU tables need them).
        /// </summary>
        public static void RefreshBaseInfoCache(IList<string> tableNames, IHashObject request = null)
        {
            IHashObject param = new HashObject();
            foreach (string name in tableNames)
            {
                IHashObject held = tables.GetValue<IHashObject>(name);
                param[name] = new HashObject(new string[] { "buildtime", "params" }, held == null ? null : held["buildtime"], request == null ? null : request[name]);
            }
            IHashObject reply = getCacheData(param);
            if (reply == null) return;

            IHashObject received = new HashObject();
            foreach (KeyValuePair<string, object> pair in reply)
            {
                IHashObject table = pair.Value as IHashObject;
                if (table == null) continue;
                table["data"] = ReadRows(table.GetValue<string>("columns"), table.GetValue<string>("data"));
                tables[pair.Key] = table;
                received[pair.Key] = table;
            }

            if (received.ContainsKey("Prec"))
            {
                XElement row = received.GetValue<IHashObject>("Prec").GetValue<IEnumerable<XElement>>("data").FirstOrDefault();
                if (row != null) AppUtils.DataDigits.SetDigitsConfig(new HashObject(row.Elements().Select(e => e.Name.LocalName).ToArray(), row.Elements().Select(e => (object)e.Value).ToArray()));
            }
            if (received.ContainsKey("SKUType"))
            {
                AppUtils.SkuType = new SkuType(received.GetValue<IHashObject>("SKUType").GetValue<IEnumerable<XElement>>("data"));
            }
            if (received.ContainsKey("SKU1") || received.ContainsKey("SKU2")) AppUtils.SKU.SetSKU(received);
            if (received.ContainsKey("SKU1Group") || received.ContainsKey("SKU2Group")) SKUGroup.GetInstance().SetSKUGroup(received);
            AppUtils.GoodsSKU.SetGoodsSKU(received);
        }

        /// <summary>
        /// The server shrinks a table's XML: each row is a &lt;t&gt; and each field is named by its
        /// index in "columns" ("skuid,skcode" gives &lt;0&gt; and &lt;1&gt;). The rows come back
        /// with their fields named again.
        /// </summary>
        static IEnumerable<XElement> ReadRows(string columns, string data)
        {
            if (string.IsNullOrEmpty(data)) return new XElement[0];
            string[] names = columns.Split(',');
            for (int ix = 0; ix < names.Length; ix++)
            {
                data = data.Replace("<" + ix + ">", "<" + names[ix] + ">").Replace("</" + ix + ">", "</" + names[ix] + ">").Replace("<" + ix + " />", "<" + names[ix] + " />");
            }
            return XElement.Parse(data).Elements().ToList();
        }

        /// <summary>
        /// The proxy of the server's base-data cache service.
        /// </summary>
        sealed class BaseInfoCacheServiceProxy : PageServiceProxy
        {
            public BaseInfoCacheServiceProxy()
                : base("EvteVex/EvteVex.BaseInfo.BaseInfoCacheService.ajax")
            {
            }

            public IHashObject GetClientBaseInfoCache(IHashObject Params)
            {
                return Invoke<IHashObject>("GetClientBaseInfoCache", new HashObject(new string[] { "Params" }, new object[] { Params }));
            }
        }
    }
}
