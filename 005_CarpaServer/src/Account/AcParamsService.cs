/*
 * Prepares the system settings shown on a settings view for a logged-in user and saves edits back.
 * Initialize merges the stored defaults into AcFunctionConfigHelper.SysSettingsList, forces
 * "ifbillcode" to "0" or "1", and publishes the list as Context["sysSettings"]. Save passes the
 * posted data to the same helper and then clears four caches so that later reads load the new
 * values. GetSettingLocation builds a key-to-isSys map from an embedded XML resource.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System;
using System.IO;
using System.Reflection;
using System.Xml;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class AcParamsService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                AcFunctionConfigHelper helper = new AcFunctionConfigHelper(dbHelper);
                IHashObject configValue = helper.GetSettingDefaultValue();
                //视图控件读取参数配置
                foreach (string key in configValue.Keys)
                {
                    //客户端得到参数为空时，读取服务器上的值
                    if(!helper.SysSettingsList.ContainsKey(key))
                        helper.SysSettingsList[key] = configValue[key];
                    // Runs after the default is merged, so a key the client omitted is normalized
                    // from the server value.
                    if(key == "ifbillcode")
                    {
                        // Any value other than "0" becomes "1". For example, "2" or "true" both
                        // give "1".
                        helper.SysSettingsList[key] = (helper.SysSettingsList[key].ToString() == "0") ? "0" : "1";
                    }
                }
                
                Context["sysSettings"] = helper.SysSettingsList;
            }
        }

        [WebMethod]
        public void Save(HashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                AcFunctionConfigHelper helper = new AcFunctionConfigHelper(dbHelper);
                helper.SaveConfigData(data);
                // The caches are cleared only after SaveConfigData returns. If it throws, the
                // cached settings are left as they were.
                AppUtils.ClearSystemSettingCache();
                UserConfig.InvalidateCache();
                SysData.InvalidateCache();
                SysData1.InvalidateCache();
            }
        }

        /// <summary>
        /// 获取配置文件
        /// </summary>
        /// <returns>Boolean 参数类型</returns>
        private IHashObject GetSettingLocation()
        {
            XmlDocument doc = new XmlDocument();
            Stream temp = Assembly.GetExecutingAssembly().GetManifestResourceStream("CarpaServer.Service.AcConfigInfo.xml");
            XmlReader reader = XmlReader.Create(temp);
            doc.Load(reader);

            XmlNode fatherDoc = doc.DocumentElement;
            IHashObject result = new HashObject();
            for (int i = 0; i < fatherDoc.ChildNodes.Count; i++)
            {
                XmlNode curNode = fatherDoc.ChildNodes[i];
                // Every child of the root must carry both key and isSys attributes, or the missing
                // attribute yields null and reading Value throws. A repeated key keeps the last
                // node's value.
                result[curNode.Attributes["key"].Value] = curNode.Attributes["isSys"].Value;
            }
            return result;
        }
    }
}
