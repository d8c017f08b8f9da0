/*
 * Holds the country and area text found for an IP address and joins them, leaving out the area
 * when it equals a fixed marker.
 */
using System;

namespace Galbenia.Web.Common
{
    /// <summary>
    /// IP地址的地理位置信息
    /// </summary>
    public class IPLocation
    {
        public string Country;//国家/地区
        public string Area;//区域

        public override string ToString()
        {
            string s = Country.Trim();
            if(Area != " CZ88.NET")
            {
                s += " " + Area.Trim();
            }
        	return s;
        }
    }
}
