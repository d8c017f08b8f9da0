/*
 * Hosts a Silverlight plug-in inside a div and passes it configuration from appSettings, the query
 * string, the session and the request context. BeginRender opens the div. EndRender validates Xap
 * and picks the loader script by the required-version setting. It then fills two tables: plug-in
 * parameters and init parameters. Finally it writes a script block that stores the serialized init
 * parameters in Silverlight.__initParams and calls Silverlight.writeHTML with the plug-in
 * parameters and fallback install markup. The request timeout is read once per process in the
 * static constructor, while the other static settings are re-read on every access.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.Web.Configuration;

namespace Galbenia.Web.Script.UI
{
	public class Silverlight : WebControl
	{
		private string width = "100%";
		private string height = "100%";
		private string xap;
		private bool windowless;


        #region static
        /// <summary>
        /// Stays 0 unless the setting parses as a non-negative integer. Because 0 is treated as
        /// "not set" when rendering, a configured "0" behaves like no setting.
        /// </summary>
        private static int silverlightDefaultWebRequestTimeout;
        static Silverlight()
        {
            string s = System.Configuration.ConfigurationManager.AppSettings["Silverlight.DefaultWebRequestTimeout"];
            if (!string.IsNullOrEmpty(s))
            {
                int i;
                if (int.TryParse(s, out i) && i >= 0)
                {
                    silverlightDefaultWebRequestTimeout = i;
                }
            }
        }
        
        /// <summary>
        /// 是否压缩响应流
        /// </summary>
        public static bool ClientDataCompress
        {
            get
            {
                string strClientDataCompress = System.Configuration.ConfigurationManager.AppSettings["Silverlight.ClientDataCompress"];
                if (string.IsNullOrEmpty(strClientDataCompress))
                {
                    return false;
                }
                else
                {
                    // Convert.ToBoolean accepts only "true" or "false" ignoring case, and throws
                    // FormatException on any other non-empty value.
                    return Convert.ToBoolean( strClientDataCompress );
                }
            }
        }

        /// <summary>
        /// 只有响应流超过配置的大小以后才开始压缩
        /// 默认是1024
        /// </summary>
        public static double ClientDataCompressThreshold
        {
            get
            {
                string strClientDataCompressThreshold = System.Configuration.ConfigurationManager.AppSettings["Silverlight.ClientDataCompressThreshold"];
                if (string.IsNullOrEmpty(strClientDataCompressThreshold))
                {
                    return 1024;
                }
                else
                {
                    return Convert.ToDouble(strClientDataCompressThreshold);
                }
            }
        }
        /// <summary>
        /// 是否记录客户端UI渲染速度
        /// </summary>
        public static bool LogClientUISpeed
        {
            get
            {
                return GetBooleanValue("Silverlight.LogClientUISpeed");
            }
        }
        /// <summary>
        /// 使用服务器的时间作为客户端的时间
        /// </summary>
        public static bool UnityUseServerDatetime {
            get
            {
                return GetBooleanValue("Silverlight.UnityUseServerDatetime");
            }
        }

        

        /// <summary>
        /// Returns false when the key is missing or not a valid boolean, because TryParse leaves
        /// the out value false on failure. Otherwise it returns the parsed value.
        /// </summary>
        private static bool GetBooleanValue(string key)
        {
            string value = System.Configuration.ConfigurationManager.AppSettings[key];

            bool i = false;
            if (!bool.TryParse(value, out i))
            {
                return i;
            }
            return i;
        }

        /// <summary>
        /// 基于格林威治标准时间（UTC）的本地时差。
        /// 取值范围：-12 到 13，其中东部时区是正值。
        /// </summary>
        public static double BaseUtcOffset
        {
            get
            {
                string strBaseUtcOffset = System.Configuration.ConfigurationManager.AppSettings["Silverlight.BaseUtcOffset"];
                double hour = -13;
                // The integer part is hours, and the digits after the dot are read as "0.xx" and
                // divided by 0.6. For "5.30": parses to 5.3, which is in range; the fraction
                // string is "0.30", so d is 0.3 and the result is 5 + 0.3/0.6 = 5.5. "5.45" gives
                // 5 + 0.75 = 5.75. "5.3" gives the same 5.5 as "5.30".
                if (double.TryParse(strBaseUtcOffset, out hour) && hour >= -12 && hour <= 13)
                {
                    if (strBaseUtcOffset.IndexOf('.') != -1)
                    {
                        strBaseUtcOffset = string.Format("0.{0}", strBaseUtcOffset.Substring(strBaseUtcOffset.IndexOf('.') + 1));
                    }
                    else
                    {
                        strBaseUtcOffset = "0";
                    }

                    double d = Convert.ToDouble(strBaseUtcOffset);
                    // A fraction above 0.6, such as "5.7", throws rather than returning a value.
                    if (d > 0.6)
                    {
                        throw new Exception("Silverlight.BaseUtcOffset参数设置小数位值不能大于0.6");
                    }
                    hour = Math.Floor(hour) + (d / 0.6);

                    return hour;
                }
                // A missing or unparsable setting, or one outside -12 to 13, falls back to 8.
                return 8;
            }
        }
        
        /// <summary>
        /// Static, so a value assigned here is shared by every Silverlight control in the process.
        /// It is appended to the install prompt HTML on every render.
        /// </summary>
        private static string cj = null;
        public static string AdditionalInfo {
            get
            {
                return cj;
            }
            set
            {
                cj = value;
            }
        }
        #endregion

		protected override string GetScriptTypeName()
		{
			return "Silverlight";
		}
		protected override void BeginRender(HtmlTextWriter writer)
		{
			base.BeginRender(writer);
			writer.WriteBeginDiv();

		}

		protected override void EndRender(HtmlTextWriter writer)
		{
			// On standards-mode browsers, html and body get 100% height and the control's height
			// is set to 100%. Both happen before base.EndRender runs.
			if (context.Browser.IsStandard)
			{
				this.Page.AddStyleBlock("html, body {height: 100%;}\\r\\n");
				this.Style.HeightWithUnit = "100%";
			}
			base.EndRender(writer);
			// Checked after the base rendering has run. A null or empty Xap aborts rendering with
			// MissingAttributeException.
			if (string.IsNullOrEmpty(xap))
			{
				throw new MissingAttributeException("Xap");
			}
            // "5" selects the version 5 loader script and installer. "5.1" swaps only the loader
            // script to Silverlight5_1.js. isSilverlight5 stays false then, so the installer link
            // and prompt text use the version 4 choices. Any other value uses Silverlight.js.
            bool isSilverlight5 = AppSettings.GetString("Silverlight.RequiredVersion") == "5";

			string scriptUrl = isSilverlight5 ? "UI/Silverlight/Silverlight5.js" : "UI/Silverlight/Silverlight.js";

            if (AppSettings.GetString("Silverlight.RequiredVersion") == "5.1")
            {
                scriptUrl = "UI/Silverlight/Silverlight5_1.js";
            }
            
            // On a normal request the loader script is written inline and the body background is
            // set. On an async request the script is registered with the page instead.
            if (!this.Page.IsAsyncRequest)
			{
				writer.WriteScriptInclude(context.PageInfo.GetGalbeniaWebResourceUrl(scriptUrl));
                //silverlight给出的解决方案不能把加载页面的启动动画自动消失
                this.Page.AddStyleBlock("body { background-color: #FFFFFF; }\n");
			}
			else
			{
				this.Page.RegisterGalbeniaScriptResourceInclude(scriptUrl);
			}
			IHashObject hashParameters = new HashObject();
			hashParameters["width"] = width;
			hashParameters["height"] = height;
            // The xap URL is passed through SilverlightUI.AddVersionTag with the current session
            // before it becomes the plug-in source.
            hashParameters["source"] = SilverlightUI.AddVersionTag(xap, context.Session);
			hashParameters["onerror"] = "onSilverlightError";
			hashParameters["background"] = "white";
			hashParameters["autoUpgrade"] = "true";
			if (Windowless)
			{
				hashParameters["windowless"] = "true";
            }
            //是否使用GPU加速，能够提高体验
            if (GetConfig("EnableGPUAcceleration"))
            {
                hashParameters["enableGPUAcceleration"] = "true";
            }
            if (GetConfig("EnableCacheVisualization"))
            {
                hashParameters["enableCacheVisualization"] = "true";
            }
            // Installer path under the application root, chosen by the same version flag as the
            // prompt text. It is used only in the fallback HTML shown when the plug-in is missing.
            string silverlitNet = WebUtils.AppRootPath + (isSilverlight5 ? "setup/Silverlight5.exe" : "setup/Silverlight4.exe");
			string silverlightImgUrl = context.PageInfo.GetGalbeniaWebResourceUrl("UI/Silverlight/InstallSilverlight.gif");
			string html = string.Format("<div style=\"text-align:center;margin-top:10px;\"><a href=\"{0}\" style=\"text-decoration: none;\"><img src=\"{1}\" alt=\"获取 Microsoft Silverlight\" style=\"border-style: none\" /><br />您需要安装微软 Silverlight" + (isSilverlight5 ? "5" : "4")+" 新版本插件后才能使用本系统。<br />点击本链接开始下载安装！</a></div>", silverlitNet, silverlightImgUrl);
            if (!string.IsNullOrEmpty(AdditionalInfo))
            {
                html += AdditionalInfo;
            }
            
            IHashObject hashInitParameters = new HashObject();
            hashInitParameters["rootURI"] = WebUtils.AppRootPath;
			hashInitParameters["resourceBaseURI"] = Page.GetWebResourceUrl(null);
            // Only the keys of the configured assembly resource paths are sent, and only when the
            // table exists and is non-empty.
            System.Collections.Hashtable ar = GalbeniaWebSection.ApplicationSettings.AssemblyResourcePaths;
            if (ar != null)
            {
                System.Collections.ICollection keyCol = ar.Keys;
                if (keyCol.Count > 0)
                {
                    hashInitParameters["resourceAssemblies"] = keyCol;
                }
            }
            // Login state comes from the session. Context data is only included when it has
            // entries.
            hashInitParameters["hasLogin"] = LoginPageInfo.InternalGetHasLogin(context.Session);
			IHashObject ContextData = context.ContextData;
            if (ContextData.Count > 0)
            {
                hashInitParameters["contextData"] = ContextData;
            }
			// Only a positive timeout is passed to the client.
			if (silverlightDefaultWebRequestTimeout > 0)
			{
				hashInitParameters["defaultWebRequestTimeout"] = silverlightDefaultWebRequestTimeout;
            }

			if (Settings.UseBelnoRel)
			{
                hashInitParameters["useBelnoRel"] = true;
			}
			if (Settings.UseReportDataFromCarpaServer)
			{
                hashInitParameters["useReportDataFromCarpaServer"] = true;
            }
			// OnlyUseBelnoRel turns on useBelnoRel as well, whatever UseBelnoRel says.
			if (Settings.OnlyUseBelnoRel)
			{
                hashInitParameters["useBelnoRel"] = true;
                hashInitParameters["onlyUseBelnoRel"] = true;
            }

            //使用服务器的时间
            hashInitParameters["useServerDatetime"] = UnityUseServerDatetime;
            // Server local time in the current culture's default string format, taken when the
            // page renders.
            hashInitParameters["loadDatetime"] = System.DateTime.Now.ToString();
            

            string value = System.Configuration.ConfigurationManager.AppSettings["LogModule.LogClientSpeed"];

            bool l = false;
            // logClientSpeed and logClientInfo are added only when their settings parse as true.
            // The load threshold is passed as the raw setting string.
            if (bool.TryParse(value, out l) && l)
            {
                hashInitParameters["logClientSpeed"] = true;
            }


            value = System.Configuration.ConfigurationManager.AppSettings["LogModule.LogClientInfo"];

            bool l1 = false;
            if (bool.TryParse(value, out l1) && l1)
            {
                hashInitParameters["logClientInfo"] = true;
            }



            value = System.Configuration.ConfigurationManager.AppSettings["LogModule.LogClientLoadElapsedThreshold"];
            if (!string.IsNullOrEmpty(value))
            {
                hashInitParameters["logClientLoadElapsedThreshold"] = value;
            }

            //压缩响应流
            hashInitParameters["clientDataCompress"] = ClientDataCompress;
            //只有响应流超过配置的大小以后才开始压缩
            hashInitParameters["clientDataCompressThreshold"] = ClientDataCompressThreshold;
            //记录客户端UI渲染速度
            hashInitParameters["logClientUISpeed"] = LogClientUISpeed;
            //本地时差
            hashInitParameters["baseUtcOffset"] = BaseUtcOffset;

            writer.WriteBeginScript();
			// The init parameters are serialized and assigned to Silverlight.__initParams before
			// writeHTML is called. The plug-in parameters and fallback HTML go into the writeHTML
			// call.
			writer.WriteText(string.Format("Silverlight.__initParams = '{0}';\n", JavaScriptSerializer.SerializeInternal(hashInitParameters)));
			writer.WriteText(string.Format("Silverlight.writeHTML({0}, '{1}');\n", JavaScriptSerializer.SerializeInternal(hashParameters), html));
			writer.WriteEndTag();
			// The first end tag closes the script block, and the second closes the div opened in
			// BeginRender.
			writer.WriteEndTag();

        }

        /// <summary>
        /// A query-string value named "__" plus the key overrides the appSettings entry
        /// "Silverlight." plus the key. The result is true only for "1" or "true" in any case. For
        /// example, ?__EnableGPUAcceleration=1 turns on GPU acceleration for that request even if
        /// config says false.
        /// </summary>
        private bool GetConfig(string key)
        {
            string s = context.Request.QueryString["__" + key];
            if (string.IsNullOrEmpty(s))
            {
                s = System.Configuration.ConfigurationManager.AppSettings["Silverlight." + key];    
            }
            return (s == "1" ||  string.Equals(s, "true", StringComparison.OrdinalIgnoreCase));
        }

		#region Properties
		public string Xap
		{
			get { return xap; }
			set { xap = value; }
		}
		public string Width
		{
			get { return width; }
			set { width = value; }
		}
		public string Height
		{
			get { return height; }
			set { height = value; }
		}
		public bool Windowless
		{
			get { return windowless; }
			set { windowless = value; }
		}
		#endregion
	}
}
