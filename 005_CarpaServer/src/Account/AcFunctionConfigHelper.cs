/*
 * Keeps the account-book settings for the current database. The constructor reads the sysdata and
 * Userconfig tables into one lower-case keyed map and sets a modify flag. Callers read values
 * through GetSettings, or through GetSettingValue, which goes straight to the database. The
 * embedded resource AcConfigInfo.xml supplies each key's default value and its isSys storage flag.
 * SaveConfigData uses that flag to send every known key to Web_SaveConfig.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using System.IO;
using System.Data;
using System.Xml;
using CarpaServer.Service;

namespace CarpaServer.Account
{
    /// <summary>
    /// 帐簿设置帮助类
    /// </summary>
    public class AcFunctionConfigHelper
    {
        /// <summary>
        /// All queries and the save calls go through this one helper, which the caller supplies and
        /// still owns.
        /// </summary>
        private DbHelper dbHelper;
        private IHashObject sysSettingsList;    // 用户设置数据列表

        /// <summary>
        /// A value of true marks a key read from sysdata and false a key from Userconfig; when a
        /// name is in both tables, the Userconfig row wins because it is read last.
        /// </summary>
        private Dictionary<string, bool> fieldTableMap;
        private bool canModify;

        /// <summary>
        /// 用户系统设置
        /// </summary>
        public IHashObject SysSettingsList
        {
            get { return sysSettingsList; }
        }

        public bool CanModify
        {
            get { return this.canModify; }
        }

        /// <summary>
        /// 账簿基本设置的默认值
        /// </summary>
        /// <returns></returns>
        public IHashObject GetSettingDefaultValue()
        {
            // Each child node of the resource's root must carry key and default attributes, or
            // reading the attribute value throws; when a key repeats, the later node overwrites
            // the earlier one.
            XmlDocument xmlDoc = new XmlDocument();

            Stream configStream = System.Reflection.Assembly.GetExecutingAssembly()
                .GetManifestResourceStream("CarpaServer.Service.AcConfigInfo.xml");
            var xmlReader = XmlReader.Create(configStream);
            xmlDoc.Load(xmlReader);

            XmlNode root = xmlDoc.DocumentElement;

            IHashObject settings = new HashObject();
            for (int i = 0; i < root.ChildNodes.Count; i++)
            {
                XmlNode node = root.ChildNodes[i];

                settings[node.Attributes["key"].Value] = node.Attributes["default"].Value;
            }

            return settings;
        }

        /// <summary>
        /// 存储要修改的配置数据
        /// </summary>
        /// <param name="data"></param>
        public void SaveConfigData(IHashObject data)
        {

            var iter = data.GetEnumerator();

            IHashObject Location = GetSettingLocation();
            while (iter.MoveNext())
            {
                // Keys whose isSys attribute is absent or empty in the resource are skipped, so
                // only settings declared there are saved.
                if (String.IsNullOrEmpty(Location.GetValue<string>(iter.Current.Key)))
                {
                    continue;
                }
                // Booleans become flags: a null value becomes "False" and then "0", and true
                // becomes "True" and then "1"; other strings pass through unchanged.
                var value = iter.Current.Value == null ? "False" : iter.Current.Value.ToString();
                if (value == "True") value = "1"; else if (value == "False") value = "0";
                // ifbillcode is forced to "1" or "0", so a value such as "2" is saved as "0".
                if (iter.Current.Key.ToLower() == "ifbillcode") value = value == "1" ? "1" : "0";
                dbHelper.AddParameter("@szEtypeid", String.Empty);      // C/S架构标记
                dbHelper.AddParameter("@ConfigName", iter.Current.Key);
                dbHelper.AddParameter("@value", value ?? String.Empty);
                dbHelper.AddParameter("@IsAll", String.Empty);      // 需求11帐簿基础设置保存功能优化，前台要判断这个值
                dbHelper.AddParameter("@flag", Location[iter.Current.Key]);
                // The procedure runs once for each key, and its parameters are added again for
                // each call.
                dbHelper.ExecuteNonQueryProcedure("Web_SaveConfig");
            }
        }

        /// <summary>
        /// 账簿基本设置的存储位置
        /// </summary>
        /// <returns></returns>
        private IHashObject GetSettingLocation()
        {
            // Reads the same resource as GetSettingDefaultValue but takes the isSys attribute,
            // which SaveConfigData passes as the @flag argument.
            XmlDocument xmlDoc = new XmlDocument();

            Stream configStream = System.Reflection.Assembly.GetExecutingAssembly()
                .GetManifestResourceStream("CarpaServer.Service.AcConfigInfo.xml");
            var xmlReader = XmlReader.Create(configStream);
            xmlDoc.Load(xmlReader);

            XmlNode root = xmlDoc.DocumentElement;

            IHashObject settings = new HashObject();
            for (int i = 0; i < root.ChildNodes.Count; i++)
            {
                XmlNode node = root.ChildNodes[i];

                settings[node.Attributes["key"].Value] = node.Attributes["isSys"].Value;
            }

            return settings;
        }

        public AcFunctionConfigHelper(DbHelper objDbHelper)
        {
            this.dbHelper = objDbHelper;
            this.fieldTableMap = new Dictionary<string, bool>();
            sysSettingsList = new HashObject();

            // Settings can be modified only when this query finds no row, meaning no
            // SType_UserConfig entry with ConfigNo 1 and Value 1 is linked to an SType.
            IHashObject result = dbHelper.SelectFirstRow(
                                      @"SELECT Value FROM SType_UserConfig a INNER JOIN SType b ON  a.STypeID=b.TypeId WHERE a.ConfigNo=1 AND a.Value=1 ");
            if (result == null)
                canModify = true;
            else
                canModify = false;

            IHashObjectList data = dbHelper.Select("select * from sysdata");
            for (int i = 0; i < data.Count; i++)
            {
                string subname = data[i]["subname"].ToString().ToLower();
                // Keys are lower-cased, and three sysdata entries are never loaded into the
                // settings map.
                if (subname != "ifqp" && subname != "qpedition" && subname != "dbguid")
                {
                    sysSettingsList[subname] = data[i]["subvalue"];
                    this.fieldTableMap[subname] = true;
                }
            }

            IHashObjectList userData = dbHelper.Select("select * from Userconfig");
            for (int i = 0; i < userData.Count; i++)
            {
                string subname = userData[i]["configname"].ToString().ToLower();
                // A DBNull value becomes an empty string, so a row with a null value still counts
                // as a present key.
                sysSettingsList[subname] = userData[i]["value"] is DBNull ? String.Empty : userData[i]["value"].ToString();
                this.fieldTableMap[subname] = false;
            }

            int Count = sysSettingsList.Count;
        }

        /// <summary>
        /// 获取用户设置值，如果没有则返回缺省值
        /// </summary>
        /// <param name="config">用户设置字段</param>
        /// <param name="defaultValue">缺省值</param>
        /// <returns></returns>
        public object GetSettings(string config, object defaultValue)
        {
            // Only a null entry returns defaultValue; an empty string from a DBNull Userconfig
            // value is returned as it is. Stored keys are lower-case.
            if (sysSettingsList[config] == null)
                return defaultValue;

            return sysSettingsList[config];
        }
        /// <summary>
        /// Skips the cached map and queries one table directly: sysdata.subvalue when isSys is
        /// true, otherwise userconfig.value. defaultValue is returned only when no row matches.
        /// </summary>
        public static object GetSettingValue(DbHelper dbHelper, string config, object defaultValue, bool isSys)
        {
            string returnCol = (isSys) ? "subvalue" : "value";
            string sql = (isSys) ? "select * from sysdata where subName = @value;" : "select * from userconfig where configname = @value;";
            dbHelper.AddParameter("@value", config);
            IHashObject result = dbHelper.SelectFirstRow(sql);
            if (result != null)
                return result[returnCol];

            return defaultValue;
        }
    }
}
