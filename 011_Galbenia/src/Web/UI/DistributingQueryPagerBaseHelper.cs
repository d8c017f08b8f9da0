/*
 * Builds the distributed result table from a pager's current view rows. The constructor copies
 * those rows and clones their schema into distributingTable. GetDistributingDataSource then adds a
 * field_category column for each category and number field, plus field_合计 totals. It groups source
 * rows by a key built from base info and date fields, copies the first row of each group, and adds
 * each row's numbers into its group row through the subclass's GetCurRowDistrbutingData. Finally
 * it drops source columns that are neither group, display nor date fields. The static members
 * compute the category list, the kept column names and the display captions for the pager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;

using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;

namespace Galbenia.Web.UI
{
	[Serializable]
	public abstract class DistributingQueryPagerBaseHelper
	{
		#region 私有变量
			protected DataTable sourceTable = null; //已经过滤好的数据的Table
			protected DataTable distributingTable = null; //分配数据的结果table
			protected IHashObject baseInfoFields = null;//基础信息的显示字段
			protected IHashObject disCellSumList = null; //同一个按日期分或者同一个基础信息分的列的求和结果
			protected IHashObject disRowSumList = new HashObject(); //同一个行的分裂数据的求和结果

			protected IList distributingFilterSymobls = null;  //分类类型列表
			protected IList numberFields = null; //数据场名称列表(含有求和信息)
			protected IHashObject numerFieldExpressions = null; //数据场合计表达式
			protected IHashObject newExpressions = new HashObject(); //需要进行计算的字段集合
			private IHashObject numerFieldAllowSummary = null; //允许求和的字段
			protected IHashObject baseInfoKeyFields = null; //基础信息字段GroupName$TypeName$KeyFieldName
			
		protected string distributingDataField = null; //按什么分的字段名

		private IHashObject summaryExpressions = new HashObject(); //表达式计算

		private IList otherColumnsFields = new List<string>();
		protected IList dateColumnsFields = new List<string>();
		#endregion
		#region 分页参数
		private int pageIndex = 0;
		private int pageSize = 5; //每页显示的记录数
		#endregion 
		protected int distributingType = 0; //维护分发给客户信息的类型: 0:分配给基础信息  1:按照日期分配
		/// <summary>
		/// Maps a row's distributing field value to the category symbol used in column names. It
		/// must produce the same strings as GetDistributingFilterSymobls, or lookups find no
		/// column.
		/// </summary>
		protected abstract object GetNumFieldSymbol(object distributingKey);
		/// <summary>
		/// queryParams must carry numberFieldCaptions and numberFields. Null other or date column
		/// lists leave the empty defaults in place.
		/// </summary>
		public DistributingQueryPagerBaseHelper(string pagerId,DistributingQueryParams queryParams)
		{
			this.disCellSumList = new HashObject();

			this.distributingFilterSymobls = new List<string>();

//获取字段求和列表
			this.numberFields = this.GetVisibleNumberFields(queryParams);
			this.numerFieldExpressions = queryParams.numerFieldExpressions;
			this.numerFieldAllowSummary = queryParams.numerFieldAllowSummary;
			this.baseInfoFields = queryParams.baseInfoFields;
			this.baseInfoKeyFields = queryParams.baseInfoKeyFields;
			this.otherColumnsFields = queryParams.otherColumnsFields == null ? this.otherColumnsFields : queryParams.otherColumnsFields;
			this.dateColumnsFields = queryParams.dateColumnsFields == null ? this.dateColumnsFields : queryParams.dateColumnsFields;
			this.distributingDataField = queryParams.distributingDataField;
			
			this.pageIndex = queryParams.CustomerPageIndex;
			this.pageSize = queryParams.CustomerPageSize;

			// The pager registered under pagerId must be an XWDbPagerDataSource, otherwise the
			// cast throws.
			XWDbPagerDataSource pagerDataSource = (XWDbPagerDataSource)DbPagerInfo.GetPagerDataSource(pagerId);
			this.sourceTable = pagerDataSource.QueryData.DefaultView.ToTable().Copy();
			// Clone copies the schema only, so the source columns come first and category columns
			// are appended after them. GetDistributingDataSource relies on this when it copies
			// values by position.
			this.distributingTable = this.sourceTable.Clone();
		}
		/// <summary>
		/// Order follows the numberFieldCaptions keys, filtered to those also listed in
		/// numberFields.
		/// </summary>
		private IList GetVisibleNumberFields(DistributingQueryParams queryParams)
		{
			IList result = new List<string>();
			foreach (string key in queryParams.numberFieldCaptions.Keys)
			{
				//获取所有的数据字段(含有求和信息)
				if (!queryParams.numberFields.Contains(key)) continue;
				result.Add(key);
			}
			return result;
		}
		
		#region 根据分配粒度以及分配的基础信息类型, 计算分配数据的最大分类数量
		internal static IList<string> GetDistributingFilterSymobls(string pagerId, IHashObject baseInfoKeyFields, string distributingKeyName, int layer)
		{
			DataTable table = ((XWDbPagerDataSource)DbPagerInfo.GetPagerDataSource(pagerId)).QueryData.DefaultView.ToTable();
			IList<string> result = new List<string>();
			string typeName = distributingKeyName.Split('$')[1];
            string keyField = distributingKeyName.Split('$')[2];
			XWBaseInfoConfig baseInfoConfig = XWSettings.FindBaseInfo(typeName);

			// trimLength is the key prefix length for the layer. With root length 2, growth 3 and
			// layer 2 it is 5, so "0100302" gives category "01003" and shorter values stay whole.
			int trimLength = (layer - 1) * baseInfoConfig.LayerGrowthLength + baseInfoConfig.RootLayerIdLength;
			foreach (DataRow row in table.Rows)
			{
				string unitValue = row[keyField].ToString();

				// With key ids, the stored id is swapped for the record's key field value before
				// trimming. An id with no cached record is kept as it is.
				if (baseInfoConfig.UseKeyId && !string.IsNullOrEmpty(unitValue))
				{
					XWBaseInfoCache xwBaseInfoCache = XWPagerDataSourceHelper.GetBaseInfoCache(XWProfileCache.Current, typeName);
					IHashObject record = xwBaseInfoCache.GetRecord(unitValue);
					if (record != null) unitValue = record.GetValue<string>(baseInfoConfig.KeyField);
				}
				
				string str = string.Empty;
				if (unitValue.Length < trimLength)
				{
					str = unitValue;
				}
				else
				{
					str = unitValue.Substring(0, trimLength);
				}

				// Categories are distinct and kept in the order first seen; an empty key value
				// yields an empty category.
				if (!result.Contains(str))
				{
					result.Add(str);
				}
			}
			return result;
		}	

		//获取客户化后用于解析原来数据的字段
		internal static ArrayList GetTableColumnNames(DataTable table)
		{
			ArrayList array = new ArrayList();

			foreach (DataColumn column in table.Columns)
			{
				array.Add(column.ColumnName);
			}
			return array;
		}
		/// <summary>
		/// Builds the list of columns to keep: all source column names, one total per visible
		/// number field, and "sortno".
		/// </summary>
		internal static void SetKeepFields(IList<string> keepFields, ArrayList sourceTableColumnNames, IDictionary<string, object> queryParams, IList numberFields, IHashObject numberFieldCaptions)
		{
			//修改基础信息后保存相关的信息
			if (queryParams.ContainsKey("Command") && queryParams["Command"].ToString() == "UpdateJoins")
			{
				IHashObject obj1 = (IHashObject)queryParams;
				IHashObject obj2 = obj1.GetValue<IHashObject>("Data");
				string keyField = obj2.GetValue<string>("KeyField");
				string displayField = obj2.GetValue<string>("DisplayField");
				sourceTableColumnNames.Add(string.Format("{0}_{1}", keyField, displayField));					
			}

			foreach (object o in sourceTableColumnNames)
			{
				if (keepFields.Contains(o.ToString())==false) keepFields.Add(o.ToString());
			}

			//显示需要显示的数据字段
			foreach(KeyValuePair<string,object> de in numberFieldCaptions)
			{
				string numField = de.Key.ToString();
				if(numberFields.Contains(numField))
				{
					string sumField = string.Format("{0}_合计", de.Key);
					if (keepFields.Contains(sumField) == false) keepFields.Add(sumField);
				}
			}
			keepFields.Add("sortno");
		}


		//根据基础信息名称,以及数据字段获取显示项目
		public static object GetBaseInfoDisplayField(string typeName, string dataFieldValue)
		{
			// A missing cache is invalidated before it is fetched below.
			if (XWProfileCache.Current.GetBaseInfoCache(typeName) == null)
			{
				XWProfileCache.Current.InvalidateBaseInfoCache(typeName);
			}
			XWBaseInfoConfig infoConfig = XWSettings.FindBaseInfo(typeName);
			XWBaseInfoCache xwBaseInfoCache = XWPagerDataSourceHelper.GetBaseInfoCache(XWProfileCache.Current, typeName);
			if (infoConfig.UseKeyId)
			{
				// With key ids, the incoming value is a key field value that must be mapped to an
				// id. The cache is refreshed once when that mapping is missing.
				if (!xwBaseInfoCache.KeyValueIndexs.ContainsKey(dataFieldValue))
				{
					xwBaseInfoCache.Refresh();
				}

				dataFieldValue = xwBaseInfoCache.KeyValueIndexs.GetValue<string>(dataFieldValue);
			}
			
			IHashObject record = xwBaseInfoCache.GetRecord(dataFieldValue);
			string displayName= record == null ? null : record.GetValue<string>(infoConfig.DisplayField, null);
			return displayName == null ? "其他" : displayName;
			
		}

		#endregion
		
		#region 获取行列中已经求和的数值
		/// <summary>
		/// Keeps a running total per newNumKey. The first value is stored raw, and later numeric
		/// values are added only while the stored total still parses. A value containing '*'
		/// replaces the total; because that text no longer parses, later numbers leave it
		/// unchanged. Other non-numeric values are ignored.
		/// </summary>
		protected void GetDisCellSumList(string numField, string newNumKey, DataRow row)
		{
			if (this.disCellSumList.ContainsKey(newNumKey))
			{
				decimal oldValue = new decimal(0);
				decimal curValue = new decimal(0);
				if (!decimal.TryParse(row[numField].ToString(), out curValue))
				{
					if (row[numField].ToString().IndexOf('*') > -1)
					{
						this.disCellSumList[newNumKey] = row[numField];
					}
					return;
				}

				if (decimal.TryParse(this.disCellSumList[newNumKey].ToString(), out oldValue))
				{
					this.disCellSumList[newNumKey] = oldValue + curValue;
				}
			}
			else
			{
				this.disCellSumList.Add(newNumKey, row[numField]);
			}
		}

		/// <summary>
		/// Same running total per baseinfoPartKey, except that a stored total which does not parse
		/// counts as 0. For example, "**" followed by 5 gives 5, not "**".
		/// </summary>
		protected void GetDisRowSumList(string numField, string baseinfoPartKey, DataRow row)
		{
			if (this.disRowSumList.ContainsKey(baseinfoPartKey))
			{
				decimal oldValue = new decimal(0);
				decimal curValue = new decimal(0);
				if (decimal.TryParse(row[numField].ToString(), out curValue))
				{
					if (!decimal.TryParse(this.disRowSumList[baseinfoPartKey].ToString(), out oldValue)) oldValue = new decimal(0);
					this.disRowSumList[baseinfoPartKey] = oldValue + curValue;
					return;
				}
				if (row[numField].ToString().IndexOf('*') > -1)
				{
					this.disRowSumList[baseinfoPartKey] = row[numField];
				}
				return;
			}

			this.disRowSumList.Add(baseinfoPartKey, row[numField]);
		}
		#endregion

		#region 将分配数据填充到结果列表中
		/// <summary>
		/// hasValues maps a row index in distributingTable to a hash of column index to value, with
		/// both keys stored as strings.
		/// </summary>
		protected void FillDistributingData(IHashObject hasValues)
		{
			foreach (string key in hasValues.Keys)
			{
				int rowIndex = Convert.ToInt32(key);
				HashObject colValues = hasValues[key] as HashObject;

				FillDataToTable(rowIndex, colValues);
			}
		}
		/// <summary>
		/// An empty cell counts as 0 and numeric new values are added to it. A new value containing
		/// '*' overwrites the cell, and since that text no longer parses, later values leave the
		/// cell unchanged. Every column key must be a valid index, because -1 would throw.
		/// </summary>
		private void FillDataToTable(int rowIndex, HashObject colValues)
		{
			foreach (string key in colValues.Keys)
			{
				int colIndex = Convert.ToInt32(key);

				object oldVal = this.distributingTable.Rows[rowIndex][colIndex] == DBNull.Value ? 0 : this.distributingTable.Rows[rowIndex][colIndex];
				decimal dVal = new decimal(0);
				decimal curVal = new decimal(0);
				if (decimal.TryParse(oldVal.ToString(), out dVal))
				{
					string newValue = colValues.GetValue<string>(key);
					if (decimal.TryParse(newValue, out curVal))
					{
						this.distributingTable.Rows[rowIndex][colIndex] = dVal + curVal;
						continue;
					}
					if (newValue != null && newValue.IndexOf('*') > -1)
					{
						this.distributingTable.Rows[rowIndex][colIndex] = newValue;
					}
				}
			}
		}
		#endregion
		
		#region 根据当前行获取分配数据的分类标识
		/// <summary>
		/// Builds the group key from the row's base info key field values and its date field
		/// values, each followed by "_". The distributing field and columns the row lacks are
		/// skipped. For example, customer "C01" and an empty date give "C01_其他_".
		/// </summary>
		private string SetBaseInfoValues(DataRow row)
		{
			string baseInfoSymbols = string.Empty;
			foreach (KeyValuePair<string, object> de in this.baseInfoKeyFields)
			{
                //重复线基础信息分配
				string dataField = de.Value.ToString();
				if (dataField.Equals(this.distributingDataField)==false && row.Table.Columns.Contains(dataField)) baseInfoSymbols += string.Format("{0}_", row[dataField]);	
			}

			//添加基于日期型的分类信息
			for (int i = 0; i <= this.dateColumnsFields.Count - 1; i++)
			{
				string dateColName = this.dateColumnsFields[i].ToString();
				// Every date column must exist in the row, because its value is read before the
				// distributing-field check.
				string dateValue = row[dateColName.ToString()].ToString();
				if (dateValue == "") dateValue = "其他";
				if (dateColName == this.distributingDataField) continue;
				baseInfoSymbols += string.Format("{0}_", dateValue);
			}
			return baseInfoSymbols;
		}

		/// <summary>
		/// 根据当前行返回当前行需要合并的分配数据,以及分配的Key
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		protected virtual IHashObject GetCurRowDistrbutingData(DataRow row, ref string key, IHashObject baseInfoKeys)
		{
			key = this.SetBaseInfoValues(row);
			return new HashObject();
		}
		#endregion
		
		#region 获取分配的数据结果  [本类公开方法,外部类只能调用这个公开方法获取计算结果]
		#region 完成表达式计算字段的名称并初始化
		/// <summary>
		/// 添加新的字段名称
		/// </summary>
		private void AddNewColumns()
		{
			//完成列名称的拷贝
			foreach (string subCol in this.distributingFilterSymobls)
			{
				//新增加相应的列
				foreach (string col in this.numberFields)
				{
					// Every number field must exist in sourceTable, otherwise Columns[col] is null
					// and this throws. Each new column takes the source column's data type.
					Type colType = this.sourceTable.Columns[col].DataType;

					// Columns are grouped by category, for example amount_01, qty_01, amount_02,
					// and no name is added twice.
					string curKey = string.Format("{0}_{1}", col, subCol);
					if (this.distributingTable.Columns.Contains(curKey) == false)
						this.distributingTable.Columns.Add(curKey, colType);
				}
			}

			foreach (string col in this.numberFields)
			{
				Type colType = this.sourceTable.Columns[col].DataType;
				// One total column per number field is added after all the category columns.
				string curKey = string.Format("{0}_合计", col);
                if (this.distributingTable.Columns.Contains(curKey) == false)
					this.distributingTable.Columns.Add(curKey, colType);
			}			
		}
		#endregion
		#region 删除多余的列(同时删除表达式)
		/// <summary>
		/// Column names are collected first and removed after the loop, because removing while
		/// enumerating Columns would throw. Columns absent from sourceTable (the added category and
		/// total columns) are kept. So are the non-distributing base info key fields with their
		/// display fields, and the date fields. Of the rest, the distributing key field and the
		/// fixed cache fields are removed, as is any name without an underscore, such as "amount".
		/// </summary>
		private void RemoveTableColumn(DataTable table)
		{
			IList<string> removeColumns = new List<string>();
			
			IList<string> baseInfoIndex = new List<string>();
			IList<string> removeIndex = new List<string>();

			this.LoadRemoveFields(removeIndex);
			this.LoadSaveIndexs(baseInfoIndex);
				
			foreach (DataColumn col in table.Columns)
			{
				string key = col.ColumnName.ToLower();
				if (this.sourceTable.Columns.Contains(key) == false ||
					baseInfoIndex.Contains(key) == true || this.dateColumnsFields.Contains(key))continue; //保留的列
				if (removeIndex.Contains(key)) removeColumns.Add(key);
				
				if(key.IndexOf("_")<0) removeColumns.Add(key);
			}
			foreach (string col in removeColumns)
			{
				if (table.Columns.Contains(col))table.Columns.Remove(col);
			}
		}

		/// <summary>
		/// Lists, in lower case, the distributing key field and key_fixedCacheField names for every
		/// base info type found in settings.
		/// </summary>
		private void LoadRemoveFields(IList<string> removeIndexs)
		{
			foreach (KeyValuePair<string, object> de in this.baseInfoKeyFields)
			{
				string groupName = de.Key.Split('$')[1];
				if(de.Value.ToString().ToLower() == this.distributingDataField) removeIndexs.Add(de.Value.ToString().ToLower());//不保存与分类相关的字段

				XWBaseInfoConfig baseInfoConfig = XWSettings.FindBaseInfo(groupName);
				if (baseInfoConfig == null) continue;
				foreach (string field in baseInfoConfig.FixedCacheField)
				{
					removeIndexs.Add(string.Format("{0}_{1}", de.Value.ToString().ToLower(), field.ToLower()));
				}
			}
		}

		/// <summary>
		/// Lists, in lower case, every base info key field except the distributing one, plus
		/// key_displayField for each display field configured in baseInfoFields.
		/// </summary>
		private void LoadSaveIndexs(IList<string> saveIndex)
		{
			foreach (KeyValuePair<string, object> de in this.baseInfoKeyFields)
			{
				string groupName = de.Key.Split('$')[1];
				
				string keyField = de.Value.ToString().ToLower();
				if (keyField != this.distributingDataField) saveIndex.Add(keyField);

				if (this.baseInfoFields.ContainsKey(de.Key))
				{
					IHashObject displayFields = this.baseInfoFields.GetValue<IHashObject>(de.Key);
					foreach (string fieldName in displayFields.Keys)
					{
						saveIndex.Add(string.Format("{0}_{1}", keyField.ToLower(), fieldName));
					}
				}
			}
		}

        /// <summary>
        /// Fills three lists: key field names, key_fixedCacheField names as configured, and lowered
        /// key_displayField names. Unlike the one-list overload, it keeps the distributing key
        /// field.
        /// </summary>
        private void LoadSaveIndexs(IList<string> baseInfoIndex, IList<string> keyIndex, IList<string> fixedFieldIndex)
		{
			foreach (KeyValuePair<string, object> de in this.baseInfoKeyFields)
			{
				keyIndex.Add(de.Value.ToString());
                //groupName$typeName$keyname [xw$customer$guid->customerid]
				string typeName = de.Key.Split('$')[1];

				XWBaseInfoConfig info = XWSettings.FindBaseInfo(typeName);
				if (info == null) continue;
				foreach(string field in info.FixedCacheField)
				{
					fixedFieldIndex.Add(string.Format("{0}_{1}",de.Value, field));
				}
			}

			foreach (KeyValuePair<string, object> de in this.baseInfoKeyFields)
			{
				string groupName = de.Key.Split('$')[1];
				
				string keyField = de.Value.ToString();
				if (this.baseInfoFields.ContainsKey(de.Key))
				{
					IHashObject displayFields = this.baseInfoFields.GetValue<IHashObject>(de.Key);
					foreach (string fieldName in displayFields.Keys)
					{
                        baseInfoIndex.Add(string.Format("{0}_{1}", keyField.ToLower(), fieldName));
					}
				}
			}
		}

		/// <summary>
		/// Like SetBaseInfoValues, but it includes every base info key field, puts "_" before each
		/// value and leaves empty dates as they are. For example, "C01" and "A" give "_C01_A".
		/// </summary>
		protected string GetBaseInfoFieldSymbol(DataRow row)
		{
			string baseInfoSymbols = string.Empty;
			foreach(object field in this.baseInfoKeyFields.Values)
			{
                if (row.Table.Columns.Contains(field.ToString())) baseInfoSymbols += string.Format("_{0}", row[field.ToString()]);
			}

			//添加基于日期型的分类信息
			for (int i = 0; i <= this.dateColumnsFields.Count - 1; i++)
			{
				string dateColName = this.dateColumnsFields[i].ToString();
				if (dateColName == this.distributingDataField) continue;

				baseInfoSymbols += string.Format("_{0}", row[dateColName]);
			}
			return baseInfoSymbols;
		}
		#endregion

		/// <summary>
		/// The table is built in instance state, so each helper should be queried once; a second
		/// call would append another set of group rows.
		/// </summary>
		public DataTable GetDistributingDataSource()
		{
			// Columns must exist before rows are read, because the subclass looks up the target
			// column indexes by name.
			this.AddNewColumns();

			IHashObject baseInfoKeys = new HashObject();
			int num = 0;
			foreach(DataRow row in this.sourceTable.Rows)
			{
				//取得当前行的所属组
				string rowKey = string.Empty;
				// The subclass picks the target row index before the key is registered here. For a
				// new key it uses baseInfoKeys.Count, which equals num.
				IHashObject hasValues = this.GetCurRowDistrbutingData(row, ref rowKey,baseInfoKeys);
				
				//取得行的索引
				if (!baseInfoKeys.ContainsKey(rowKey))
				{
					baseInfoKeys.Add(rowKey, num);

					//从当前列表复制初始行
					DataRow newRow = this.distributingTable.NewRow();
					// Copies only the source columns, by position; the category and total columns
					// start empty and are filled by adding.
					for (int i = 0; i < this.sourceTable.Columns.Count; i++)
					{
						newRow[i] = row[i];
					}
					this.distributingTable.Rows.Add(newRow);
					num++;
				}

				//根据行索引填充最后的结果
				this.FillDistributingData(hasValues);
			}
			// Removal runs last, so the column indexes used while filling still point at the right
			// columns.
			this.RemoveTableColumn(this.distributingTable);
			return this.distributingTable;
		}
		#endregion
	}
}
