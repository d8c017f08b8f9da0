/*
 * Loads an import configuration from the server and hands it out as a timeout and as URL-escaped
 * JSON. GetTimeOut must run first, because it fills the config field that GetConfig serializes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.ImportOCX.Proxy;
using Carpa.Net;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Serialization;
using Galbenia.Web.Ajax;

namespace CarpaClient.ImportOCX
{
     [WebServiceProxyType(typeof(CarpaServer.ImportOCX.Proxy.AXDBHelperServiceProxy))]
    public class AXDBHelper:Form
    {
        public AXDBHelperServiceProxy Service
        {
            get { return (AXDBHelperServiceProxy)base.Service; }
        }
         private IHashObject config;

         public string GetConfig()
         {
             string strJSON = JavaScriptSerializer.CreateInstance().Serialize(config);
             // Percent-escapes + and & so the JSON survives being passed in a URL query without
             // being split or read as spaces.
             return strJSON.Replace("+", "%2B").Replace("&", "%26");
         }

         public int GetTimeOut()
         {
             config = this.Service.GetConfig();
             // The timeout defaults to 10 when absent. The key is then removed, so GetConfig's
             // JSON leaves it out.
             int timeout = config.GetValue<int>("timeout", 10);
             if (config.ContainsKey("timeout")) config.Remove("timeout");
             return timeout;
         }
    }
}
