/*
 * Builds signed, form-encoded requests to a gateway whose URL comes from configuration, posts
 * them, and turns the JSON replies into hash objects and data tables. GetData is the entry point:
 * it checks that the cached DztApp is enabled, then has GeneratePostData add the common fields and
 * an MD5 sign before posting. Failures come back as a hash object carrying a code and msg rather
 * than as an exception. The shared DztApp is cached per connection string under a lock, and its
 * Appkey and AppSecret feed the signing. ObjectToDataTable and its filtering variant flatten item
 * lists into rows, one per sku, and ObjectToString renders lists as bracketed values.
 */
namespace CarpaServer.WebShop
{
    using Galbenia.Web.Script;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;
    using System.Web;

    public static class CommonService
    {
        /// <summary>
        /// Cached instance and the connection string it was built for; both are written only under
        /// appLock.
        /// </summary>
        private static DztApp app;
        private static string conn;
        private static readonly object appLock = new object();
        /// <summary>
        /// Gateway URL read once when the class is initialized from the DZTGatewayUrl setting,
        /// defaulting to an empty string.
        /// </summary>
        private static string DZTURL = App.DataConfig.GetValue<string>("DZTGatewayUrl", "");

        /// <summary>
        /// Rebuilt whenever the current user's connection string differs from the cached one, so
        /// each database gets its own DztApp. The check and the two assignments run under one
        /// lock.
        /// </summary>
        public static DztApp App
        {
            get
            {
                lock (appLock)
                {
                    // conn is null only while app is null, so short-circuiting keeps Equals from
                    // being reached before the first assignment.
                    if ((app == null) || !conn.Equals(AppUtils.UserInfo.ConnectionString))
                    {
                        conn = AppUtils.UserInfo.ConnectionString;
                        app = new DztApp();
                    }
                    return app;
                }
            }
        }

        /// <summary>
        /// Replaces the cached DztApp unconditionally, even when the connection string has not
        /// changed.
        /// </summary>
        public static void ResetApp()
        {
            lock (appLock)
            {
                conn = AppUtils.UserInfo.ConnectionString;
                app = new DztApp();
            }
        }

        /// <summary>
        /// Adds the fields every gateway call carries, then signs them, so sign also covers
        /// timestamp and v. Register and register-company calls get no appkey, which matches
        /// GenerateSign using an empty secret for them.
        /// </summary>
        private static void GenerateParams(IHashObject param)
        {
            if (!(param.GetValue<string>("method", "").Equals(Eshop.REGISTER) || param.GetValue<string>("method", "").Equals(Eshop.REGISTERCOMPANY)))
            {
                param["appkey"] = App.Appkey;
            }
            param["format"] = "json";
            // Local time; it changes on every call, so the sign differs on each call even for
            // identical parameters.
            param["timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            param["v"] = "2.0";
            GenerateSign(param);
        }

        /// <summary>
        /// Copies all fields into a dictionary sorted by key, concatenates each key and value whose
        /// key and value are both non-empty, and wraps the result in the secret on both sides. For
        /// example, with format=json, v=2.0 and secret S, the hashed text is "SformatjsonV2.0S"
        /// with the keys in sorted order, i.e. "Sformatjsonv2.0S". The MD5 of its UTF-8 bytes is
        /// stored as uppercase hex in "sign".
        /// </summary>
        private static void GenerateSign(IHashObject param)
        {
            IDictionary<string, string> dictionary = new SortedDictionary<string, string>();
            foreach (string str in param.Keys)
            {
                dictionary.Add(str, param.GetValue<string>(str, ""));
            }
            IEnumerator<KeyValuePair<string, string>> enumerator = dictionary.GetEnumerator();
            // Register methods hash with an empty secret, so only the sorted pairs are signed.
            string appSecret = (param.GetValue<string>("method", "").Equals(Eshop.REGISTER) || param.GetValue<string>("method", "").Equals(Eshop.REGISTERCOMPANY)) ? "" : App.AppSecret;
            StringBuilder builder = new StringBuilder(appSecret);
            while (enumerator.MoveNext())
            {
                string key = enumerator.Current.Key;
                string str3 = enumerator.Current.Value;
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(str3))
                {
                    builder.Append(key).Append(str3);
                }
            }
            builder.Append(appSecret);
            MD5 md = new MD5CryptoServiceProvider();
            byte[] buffer = md.ComputeHash(System.Text.Encoding.UTF8.GetBytes(builder.ToString()));
            string str4 = "";
            for (int i = 0; i < buffer.Length; i++)
            {
                // "X" drops the leading zero for bytes below 16, so PadLeft restores two digits:
                // 0x0A gives "A", which is padded to "0A".
                str4 = str4 + buffer[i].ToString("X").PadLeft(2, '0');
            }
            param["sign"] = str4;
        }

        /// <summary>
        /// Mutates param by adding the common fields and the sign, then joins the pairs as
        /// key=value&amp;... in key enumeration order. Values are URL-encoded with
        /// Encoding.Default, the system's default code page.
        /// </summary>
        public static string GeneratePostData(IHashObject param)
        {
            StringBuilder builder = new StringBuilder();
            GenerateParams(param);
            foreach (string str in param.Keys)
            {
                builder.Append(str);
                builder.Append("=");
                builder.Append(HttpUtility.UrlEncode(param.GetValue<string>(str, ""), System.Text.Encoding.Default));
                builder.Append("&");
            }
            // Strips the trailing '&'. The builder is never empty here, because GenerateParams
            // always adds format, timestamp, v and sign.
            builder.Remove(builder.Length - 1, 1);
            return builder.ToString();
        }

        /// <summary>
        /// Returns the gateway's deserialized reply unchanged on success. Otherwise it returns code
        /// "3" when the app is not enabled (with a message asking to register first), "4" when
        /// building the body throws, and "5" when the request, the read or the JSON cast throws.
        /// </summary>
        public static IHashObject GetData(IHashObject param)
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            IHashObject obj2 = new HashObject();
            string s = "";
            if (!App.IsEnable)
            {
                obj2["code"] = "3";
                obj2["msg"] = "请先注册店账通!";
                return obj2;
            }
            try
            {
                s = GeneratePostData(param);
            }
            catch (Exception exception)
            {
                obj2["code"] = "4";
                obj2["msg"] = exception.Message;
                return obj2;
            }
            try
            {
                request = (HttpWebRequest)WebRequest.Create(DZTURL);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // The body is already URL-encoded text, so it is sent as UTF-8 bytes and
                // ContentLength matches their count.
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(s);
                request.ContentLength = bytes.Length;
                // Redirects are not followed; a redirect reply is handed to the reader as is.
                request.AllowAutoRedirect = false;
                request.KeepAlive = true;
                Stream requestStream = request.GetRequestStream();
                requestStream.Write(bytes, 0, bytes.Length);
                requestStream.Close();
                response = (HttpWebResponse)request.GetResponse();
                // The reply body is decoded as GB2312 regardless of any charset the response
                // declares.
                StreamReader reader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding("GB2312"));
                string json = reader.ReadToEnd();
                response.Close();
                return Json.Deserialize(json);
            }
            catch (Exception exception2)
            {
                obj2["code"] = "5";
                obj2["msg"] = exception2.Message;
                return obj2;
            }
        }

        /// <summary>
        /// Columns come from the first item's keys, excluding skus, plus five skus_ columns when
        /// that item has skus. An item with skus yields one row per sku with the parent fields
        /// copied in. An empty skus array yields a single row with blank sku fields and the
        /// parent's outerid and qty, and an item without skus yields one row. For example, an item
        /// with two skus gives two rows. Later items must not carry keys the first item lacks,
        /// since row[key] needs an existing column.
        /// </summary>
        public static DataTable ObjectToDataTable(object[] list)
        {
            DataTable table = new DataTable();
            if ((list != null) && (list.Length > 0))
            {
                IHashObject obj2 = list[0] as HashObject;
                foreach (string str in obj2.Keys)
                {
                    if (!str.Equals("skus"))
                    {
                        DataColumn column = new DataColumn(str);
                        table.Columns.Add(column);
                    }
                }
                if (obj2.Keys.Contains("skus"))
                {
                    DataColumn column2 = new DataColumn("skus_propsname");
                    table.Columns.Add(column2);
                    DataColumn column3 = new DataColumn("skus_props");
                    table.Columns.Add(column3);
                    DataColumn column4 = new DataColumn("skus_outerid");
                    table.Columns.Add(column4);
                    DataColumn column5 = new DataColumn("skus_skuid");
                    table.Columns.Add(column5);
                    DataColumn column6 = new DataColumn("skus_qty");
                    table.Columns.Add(column6);
                }
                foreach (object obj3 in list)
                {
                    if (obj3 == null)
                    {
                        // A null entry ends the loop, so any items after it are dropped.
                        break;
                    }
                    IHashObject obj4 = obj3 as HashObject;
                    if (obj4.ContainsKey("skus"))
                    {
                        object[] objArray = obj4.GetValue<object[]>("skus", new object[0]);
                        if (objArray.Length == 0)
                        {
                            DataRow row = table.NewRow();
                            foreach (string str2 in obj4.Keys)
                            {
                                if (!str2.Equals("skus"))
                                {
                                    row[str2] = obj4[str2];
                                }
                            }
                            row["skus_propsname"] = "";
                            row["skus_props"] = "";
                            row["skus_outerid"] = obj4.GetValue<string>("outerid", "");
                            row["skus_skuid"] = "";
                            row["skus_qty"] = obj4.GetValue<int>("qty", 0);
                            table.Rows.Add(row);
                        }
                        else
                        {
                            foreach (object obj5 in objArray)
                            {
                                IHashObject obj6 = obj5 as HashObject;
                                DataRow row2 = table.NewRow();
                                foreach (string str3 in obj4.Keys)
                                {
                                    if (!str3.Equals("skus"))
                                    {
                                        row2[str3] = obj4[str3];
                                    }
                                }
                                row2["skus_propsname"] = obj6.GetValue<string>("propsname", "");
                                row2["skus_props"] = obj6.GetValue<string>("props", "");
                                row2["skus_outerid"] = obj6.GetValue<string>("outerid", "");
                                row2["skus_skuid"] = obj6.GetValue<string>("skuid", "");
                                row2["skus_qty"] = obj6.GetValue<int>("qty", 0);
                                table.Rows.Add(row2);
                            }
                        }
                    }
                    else
                    {
                        DataRow row3 = table.NewRow();
                        foreach (string str4 in obj4.Keys)
                        {
                            if (!str4.Equals("skus"))
                            {
                                row3[str4] = obj4[str4];
                            }
                        }
                        table.Rows.Add(row3);
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// Works like ObjectToDataTable, but adds a leading flag column and looks up each row's
        /// outerid against localPtype.FullBarCode. A row whose lookup does not find exactly one
        /// match gets the abnormal marker. Flag "0" keeps every row, "1" keeps only rows without a
        /// single match, and "2" keeps only rows with exactly one match; any other value drops sku
        /// rows. Items without skus are always kept and never checked.
        /// </summary>
        public static DataTable ObjectToDataTable1(object[] list, DataTable localPtype, string flag)
        {
            DataTable table = new DataTable();
            if ((list != null) && (list.Length > 0))
            {
                table.Columns.Add("flag", typeof(string));
                IHashObject obj2 = list[0] as HashObject;
                foreach (string str in obj2.Keys)
                {
                    if (!str.Equals("skus"))
                    {
                        DataColumn column = new DataColumn(str);
                        table.Columns.Add(column);
                    }
                }
                if (obj2.Keys.Contains("skus"))
                {
                    DataColumn column2 = new DataColumn("skus_propsname");
                    table.Columns.Add(column2);
                    DataColumn column3 = new DataColumn("skus_props");
                    table.Columns.Add(column3);
                    DataColumn column4 = new DataColumn("skus_outerid");
                    table.Columns.Add(column4);
                    DataColumn column5 = new DataColumn("skus_skuid");
                    table.Columns.Add(column5);
                    DataColumn column6 = new DataColumn("skus_qty");
                    table.Columns.Add(column6);
                }
                foreach (object obj3 in list)
                {
                    if (obj3 == null)
                    {
                        break;
                    }
                    IHashObject obj4 = obj3 as HashObject;
                    if (obj4.ContainsKey("skus"))
                    {
                        object[] objArray = obj4.GetValue<object[]>("skus", new object[0]);
                        if (objArray.Length == 0)
                        {
                            DataRow row = table.NewRow();
                            foreach (string str2 in obj4.Keys)
                            {
                                if (!str2.Equals("skus"))
                                {
                                    row[str2] = obj4[str2];
                                }
                            }
                            row["skus_propsname"] = "";
                            row["skus_props"] = "";
                            row["skus_outerid"] = obj4.GetValue<string>("outerid", "");
                            row["skus_skuid"] = "";
                            row["skus_qty"] = obj4.GetValue<int>("qty", 0);
                            // Single quotes are doubled for the DataTable.Select filter syntax: an
                            // outerid of O'B becomes FullBarCode='O''B'.
                            DataRow[] rowArray = localPtype.Select("FullBarCode='" + (obj4.GetValue<string>("outerid", "") ?? "").Replace("'", "''") + "'");
                            if (rowArray.Length != 1)
                            {
                                row["flag"] = "异常";
                            }
                            // Zero matches and duplicate matches both count as unmatched here.
                            if (((flag == "0") || ((flag == "1") && (rowArray.Length != 1))) || ((flag == "2") && (rowArray.Length == 1)))
                            {
                                table.Rows.Add(row);
                            }
                        }
                        else
                        {
                            foreach (object obj5 in objArray)
                            {
                                IHashObject obj6 = obj5 as HashObject;
                                DataRow row2 = table.NewRow();
                                foreach (string str3 in obj4.Keys)
                                {
                                    if (!str3.Equals("skus"))
                                    {
                                        row2[str3] = obj4[str3];
                                    }
                                }
                                row2["skus_propsname"] = obj6.GetValue<string>("propsname", "");
                                row2["skus_props"] = obj6.GetValue<string>("props", "");
                                row2["skus_outerid"] = obj6.GetValue<string>("outerid", "");
                                row2["skus_skuid"] = obj6.GetValue<string>("skuid", "");
                                row2["skus_qty"] = obj6.GetValue<int>("qty", 0);
                                DataRow[] rowArray2 = localPtype.Select("FullBarCode='" + (obj6.GetValue<string>("outerid", "") ?? "").Replace("'", "''") + "'");
                                if (rowArray2.Length != 1)
                                {
                                    row2["flag"] = "异常";
                                }
                                if (((flag == "0") || ((flag == "1") && (rowArray2.Length != 1))) || ((flag == "2") && (rowArray2.Length == 1)))
                                {
                                    table.Rows.Add(row2);
                                }
                            }
                        }
                    }
                    else
                    {
                        DataRow row3 = table.NewRow();
                        foreach (string str4 in obj4.Keys)
                        {
                            if (!str4.Equals("skus"))
                            {
                                row3[str4] = obj4[str4];
                            }
                        }
                        table.Rows.Add(row3);
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// Renders each item as comma-joined values in brackets, with nothing between items, e.g.
        /// "[a,b][c,d]". An empty keys array means all of the item's own keys in enumeration order;
        /// missing keys render as empty strings.
        /// </summary>
        public static string ObjectToString(object[] list, string[] keys)
        {
            StringBuilder builder = new StringBuilder();
            foreach (object obj2 in list)
            {
                IHashObject obj3 = obj2 as HashObject;
                builder.Append("[");
                if (keys.Length == 0)
                {
                    foreach (string str in obj3.Keys)
                    {
                        builder.Append(obj3.GetValue<string>(str, ""));
                        builder.Append(",");
                    }
                }
                else
                {
                    for (int i = 0; i < keys.Length; i++)
                    {
                        string key = keys[i];
                        builder.Append(obj3.GetValue<string>(key, ""));
                        builder.Append(",");
                    }
                }
                // The trailing comma is removed only when the item has at least one key.
                if (obj3.Keys.Count > 0)
                {
                    builder.Remove(builder.Length - 1, 1);
                }
                builder.Append("]");
            }
            return builder.ToString();
        }

        public static string ObjectToString(object[] list)
        {
            return ObjectToString(list, new string[0]);
        }
    }

    public static class Json
    {
        /// <summary>
        /// Creates a new serializer instance on every access rather than caching one.
        /// </summary>
        private static Galbenia.Web.Ajax.JavaScriptSerializer jss
        {
            get { return Galbenia.Web.Ajax.JavaScriptSerializer.CreateInstance(); }
        }

        public static string Serialize(object data)
        {
            return jss.Serialize(data);
        }

        /// <summary>
        /// The top-level JSON value must be an object; any other value makes the cast throw.
        /// </summary>
        public static IHashObject Deserialize(string json)
        {
            return (IHashObject)jss.DeserializeObject(json);
        }
    }
}
