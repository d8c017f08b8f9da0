/*
 * Reads and writes system and user settings. The constructor loads every row of sysdata and
 * Userconfig into one lowercased name-to-value map and reads the inicanmodify flag, so each
 * instance reflects the database at the time it was created. Defaults and the per-key isSys
 * storage flag come from the embedded FunctionConfigInfo.xml resource. SaveConfigData converts
 * each submitted value and passes it, with that flag, to the Web_SaveConfig procedure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;
using System.IO;
using System.Xml;
using System.Reflection;

namespace CarpaServer.Service
{
    public class FunctionConfigHelper
    {
        DbHelper dbHelper;
		IHashObject sysSettingsList;
        /// <summary>
        /// Records for each loaded name whether it came from sysdata (true) or Userconfig (false).
        /// </summary>
        Dictionary<string, bool> fieldTableMap;
        bool canModify;
        public IHashObject SysSettingsList { get { return sysSettingsList; } }
        public bool CanModify { get { return canModify; } }

		/// <summary>
		/// Each child element of the XML root must carry key and default attributes. The result
		/// maps each key to its default, both as strings.
		/// </summary>
		public IHashObject GetSettingDefaultValue()
		{
			XmlDocument xmlDoc = new XmlDocument();
			Stream resourcesConfigFile = Assembly.GetExecutingAssembly().GetManifestResourceStream("CarpaServer.Service.FunctionConfigInfo.xml");
			XmlReader xmlReader = XmlReader.Create(resourcesConfigFile);
			xmlDoc.Load(xmlReader);
			XmlNode root = xmlDoc.DocumentElement;
			IHashObject defSet = new HashObject();
			for (int i = 0; i < root.ChildNodes.Count; i++)
			{
				XmlNode node = root.ChildNodes[i];
				defSet[node.Attributes["key"].Value] = node.Attributes["default"].Value;
			}
			return defSet;
		}

		/// <summary>
		/// 保存系统参数数据
		/// </summary>
		/// <param name="data"></param>
		public void SaveConfigData(IHashObject data)
		{
			IEnumerator<KeyValuePair<string, object>> ienum = data.GetEnumerator();

			#region SQL Script
			string sql_AccountClose = @"SELECT SubValue FROM SysData WHERE SubName='inicanmodify'";
			#endregion
			IHashObject doAccountData = dbHelper.SelectFirstRow(sql_AccountClose);
			// Refuses to switch inicanmodify back to "T" once the stored value is "F".
			AppUtils.CheckError(doAccountData.GetValue<string>("subvalue") == "F" && data.GetValue<string>("inicanmodify") == "T", "系统已开账，请关闭该窗口后再重新设置！");

			IHashObject location = GetSettingLocation();
			while (ienum.MoveNext())
			{
				// A null value counts as false. "True" and "False" become "1" and "0", and any
				// other text passes through unchanged.
				string value = ienum.Current.Value == null ? "False" : ienum.Current.Value.ToString();
				if (value == "True")
					value = "1";
				else if (value == "False")
					value = "0";

                // Reverses the inversion applied for display in
                // FunctionConfigBaseService.Initialize, so the stored ifbillcode keeps its
                // original meaning.
                if (ienum.Current.Key.ToLower() == "ifbillcode")
                    value = value == "1" ? "0" : "1";

				dbHelper.AddParameter("@szEtypeid", string.Empty);
				dbHelper.AddParameter("@ConfigName", ienum.Current.Key);
				dbHelper.AddParameter("@value", value ?? string.Empty);
				dbHelper.AddParameter("@IsAll", string.Empty);
				// The flag is the key's isSys attribute from the XML, looked up by the exact
				// submitted key.
				dbHelper.AddParameter("@flag", location[ienum.Current.Key]);
				dbHelper.ExecuteNonQueryProcedure("Web_SaveConfig");
			}
		}

		private IHashObject GetSettingLocation()
		{
			XmlDocument xmlDoc = new XmlDocument();
			Stream resourcesConfigFile = Assembly.GetExecutingAssembly().GetManifestResourceStream("CarpaServer.Service.FunctionConfigInfo.xml");
			XmlReader xmlReader = XmlReader.Create(resourcesConfigFile);
			xmlDoc.Load(xmlReader);
			XmlNode root = xmlDoc.DocumentElement;
			IHashObject defSet = new HashObject();
			for (int i = 0; i < root.ChildNodes.Count; i++)
			{
				XmlNode node = root.ChildNodes[i];
				defSet[node.Attributes["key"].Value] = node.Attributes["isSys"].Value;
			}
			return defSet;
		}

        public FunctionConfigHelper(DbHelper objDbHelper)
        {
            dbHelper = objDbHelper;
            fieldTableMap = new Dictionary<string, bool>();
			sysSettingsList = new HashObject();
			

			#region SQL Script
			string sql_CanModify = "SELECT SubValue FROM sysdata WHERE SubName = 'inicanmodify'";
			#endregion

			IHashObject ho = dbHelper.SelectFirstRow(sql_CanModify);
			// If there is no inicanmodify row, editing stays disabled; only "T" enables it.
			if (ho == null) canModify = false;
			else canModify = ho["subvalue"].ToString() == "T";


            string sql = "select * from sysdata";
            IHashObjectList sysDataList = dbHelper.Select(sql);
            for (int i = 0; i < sysDataList.Count; i++)
            {
                string configName = sysDataList[i]["subname"].ToString().ToLower();
                sysSettingsList[configName] = sysDataList[i]["subvalue"];
                fieldTableMap[configName] = true;
            }
            // Userconfig is read after sysdata, so a name present in both ends up with the
            // Userconfig value and a false map entry.
            string sql2 = "select * from Userconfig";
            IHashObjectList userConfigList = dbHelper.Select(sql2);
            for (int i = 0; i < userConfigList.Count; i++)
            {
                string configName = userConfigList[i]["configname"].ToString().ToLower();
                // DBNull values become empty strings here, while sysdata values are stored as
                // returned.
                sysSettingsList[configName] = userConfigList[i]["value"] is DBNull ? string.Empty : userConfigList[i]["value"].ToString();
                fieldTableMap[configName] = false;
            }
        }


        /// <summary>
        /// 获取参数设置值
        /// </summary>
        public object GetSettings(string config, object defaultValue)
        {
            // Names were stored lowercased, so callers should pass lowercase config names.
            if (sysSettingsList[config] == null)
                return defaultValue;
            else
                return sysSettingsList[config];
        }

        /// <summary>
        /// 获取系统参数值
        /// </summary>
        public static object GetSettingValue(DbHelper dbHelper, string config, object defaultValue, bool isSys)
        {
            // isSys picks both the table and the column: sysdata.subvalue matched by subName, or
            // userconfig.value matched by configname. If no row matches, defaultValue is returned.
            string cell = isSys ? "subvalue" : "value";
            string select = isSys ?
                "select * from sysdata where subName = @value;" :
                "select * from userconfig where configname = @value;";
            dbHelper.AddParameter("@value", config);
            IHashObject ho = dbHelper.SelectFirstRow(select);

            if (ho != null)
                return ho[cell];
            else
            {
                return defaultValue;
            }
        }
    }
}
