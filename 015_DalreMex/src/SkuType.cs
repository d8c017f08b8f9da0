using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace DalreMex
{
    /// <summary>
    /// How the two SKU dimensions show: by code or by name. Built from the rows of the server's
    /// "SKUType" table (typeid 1 and 2, showcode); with no row a dimension shows names.
    /// </summary>
    public sealed class SkuType
    {
        public SkuType()
        {
        }

        internal SkuType(IEnumerable<XElement> rows)
        {
            SKU1ShowCode = ShowCode(rows, "1");
            SKU2ShowCode = ShowCode(rows, "2");
        }

        public bool SKU1ShowCode { get; private set; }

        public bool SKU2ShowCode { get; private set; }

        static bool ShowCode(IEnumerable<XElement> rows, string typeid)
        {
            XElement row = rows.FirstOrDefault(r => (string)r.Element("typeid") == typeid);
            string showcode = row == null ? null : (string)row.Element("showcode");
            return showcode == "1" || string.Equals(showcode, "true", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
