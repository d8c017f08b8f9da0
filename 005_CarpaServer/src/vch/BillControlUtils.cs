/*
 * Builds a flat configuration object for bill grids and reads boolean flags from it. GetGridConfig
 * copies user configuration and then system data under lower-cased keys as strings. A system entry
 * therefore overwrites a user entry with the same lower-cased key. ifcostprice and userid are set
 * last.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public static class BillControlUtils
    {
        #region  getGridCongfig
        /// <summary>
        /// 获取表格配置
        /// </summary>
        /// <returns></returns>
        public static HashObject GetGridConfig()
        {
            HashObject ConfigObj = new HashObject();

            foreach (KeyValuePair<string, object> item in UserConfig.Data)
            {
                ConfigObj[item.Key.ToLower()] = item.Value.ToString();
            }
            foreach (KeyValuePair<string, object> item in SysData.Data)
            {
                ConfigObj[item.Key.ToLower()] = item.Value.ToString();
            }

            ConfigObj["ifcostprice"] = CarpaServer.Limit.LIMIT_CHECKCOSTPRICE;
            ConfigObj["userid"] = UserInfo.UserID;
            return ConfigObj;
        }

        /// <summary>
        /// Keys are matched ignoring case, and the first match decides. The value must be a string
        /// equal to trueValue. defaulValue is returned only when no key matches.
        /// </summary>
        public static bool GetGridConfigBool(IHashObject configObj, string subName, string trueValue, bool defaulValue = false)
        {
            foreach (KeyValuePair<string, object> item in configObj)
            {
                if (item.Key.ToLower() == subName.ToLower())
                {
                    return ((string)item.Value == trueValue);
                }
            }
            return defaulValue;
        }
        #endregion
    }
}
