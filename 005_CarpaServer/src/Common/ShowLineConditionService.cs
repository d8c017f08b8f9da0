/*
 * Prepares a selector for one kind of base information. Initialize picks hint and "all" caption
 * texts from the dbname parameter, looks up the full name of the given typeid, and places these
 * texts with a small pds hash into Context.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Common
{
	[NeedLogin]
	public class ShowLineConditionService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			string valueStr = string.Empty;
			string allCaption = string.Empty;
			string initialHint = string.Empty;
			// Both parameters are converted with ToString, so each must be present.
			string sysFieldDataBaseTableName = PageParams["dbname"].ToString();
			string tempTypeId = PageParams["typeid"].ToString();
			switch (sysFieldDataBaseTableName)
			{
				case "ptype":
					allCaption = "所有商品（管辖商品）";
					initialHint = "请选择商品";
					break;
				case "btype":
					allCaption = "所有往来单位（管辖往来单位）";
					initialHint = "请选择往来单位";
					break;
				case "employee":
					allCaption = "所有经手人（管辖经手人）";
					initialHint = "请选择经手人";
					break;
				case "stock":
					allCaption = "所有仓库（管辖仓库）";
					initialHint = "请选择仓库";
					break;
				case "atype":
					allCaption = "所有科目（管辖科目）";
					initialHint = "请选择科目";
					break;
				case "department":
					allCaption = "所有部门（管辖部门）";
					initialHint = "请选择部门";
					break;
				case "areatype":
					allCaption = "所有地区（管辖地区）";
					initialHint = "请选择地区";
					break;
				// Any table name not listed gets the same fallback text for both the caption and
				// the hint.
				default:
					allCaption = "无此基本信息";
					initialHint = "无此基本信息";
					break;
			}

			// For btype, id "99999" gets a fixed label instead of a name lookup.
			if (sysFieldDataBaseTableName == "btype" && tempTypeId == "99999")
				valueStr = "其他单位";
			else
				valueStr = AppUtils.GetBaseFullName(sysFieldDataBaseTableName, tempTypeId);

			IHashObject pds = new HashObject();
			pds["typeid"] = tempTypeId;
			pds["intvalue"] = "0";
			Context["pds"] = pds;

			Context["strhint"] = initialHint;
			Context["strallcaption"] = allCaption;
			Context["strsinglecaption"] = valueStr;

			// False only when the table is employee and the resolved name equals the literal; true
			// in every other case.
			Context["HidAllEtype"] = (!sysFieldDataBaseTableName.Equals("employee") || !valueStr.Equals("全部经手人"));

		}
	}
}
