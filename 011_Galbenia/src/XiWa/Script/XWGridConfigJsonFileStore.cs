/*
 * Extends the grid config JSON store so that column captions for columns named "$type$…$field" are
 * also saved under a grid id equal to that type. SaveData groups those captions by the second '$'
 * segment into one GridConfigData per type and saves each of them. It then saves the full data
 * under the requested grid id. Null data, or data without captions, is saved unchanged.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;
using Galbenia.Common;

namespace Galbenia.XiWa.Script
{
	public class XWGridConfigJsonFileStore : GridConfigJsonFileStore
	{
		public XWGridConfigJsonFileStore(string userIdSessionVarName)
			: base(userIdSessionVarName)
		{ }

		public XWGridConfigJsonFileStore(string profileKeySessionVarName, string userIdSessionVarName)
			: base(profileKeySessionVarName, userIdSessionVarName)
		{ }

		public override void SaveData(string gridId, GridConfigData data)
		{
			// Without captions there is nothing to redistribute, so only the plain save runs.
			if (null == data ||null==data.ColumnsCaption)
			{
				base.SaveData(gridId, data);
				return;
			}
			HashObject cfgCnvs = new HashObject();
			IHashObject colCaption = data.ColumnsCaption;
			foreach (var pair in colCaption)
			{
				DoWithBaseInfoConfig(cfgCnvs, pair);
			}
			foreach (var item in cfgCnvs)
			{
				base.SaveData(item.Key, item.Value as GridConfigData);
			}
			base.SaveData(gridId, data);
		}

		/// <summary>
		/// True only for a name that starts with '$' and splits into exactly four parts. Example:
		/// "$Dept$x$Name" gives "", "Dept", "x", "Name".
		/// </summary>
		private bool GetBaseInfoFromColName(string columnName, out string[] baseInfo)
		{
			baseInfo = null;
			if (columnName.Length == 0 || columnName[0] != '$')
			{
				return false;
			}
			baseInfo = columnName.Split('$');
			if (baseInfo.Length != 4)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Creates the per-type GridConfigData and its named section on first use, then returns the
		/// section so that repeated calls for a type fill the same object.
		/// </summary>
		private HashObject GetBaseConfig(HashObject baseConfigData, string baseType, string config)
		{
			if (!baseConfigData.ContainsKey(baseType))
			{
				baseConfigData.Add(baseType, new GridConfigData());
			}
			HashObject bsCfgData = baseConfigData.GetValue<HashObject>(baseType);
			if(!bsCfgData.ContainsKey(config))
			{
				bsCfgData.Add(config,new HashObject());
			}
			return bsCfgData.GetValue<HashObject>(config);
		}
		
		private void DoWithBaseInfoConfig(HashObject baseConfigData,KeyValuePair<string,object> valuePair)
		{	
			string[] baseColName;
			string columnName = valuePair.Key;
			// Only the first character is checked. An empty name throws, and a '$' name with fewer
			// than four segments throws when index 3 is read. Example: "$Dept$x$Name" with a
			// caption stores ColumnsCaption["Name"] under type "Dept".
			if(columnName[0] == '$')
			{
				baseColName = columnName.Split('$');
				HashObject bsFdConfigData = GetBaseConfig(baseConfigData,baseColName[1],"ColumnsCaption");
				bsFdConfigData[baseColName[3]] = valuePair.Value;
			}
		}	
	}
}
