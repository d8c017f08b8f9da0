/*
 * Shared chart helpers. InitDataSource passes the request's page parameters into a data source.
 * The color functions hand out "#RRGGBB" strings, taken by item position from one of two six-color
 * palettes and random beyond them. ToColor turns such a string, or a color name, into a
 * System.Drawing.Color, so ChartDataSourceBase.AddItem can keep both forms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;

namespace Galbenia.Web.Script {
    internal static class ChartCommon {
        private static string[] WebColors = new string[] { 
            "#EB262C", "#8EDB47", "#3B9BD7", "#F9BA29", "#6F56BC", "#FF6600"
        };
        private static string[] WebColors2 = new string[] { 
            "#5EA5D1",  "#EDBC51",  "#8170BA",  "#F27C33",  "#9BD466",  "#E04F53"            
        };
        /// <summary>
        /// Created on first need and shared by every random color pick.
        /// </summary>
        private static Random rand;

        /// <summary>
        /// Does nothing when GetPageParams returns null or empty, so the data source keeps its
        /// constructor defaults. The converter must be set before SetQueryParams because the
        /// generic data source converts through it. The deserialized value must be an
        /// IDictionary&lt;string, object&gt;, or the cast throws.
        /// </summary>
        public static void InitDataSource(ChartDataSourceBase dataSource, HttpRequest request) {
            string param = InternalUtils.GetPageParams(request);
            if (!string.IsNullOrEmpty(param)) {
                JavaScriptSerializer js = JavaScriptSerializer.CreateInstance();
                dataSource.SetObjectConverter(new ParamsConverter(js, "queryParams"));
                dataSource.SetQueryParams((IDictionary<string, object>)js.DeserializeObject(param));
            }
        }

        internal static string MakeColor(int index) {
            return MakeColor(index, WebColors);
        }

        internal static string MakeColor2(int index) {
            return MakeColor(index, WebColors2);
        }

        /// <summary>
        /// Indexes 0 to 5 pick the palette entry directly, so index 2 gives the third string. From
        /// index 6 on, a random color is built: for example 10, 255, 0 becomes "#0AFF00".
        /// </summary>
        private static string MakeColor(int index, string[] webColors) {
            int count = webColors.Length;
            if (index < count) {
                int n = index % count;
                return webColors[n];
            }
            if (rand == null) {
                rand = new Random();
            }
            int red = rand.Next() % 256;
            int green = rand.Next() % 256;
            int blue = rand.Next() % 256;
            return "#" + red.ToString("X2") + green.ToString("X2") + blue.ToString("X2");
        }

        /// <summary>
        /// A leading '#' must be followed by at least six hex digits, read as red, green and blue
        /// pairs. Any other text goes to Color.FromName.
        /// </summary>
        internal static Color ToColor(string str) {
            if (str.StartsWith("#")) {
                str = str.Substring(1);
                int red = ParseRgb(str.Substring(0, 2));
                int green = ParseRgb(str.Substring(2, 2));
                int blue = ParseRgb(str.Substring(4, 2));
                return Color.FromArgb(red, green, blue);
            }
            else {
                return Color.FromName(str);
            }
        }

        private static int ParseRgb(string str) {
            return int.Parse(str, NumberStyles.AllowHexSpecifier);
        }
    }
}
