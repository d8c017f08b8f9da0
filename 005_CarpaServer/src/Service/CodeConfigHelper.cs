/*
 * Loads the global settings from the sysdata and Userconfig tables into one map with lowercased
 * keys, and records which table each key came from. It also decides whether editing is allowed,
 * reads per-key defaults from the embedded FunctionConfigInfo.xml resource, and saves the
 * bill-code rules through a stored procedure. The constructor runs every database read, so
 * SysSettingsList and CanModify reflect the database at construction time. The static
 * GetSettingValue goes straight to the database instead of using that map.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;
using Galbenia.Web.Script;
using CarpaServer;

namespace CarpaServer.Service
{
	/// <summary>
    /// 编码规则Helper类
	/// </summary>
	public class CodeConfigHelper
	{
		private DbHelper dbHelper;
		/// <summary>
		/// Keys are lowercased setting names. Userconfig rows are loaded after sysdata rows, so
		/// when both tables hold the same name, the Userconfig value wins.
		/// </summary>
		private IHashObject sysSettingsList;
		/// <summary>
		/// Maps each lowercased key to true when it was last loaded from sysdata, and to false when
		/// it was last loaded from Userconfig.
		/// </summary>
		private Dictionary<string,bool> fieldTableMap;
		/// <summary>
		/// Set once in the constructor and only read through CanModify afterwards.
		/// </summary>
		private bool canModify;

		/// <summary>
		/// 全局设置列表
		/// </summary>
		public IHashObject SysSettingsList
		{
			get { return sysSettingsList; }
		}

		/// <summary>
		/// 当前页面是否允许修改全局设置
		/// </summary>
		public bool CanModify
		{
			get { return canModify; }
		}

		/// <summary>
		/// 获取全局设置默认值,通过XML文件加载默认值
		/// </summary>
		/// <returns></returns>
		public IHashObject GetSettingDefaultValue()
		{
			// The embedded resource is reopened and parsed on every call. Every child of the root
			// must carry both "key" and "default" attributes, or the attribute lookup fails with a
			// NullReferenceException.
			XmlDocument doc = new XmlDocument();
			//从嵌入式资源加载
			Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("CarpaServer.Service.FunctionConfigInfo.xml");
			XmlReader reader = XmlReader.Create(stream);
			doc.Load(reader);
			XmlNode root = doc.DocumentElement;//获取根元素
			IHashObject _data = new HashObject();
			for (int i = 0; i < root.ChildNodes.Count; i++)
			{
				XmlNode node = root.ChildNodes[i];
				// Keys keep the XML's spelling and are not lowercased. A later node with the same
				// key overwrites an earlier one.
				_data[node.Attributes["key"].Value] = node.Attributes["default"].Value;
			}
			return _data;
		}

		/// <summary>
		/// 保存配置参数项
		/// </summary>
		/// <param name="data">需要设置的参数项</param>
		public void SaveConfigData(IHashObject data)
		{
			// The first four values go through Convert.ToInt32 and billcodeindex through ToString,
			// while the remaining five use GetValue<int>. All eleven parameters are accumulated on
			// the shared dbHelper before the procedure call consumes them.
			int ifBillCode, noBillCode, flowlen, passOneDay;
			string billCodeIndex = "";

			ifBillCode = Convert.ToInt32(data["IfBillCode"]);
			noBillCode = Convert.ToInt32(data["nobillcode"]);
			flowlen = Convert.ToInt32(data["flowlen"]);
			passOneDay = Convert.ToInt32(data["passoneday"]);
			billCodeIndex =data["billcodeindex"].ToString();
			
			dbHelper.AddParameter("@IfBillCode", ifBillCode);
			dbHelper.AddParameter("@NoBillCode", noBillCode);
			dbHelper.AddParameter("@FlowLen", flowlen);
			dbHelper.AddParameter("@Billcodeindex", billCodeIndex);
			dbHelper.AddParameter("@PassOneDay", passOneDay);
			dbHelper.AddParameter("@BillcodeDateSeparator", data.GetValue<int>("billcodedateseparator"));
			dbHelper.AddParameter("@BillcodeAllowRepeat", data.GetValue<int>("billcodeallowrepeat"));
			dbHelper.AddParameter("@AlertBillcodeRepeat", data.GetValue<int>("alertbillcoderepeat"));
			dbHelper.AddParameter("@FlowSet", data.GetValue<int>("flowset"));
			dbHelper.AddParameter("@BillcodeCreateTime", data.GetValue<int>("billcodecreatetime"));
			// The procedure receives every bill-code setting in one call, so the caller must
			// supply the full set, not only the changed keys.
			dbHelper.ExecuteNonQueryProcedure("GP_SaveBillCodeConfig");
		}
		/// <summary> 获取全局设置的类型信息
		/// </summary>
		/// <returns></returns>
		private IHashObject GetSettingLocation()
		{
			// Parses the same resource as GetSettingDefaultValue, but takes each node's "isSys"
			// attribute, keyed by "key", as the value.
			XmlDocument doc = new XmlDocument();
			//从嵌入式资源加载
			Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("CarpaServer.Service.FunctionConfigInfo.xml");
			XmlReader reader = XmlReader.Create(stream);
			doc.Load(reader);
			XmlNode root = doc.DocumentElement;//获取根元素
			IHashObject _data = new HashObject();
			for (int i = 0; i < root.ChildNodes.Count; i++)
			{
				XmlNode node = root.ChildNodes[i];
				_data[node.Attributes["key"].Value] = node.Attributes["isSys"].Value;
			}
			return _data;
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="objDbHelper"></param>
		public CodeConfigHelper(DbHelper objDbHelper)
		{
			// The order matters: fields are created first, then the permission check runs, then
			// sysdata is loaded, then Userconfig, so Userconfig overrides sysdata.
			dbHelper = objDbHelper;
			fieldTableMap = new Dictionary<string, bool>();
			sysSettingsList = new HashObject();

			//SType_UserConfig中存在ConfigNo=1且Value=1的记录时不允许修改
			IHashObject d = dbHelper.SelectFirstRow(
				@"SELECT Value FROM SType_UserConfig a INNER JOIN SType b ON  a.STypeID=b.TypeId WHERE a.ConfigNo=1 AND a.Value=1");
			// Any single joined row with ConfigNo=1 and Value=1 is enough to block editing.
			if (d == null) canModify = true;
			else canModify = false;

			//加载数据库全局设置信息
			IHashObjectList rs = dbHelper.Select("select * from sysdata");
			for (int i = 0; i < rs.Count; i++)
			{
				// Keys are lowercased, so callers must look settings up by lowercase names, as
				// Initialize does with "flowlen".
				string key = rs[i]["subname"].ToString().ToLower();
				// sysdata values are stored exactly as read and may be DBNull, unlike the
				// Userconfig branch below.
				sysSettingsList[key] = rs[i]["subvalue"];
				fieldTableMap[key] = true; //存储该字段在sysdata表中
			}
			IHashObjectList rs2 = dbHelper.Select("select * from Userconfig");
			for (int i = 0; i < rs2.Count; i++)
			{
				string key = rs2[i]["configname"].ToString().ToLower();
                // A DBNull value becomes an empty string, so a Userconfig key is present even when
                // its value is empty.
                sysSettingsList[key] = rs2[i]["value"] is DBNull ? string.Empty : rs2[i]["value"].ToString();
				fieldTableMap[key] = false; //存储该字段在UserConfig表中
			}
		}
		public object GetSettings(string config, object defaultValue)
		{
			// The key is not lowercased here. A mixed-case name misses and gets defaultValue even
			// when the setting exists.
			if (sysSettingsList[config] == null) return defaultValue;
			return sysSettingsList[config];
		}

		/// <summary>
		/// 根据Key,获得值
		/// </summary>
		/// <param name="config"></param>
		/// <param name="defaultValue"></param>
		/// <param name="isSys"></param>
		/// <returns></returns>
		public static object GetSettingValue(DbHelper dbHelper, string config, object defaultValue, bool isSys)
		{
			// isSys selects both the table and the value column: sysdata with subvalue, or
			// userconfig with value.
			string val = isSys ? "subvalue" : "value";
			string sql =  isSys ? "select * from sysdata where subName = @value;" : "select * from userconfig where configname = @value;";
			dbHelper.AddParameter("@value", config); 
			IHashObject row = dbHelper.SelectFirstRow(sql);
			// Returns the stored value, which may be DBNull. defaultValue is used only when no row
			// matches.
			if (row != null) return row[val];
			return defaultValue;
		}
	}
}
