/*
 * Concrete helper that distributes rows by a base info key field cut to a given layer. The
 * constructor drops the distributing key's display fields and takes the category list the pager
 * computed. It also marks the distribution type as base info. For each source row, the override
 * returns the row's number values aimed at two columns of the row's group: the field_category
 * column and the field_合计 column. The category comes from GetNumFieldSymbol, which trims the key
 * the same way the category list was built.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;

namespace Galbenia.Web.UI
{
	[Serializable]
	public class DistributingQueryPagerHelper : DistributingQueryPagerBaseHelper
	{
		private int layer = 0; //维护主表分配数据的划分粒度
		private string distributingTypeName = null;//维护主表分配数据的基础信息配置名称
		private string distibutingKeyName = null; //维护主表分配数据的基础信息分组名称(GroupName$TypeName$KeyFieldName名称)
		
		public DistributingQueryPagerHelper(
			string pagerId,
			DistributingQueryParams queryParams,
			string distibutingKeyName,
			int layer
			) :base(pagerId, queryParams)
		{
			this.layer = layer;
			this.distibutingKeyName = distibutingKeyName;
			this.distributingTypeName = this.distibutingKeyName.Split('$')[1];
			//删除距离的基础信息
			if (this.baseInfoFields.ContainsKey(distibutingKeyName))
			{
				// baseInfoFields is the same hash the caller's params hold, so the entry is
				// removed there too.
				this.baseInfoFields.Remove(distibutingKeyName);
			}

			this.distributingFilterSymobls = queryParams.distributingInfoList;
            this.distributingType = 0;
		}
		
		/// <summary>
		/// 根据当前行返回当前行需要合并的分配数据
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		protected override IHashObject GetCurRowDistrbutingData(DataRow row, ref string key, IHashObject baseInfoKeys)
		{
			//设置BaseInfoValues
			base.GetCurRowDistrbutingData(row, ref key, baseInfoKeys);
			
			IHashObject tempObject = new HashObject();
			string distributingValue = this.distributingDataField;

			//添加数据字段的标识以及对应的Key
			foreach (string numField in this.numberFields)
			{
				if(row.Table.Columns.Contains(numField) == false) continue;
                // For example, key "0100302" with a trim length of 5 maps to "01003", so amount
                // goes to "amount_01003".
                string newNumSymbol = this.GetNumFieldSymbol(row[distributingValue].ToString()).ToString();
				int numIndex = this.distributingTable.Columns.IndexOf(numField + "_" + newNumSymbol);
				tempObject.Add(numIndex.ToString(), row[numField]);
				//同时维护合计列
				int sumIndex = this.distributingTable.Columns.IndexOf(numField + "_合计");
				tempObject.Add(sumIndex.ToString(), row[numField]);
			}

			IHashObject resultObject = new HashObject();
			// The target row is the group's existing index, or Count, which is the index the
			// caller assigns to a new group.
			int index = baseInfoKeys.ContainsKey(key) ? (int)baseInfoKeys[key] : baseInfoKeys.Count;
			resultObject.Add(index.ToString(), tempObject);
			return resultObject;
		}

		protected override object GetNumFieldSymbol(object distributingKey)
		{
			XWBaseInfoConfig xwBaseInfoConfig = XWSettings.FindBaseInfo(this.distributingTypeName);
			// Uses the same trim length and key id mapping as GetDistributingFilterSymobls, so the
			// symbols match the category column names.
			int trimLength = (this.layer - 1) * xwBaseInfoConfig.LayerGrowthLength + xwBaseInfoConfig.RootLayerIdLength;

			if (xwBaseInfoConfig.UseKeyId)
			{
				if (distributingKey != null && !string.IsNullOrEmpty(distributingKey.ToString()))
				{
					XWBaseInfoCache xwBaseInfoCache = XWPagerDataSourceHelper.GetBaseInfoCache(XWProfileCache.Current, this.distributingTypeName);
					IHashObject record = xwBaseInfoCache.GetRecord(distributingKey);
					if (record != null) distributingKey = record.GetValue<string>(xwBaseInfoConfig.KeyField);
				}
			}

			string str = string.Empty;
			string temp = distributingKey.ToString();
			if (temp.Length > trimLength)
			{
				str = temp.Substring(0, trimLength);
			}
			else
			{
				str = temp;
			}

			return str;
		}
	}	
}
