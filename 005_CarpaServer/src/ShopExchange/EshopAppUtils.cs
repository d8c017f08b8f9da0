/*
 * Connects to an online shop gateway. EshopAppUtilsInit reads key/value rows from EshopBaseInfo
 * into static fields; the read-only properties expose those fields, and signing uses them.
 * EshopMethodAPI turns a MethodName and a parameter hash into a sorted set of request fields, adds
 * an MD5 sign over them and URL-encodes them into a form body. For every method but LoginEshop, it
 * posts that body through PostData and returns the decoded JSON reply. EshopAppUtilsInit has to
 * run first, or appkey and appsecret are empty in every request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using System.Web.Security;
using System.Windows.Forms;

namespace CarpaServer.ShopExchange
{
    public class EshopAppUtils
    {
        /// <summary>
        /// These fields are static, so one set of settings is shared by every caller in the process
        /// and stays in place after the first load.
        /// </summary>
        private static string companyname = string.Empty;
        private static string password = string.Empty;
        private static string registerurl = string.Empty;
        private static string chargeurl = string.Empty;
        private static string adminloginurl = string.Empty;
        private static string apiurl = string.Empty;
        private static string setpwdurl = string.Empty;
        private static string appkey = string.Empty; ///应用标示
        private static string appsecret = string.Empty; ///应用密钥
        /// <summary>
        /// Public and mutable: loaded from the LoginFactor setting and raised by one on each
        /// LoginEshop request.
        /// </summary>
        public static int LoginFactor = 0;

        /// <summary>
        /// Read-only views of the cached settings; each stays empty until EshopAppUtilsInit has
        /// loaded it.
        /// </summary>
        public static string CompanyName
        {
            get { return companyname; }
        }
        public static string PassWord
        {
            get { return password; }
        }
        public static string RegisterUrl
        {
            get { return registerurl; }
        }
        public static string ChargeUrl
        {
            get { return chargeurl; }
        }
        public static string AdminLoginUrl
        {
            get { return adminloginurl; }
        }
        public static string ApiUrl
        {
            get { return apiurl; }
        }
        public static string SetPwdUrl
        {
            get { return setpwdurl; }
        }
        public static string AppKey
        {
            get { return appkey; }
        }
        public static string AppSecret
        {
            get { return appsecret; }
        }


        public static void EshopAppUtilsInit()
        {
            // A non-empty appkey marks the settings as loaded, so later calls return at once. If
            // the AppKey row is missing or blank, the table is read again on every call.
            if (appkey != string.Empty) return;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Each row of EshopBaseInfo holds one setting, with its name in a Field column and
                // its text in a value column.
                DataTable dt = dbHelper.ExecuteSQL("SELECT * FROM EshopBaseInfo");
                //公司名称
                companyname = EshopAppUtils.AnalyticTable(dt, "CompanyName");
                //密码
                password = AnalyticTable(dt, "PassWord");
                //会员申请
                registerurl = AnalyticTable(dt, "RegisterUrl");
                //在线充值
                chargeurl = AnalyticTable(dt, "ChargeUrl");
                //管理员登陆
                adminloginurl = AnalyticTable(dt, "AdminLoginUrl");
                //api链接
                apiurl = AnalyticTable(dt, "ApiUrl");
                //应用标示appkey
                appkey = AnalyticTable(dt, "AppKey");
                //应用密钥 appsecret
                appsecret = AnalyticTable(dt, "AppSecret");

                // The app key is appended to the stored SetPwdUrl text, so appkey must be read
                // before this line.
                setpwdurl = AnalyticTable(dt, "SetPwdUrl") + appkey;

                // A missing or blank LoginFactor row gives an empty string, which Convert.ToInt32
                // rejects with a FormatException. The fields set above stay set, so appkey is then
                // non-empty and later calls skip loading.
                LoginFactor = Convert.ToInt32(AnalyticTable(dt, "LoginFactor"));
            }
        }

        private static string AnalyticTable(DataTable dt, string Field)
        {
            // Uses a DataTable filter expression with the setting name inside single quotes; only
            // the first matching row counts.
            DataRow[] dr = dt.Select("Field='" + Field + "'");
            if (dr.Length == 0) return string.Empty;
            return dr[0]["value"].ToString();
        }

        /// <summary>
        /// Branches on mname to fill the request fields, and each branch computes its sign last so
        /// that the sign does not cover itself. A MethodName with no branch here, such as
        /// GetPtypes, leaves the fields empty, and an empty body is posted.
        /// </summary>
        public static HashObject EshopMethodAPI(IHashObject parashash, MethodName mname)
        {
            // Keys stay sorted, so the sign string and the form body list the fields in the same
            // order whatever order they were added in.
            SortedDictionary<string, string> paras = new SortedDictionary<string, string>();
            StringBuilder posturl = new StringBuilder();
            string PostPara = string.Empty;
            HashObject result;

            if (mname == MethodName.ProductRegister)
            {
                paras.Add("method", "eshop.company.product.register");
                paras.Add("productname", AppUtils.productName);
                // Timestamps are DateTime.Now in the server's current culture format.
                paras.Add("timestamp", DateTime.Now.ToString());
                paras.Add("v", "2.0");
                paras.Add("companyname", parashash["companyname"].ToString());
                paras.Add("password", parashash["password"].ToString());
                paras.Add("format", "json");
                // ProductRegister and LoginEshop sign without the app secret; every other branch
                // wraps the sign string in it.
                paras.Add("sign", SignForMD5(paras, false));
            }
            else if (mname == MethodName.LoginEshop)
            {
                paras.Add("appkey", appkey);
                paras.Add("timestamp", DateTime.Now.ToString());
                paras.Add("loginuserid", "0000");
                paras.Add("loginusername", "管理员");
                // Post-increment sends the current value and then raises the shared counter, e.g.
                // 5 is sent and LoginFactor becomes 6.
                paras.Add("loginfactor", LoginFactor++.ToString());
                paras.Add("isadmin", "true");
                paras.Add("sign", SignForMD5(paras, false));
            }
            else if (mname == MethodName.GetEshopName)
            {
                paras.Add("method", "eshop.eshops.get");
                paras.Add("appkey", appkey);
                paras.Add("timestamp", DateTime.Now.ToString());
                paras.Add("format", "json");
                paras.Add("v", "2.0");
                paras.Add("sign", SignForMD5(paras, true));
            }
            else if (mname == MethodName.GetSaleType)
            {
                paras.Add("method", "eshop.sellercid.get");
                paras.Add("appkey", appkey);
                paras.Add("timestamp", DateTime.Now.ToString());
                paras.Add("format", "json");
                paras.Add("v", "2.0");
                paras.Add("eshopid", parashash["eshopid"].ToString());
                paras.Add("sign", SignForMD5(paras, true));
            }
            else if (mname == MethodName.GetGoods)
            {
                paras.Add("timestamp", DateTime.Now.ToString());
                paras.Add("v", "2.0");
                paras.Add("format", "json");
                paras.Add("method", "eshop.ptypes.get");
                paras.Add("appkey", appkey);
                paras.Add("eshopid", parashash.GetValue<string>("eshopid"));
                paras.Add("title", parashash.GetValue<string>("ptypename"));
                paras.Add("outerid", parashash.GetValue<string>("outerid"));
                paras.Add("status", parashash.GetValue<string>("status"));
                // A sellercid of "0" is sent as empty, which drops it from the sign but still puts
                // "sellercid=" in the body.
                paras.Add("sellercid", parashash.GetValue<string>("sellercid") == "0" ? string.Empty : parashash.GetValue<string>("sellercid"));
                // Pages are fixed at 50 items; pageno picks which page.
                paras.Add("pagesize", "50");
                paras.Add("pageno", parashash.GetValue<string>("pageno"));
                paras.Add("sign", SignForMD5(paras, true));
            }
            else if (mname == MethodName.SettingEshopGoodsInfo)
            {
                paras.Add("timestamp", DateTime.Now.ToString());
                paras.Add("v", "2.0");
                paras.Add("format", "json");
                paras.Add("method", "eshop.ptypes.update.outerid");
                paras.Add("appkey", appkey);
                paras.Add("datastr", parashash.GetValue<string>("datastr", string.Empty));
                paras.Add("sign", SignForMD5(paras, true));
            }
            else if (mname == MethodName.UpdateGoodsQty)
            {
                paras.Add("timestamp", DateTime.Now.ToString());
                paras.Add("v", "2.0");
                paras.Add("format", "json");
                paras.Add("method", "eshop.ptypes.update.qty");
                paras.Add("appkey", appkey);
                paras.Add("datastr", parashash.GetValue<string>("datastr", string.Empty));
                paras.Add("sign", SignForMD5(paras, true));
            }
            else if (mname == MethodName.SellOrderDownLoad)
            {
                paras.Add("timestamp", DateTime.Now.ToString());
                paras.Add("v", "2.0");
                paras.Add("format", "json");
                paras.Add("method", "eshop.sendedorders.get");
                paras.Add("appkey", appkey);
                paras.Add("startdate", parashash.GetValue<string>("startdate"));
                paras.Add("enddate", parashash.GetValue<string>("enddate"));
                paras.Add("fields", "date,vchcode,number,kouterid,eshopid,summary,tradeid,total,auditorouterid,customerfreightfee,freightFee,mallfee,codfee");
                paras.Add("use_has_next", "false");
                paras.Add("sign", SignForMD5(paras, true));
            }
            else if (mname == MethodName.UpdateStockOPInfo)
            {
                paras.Add("timestamp", DateTime.Now.ToString());
                paras.Add("v", "2.0");
                paras.Add("format", "json");
                paras.Add("method", "eshop.product.baseinfo.import");
                paras.Add("appkey", appkey);
                paras.Add("type", parashash.GetValue<string>("type"));
                paras.Add("datastr", parashash.GetValue<string>("datastr"));
                paras.Add("sign", SignForMD5(paras, true));
            }
            else if (mname == MethodName.GetGoodsSku)
            {
                paras.Add("timestamp", DateTime.Now.ToString());
                paras.Add("v", "2.0");
                paras.Add("format", "json");
                paras.Add("method", "eshop.ptypes.get.iids");
                paras.Add("appkey", appkey);
                paras.Add("eshopid", parashash.GetValue<string>("eshopid", string.Empty));
                paras.Add("iids", parashash.GetValue<string>("iids", string.Empty));
                paras.Add("outerid", parashash.GetValue<string>("outerid", string.Empty));
                paras.Add("sign", SignForMD5(paras, true));
            }
            else if (mname == MethodName.GetGoodsRetrunBill)
            {
                paras.Add("timestamp", DateTime.Now.ToString());
                paras.Add("v", "2.0");
                paras.Add("format", "json");
                paras.Add("method", "eshop.refundorders.get");
                paras.Add("appkey", appkey);
                // Dates left out of parashash default to today's date in the short date format.
                paras.Add("startdate", parashash.GetValue<string>("startdate", DateTime.Now.ToShortDateString()));
                paras.Add("enddate", parashash.GetValue<string>("enddate", DateTime.Now.ToShortDateString()));
                paras.Add("fields", "datetime,vchcode,number,backtype,backReason,comment,kouterid,eshopid,srcSendVchcode,destSendVchcode,total,eOuterid,mallfee");
                paras.Add("use_has_next", "false");
                paras.Add("sign", SignForMD5(paras, true));
            }
            else if (mname == MethodName.GetFreightDownLoad)
            {
                paras.Add("timestamp", DateTime.Now.ToString());
                paras.Add("v", "2.0");
                paras.Add("format", "json");
                paras.Add("method", "eshop.freightfee.get");
                paras.Add("appkey", appkey);
                paras.Add("startdate", parashash.GetValue<string>("startdate", DateTime.Now.ToShortDateString()));
                paras.Add("enddate", parashash.GetValue<string>("enddate", DateTime.Now.ToShortDateString()));
                paras.Add("fields", "vchcode,number,freightouterid,freightfullname,eouterid,efullname,inputouterid,inputfullname,freightfeetotal,gathertotal,freightfeesettledate,commtent,summary");
                paras.Add("use_has_next", "false");
                paras.Add("sign", SignForMD5(paras, true));
            }

            foreach (var item in paras)
            {
                // Builds key=value& pairs with only the values encoded, in the system default code
                // page, and leaves a trailing &. For example, pageno 2 and pagesize 50 give
                // "pageno=2&pagesize=50&" for those two fields.
                posturl.Append(item.Key + "=" + HttpUtility.UrlEncode(item.Value == string.Empty ? "" : item.Value, Encoding.Default) + "&");
            }
            PostPara = posturl.ToString();

            // LoginEshop makes no request; the caller gets the signed form string under "paras".
            if (mname == MethodName.LoginEshop)
            {
                result = new HashObject();
                result.Add("paras", PostPara);
            }
            else
            {
                result = PostData(posturl.ToString());
            }

            return result;
        }

        private static HashObject PostData(string PostPara)
        {
            // The header names gb2312, while the body bytes come from Encoding.Default, the
            // machine's ANSI code page.
            WebClient wc = new WebClient();
            wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded;charset=gb2312");
            //convert string data to byte,commit to server 
            byte[] postData = Encoding.Default.GetBytes(PostPara);
            //Post method commit to server 
            byte[] ResponseText = wc.UploadData("http://gateway.example/Gateway.gspx", "POST", postData);

            // The reply is URL-decoded with the same encoding and then parsed as JSON into a
            // HashObject.
            string ResponseTextStr = HttpUtility.UrlDecode(ResponseText, Encoding.Default);
            HashObject ResponseObject = JavaScriptSerializer.CreateInstance().Deserialize<HashObject>(ResponseTextStr);
            wc.Dispose();

            return ResponseObject;
        }

        /// <summary>
        /// Concatenates the key and value of each non-empty field in sorted order, wraps the result
        /// in the app secret at both ends when IsAddAppSecret is set, then takes its MD5 as
        /// uppercase hex. For fields a=1, b empty and c=x with secret S, the hashed input is
        /// "Sa1cxS".
        /// </summary>
        private static string SignForMD5(SortedDictionary<string, string> paras, bool IsAddAppSecret)
        {
            StringBuilder sb = new StringBuilder();
            if (IsAddAppSecret) sb.Append(appsecret);
            foreach (KeyValuePair<string, string> item in paras)
            {
                if (item.Value != string.Empty)
                    sb.Append(item.Key + item.Value);
            }
            if (IsAddAppSecret) sb.Append(appsecret);
            return FormsAuthentication.HashPasswordForStoringInConfigFile(sb.ToString(), "MD5");
        }

        /// <summary>
        /// Explicit numbers fix each member's value regardless of order; GetPtypes is handled by no
        /// branch of EshopMethodAPI.
        /// </summary>
        public enum MethodName
        {
            ProductRegister = 0,
            LoginEshop = 1,
            SettingEshopGoodsInfo = 2,
            UpdateStockOPInfo = 3,
            GetEshopName = 4,
            GetPtypes = 5,
            GetSaleType = 6,
            GetGoods = 7,
            UpdateGoodsQty = 8,
            SellOrderDownLoad = 9,
            GetGoodsSku = 10,
            GetGoodsRetrunBill = 11,
            GetFreightDownLoad = 12
        }

    }
}
