/*
 * A page service for bill-code rules. Initialize builds a CodeConfigHelper, fills settings missing
 * from the database with the XML defaults, and exposes them and the edit flag to the page. Save
 * re-checks the edit flag, writes the rules, and invalidates the cached setting data. Each call
 * opens and disposes its own DbHelper.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;

namespace CarpaServer.Service
{
    /// <summary>
    ///  编码规则
    /// </summary>
    [NeedLogin]
    public class CodeConfigService : PageService
    {
        public override void Initialize()
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                CodeConfigHelper helper = new CodeConfigHelper(dbHelper);
                IHashObject defaultValue = helper.GetSettingDefaultValue();
                //对缺少的设置项采用默认值
                foreach (var key in defaultValue.Keys)
                {
                    // Only keys absent from the database take the XML default. A stored value is
                    // kept even when it is an empty string.
                    if (!helper.SysSettingsList.ContainsKey(key)) helper.SysSettingsList[key] = defaultValue[key];
                }

                Context["sysSettings"] = helper.SysSettingsList;
                Context["canModify"] = helper.CanModify;
                // Convert.ToInt32 would fail on a non-numeric value. The default-filling loop
                // above supplies the key whenever the XML defines it.
                Context["flowlen"] =Convert.ToInt32(helper.SysSettingsList["flowlen"]);
                Context["IfBillCode"] = helper.SysSettingsList["ifbillcode"];
                Context["NoBillCode"] = helper.SysSettingsList["nobillcode"];
                Context["PassOneDay"] = helper.SysSettingsList["passoneday"];
            }
            base.Initialize();
        }

        [WebMethod]
        public void Save(HashObject data)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                CodeConfigHelper helper = new CodeConfigHelper(dbHelper);
                // The permission is checked again against the database at save time, not taken
                // from the page, so a lock set after the page loaded still blocks the save.
                if (!helper.CanModify) throw new Exception("当前不允许修改编码规则");
                helper.SaveConfigData(data);
                //失效 UserConfig, SysData, SysData1, Limit 变量缓存
                UserConfig.InvalidateCache();
                // The caches are cleared only after the save succeeds, so later reads pick up the
                // new rules. An exception in SaveConfigData leaves them untouched.
                SysData.InvalidateCache();
                SysData1.InvalidateCache();
                Limit.InvalidateCache();
            }
        }
    }

}
