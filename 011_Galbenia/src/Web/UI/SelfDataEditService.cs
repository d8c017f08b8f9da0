/*
 * Keeps a tree of user-defined items per data type in one table. Each item's typeid is its
 * parent's typeid followed by a five-digit sequence number. Adding builds the new typeid from the
 * highest sibling, rejects a user code already used by a live sibling, inserts the row and raises
 * the child counts up the ancestor chain. Deleting removes or flags rows and lowers those counts.
 * Add and delete each run inside a transaction on one DbHelper, so the row change and the count
 * updates commit or roll back together, and an optional XWSettings.SelfData hook is consulted
 * before each add, edit and remove.
 */
using System;
using System.Collections;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;

namespace Galbenia.Web.UI
{
	public class SelfDataEditService : PageService
	{
		/// <summary>
		/// Table names are copied from SelfDataAppUtils when the service is created and are
		/// formatted directly into the SQL strings below.
		/// </summary>
		private string xw_SelfDataTypeTable = SelfDataAppUtils.XWSelfDataTypeTable;
		private string xw_SelfDataTable = SelfDataAppUtils.XWSelfDataTable;

		public override void Initialize()
		{
			base.Initialize();
		}

		#region 添加自定义项

        /// <summary>向自定义项中添加纪录</summary>   
        [WebMethod, NeedSyncProxy]    
		public bool AddSelfDataRecord(IHashObject values)
		{
            // The full name is the only field checked for presence here; a null or empty value
            // ends the call before a database helper is created.
            if (string.IsNullOrEmpty(values.GetValue<string>("fullname")))
                throw new Exception("全名不能为空!");
            
            // The hook sees the caller's values before typeid, level and the counts are filled in.
            if (XWSettings.SelfData != null)
                XWSettings.SelfData.CheckEnableAddTypeData(values); 

			using (DbHelper dataBase = SelfDataAppUtils.CreateDbHelper())
			{
			    // Runs before BeginTransaction, outside the transaction opened on the next line.
			    XWTableManager.CreateSelfDataType(dataBase);
				dataBase.BeginTransaction();
				try
				{
					string dataTypeid = values.GetValue<string>("datatypeid");
					string parTypeid = values.GetValue<string>("partypeid");	//上级编码
                    
					// Example: adding under parent "00001" when the highest sibling typeid is
					// "0000100003" yields "0000100004".
					string newTypeid = CreateNewTypeid(dataBase, parTypeid, dataTypeid);
					// newLevel is the typeid length divided by 5. For example, "0000100003" has length
					// 10, so the level is 2.
					int newLevel = newTypeid.Length / 5;
					// The caller's values object is filled in place and then handed to Insert as
					// the new row.
					values["typeid"] = newTypeid;
					values["level"] = newLevel;
					values["sonnum"] = 0;	//子节点数默认为0
					values["soncount"] = 0;	//后代总数默认为0
					// Counts live siblings that already use this user code. A live sibling has the
					// same data type and parent, and neither the row nor its data type is deleted.
					// Any match aborts the add before the insert.
					string queryStr = "select count(1) from {0} a join {1} b on a.DataTypeId = b._id where a.datatypeid='{2}' and a.userCode='{3}' AND b.Deleted=0 AND a.Deleted = 0 And a.partypeid='{4}'";
					// EscapeSql doubles single quotes, so a user code O'K becomes O''K inside the
					// literal; a null value is formatted as an empty literal.
					string sqlStr = string.Format(queryStr, xw_SelfDataTable, xw_SelfDataTypeTable, EscapeSql(values["datatypeid"]), EscapeSql(values["usercode"]), EscapeSql(parTypeid));
					if (dataBase.ExecuteIntSQL(sqlStr) != 0)
					{
						throw new Exception("自定义项编号不能重复");
					}
					// The insert comes before the parent count changes; if either throws before
					// CommitTransaction, the rollback below undoes both.
					dataBase.Insert(xw_SelfDataTable, values);
					UpdateParRecord(dataBase, dataTypeid, parTypeid, true);

					dataBase.CommitTransaction();
				}
				finally
				{
					// The rollback runs on every exit, including after a successful commit. Any
					// exception it raises is discarded, so the caller still gets either true or
					// the exception thrown in the try block.
					try
					{
						dataBase.RollbackTransaction();
					}
					catch
					{
					}
				}
			}
			return true;
		}

		#endregion

		#region 修改自定义项

        /// <summary>修改自定义项纪录</summary>   
		[WebMethod, NeedSyncProxy]
		public bool UpdateSelfDataRecord(IHashObject values)
		{
			using (DbHelper dataBase = SelfDataAppUtils.CreateDbHelper())
			{
			    XWTableManager.CreateSelfDataType(dataBase);

                if (XWSettings.SelfData != null)
                    XWSettings.SelfData.CheckEnableEditTypeData(values);                     
                 
				// Same duplicate rule as on add, except that the record's own typeid is excluded,
				// so saving an unchanged user code passes.
				string queryStr = "select count(1) from {0} a join {1} b on a.DataTypeId = b._id where a.datatypeid='{2}' AND a.userCode='{3}' AND a.typeid <> '{4}' and partypeid='{5}' AND b.Deleted=0 AND a.Deleted = 0";
				string sqlStr = string.Format(queryStr, xw_SelfDataTable, xw_SelfDataTypeTable, EscapeSql(values["datatypeid"]), EscapeSql(values["usercode"]), EscapeSql(values["typeid"]), EscapeSql(values.GetValue<string>("partypeid")));
				if (dataBase.ExecuteIntSQL(sqlStr) != 0)
				{
					throw new Exception("自定义项编号不能重复");
				}
				// Only the listed columns change; typeid, partypeid, level and the counts stay as
				// they are, so an edit never moves an item in the tree.
				string updateSqlStr = string.Format("update {0} set fullname=@fullname,usercode=@usercode,pycode=@pycode,\r\n                                            field1=@field1,field2=@field2,field3=@field3,field4=@field4,xiwamaxnumber=@xiwamaxnumber\r\n                                            where datatypeid=@datatypeid and typeid=@typeid", xw_SelfDataTable);  //能保证更新效果
				//允许用户自己输入的数值是相等的
				decimal number = (decimal)dataBase.ExecuteScalerSQL(string.Format("select max(xiwamaxnumber) from {0}", xw_SelfDataTable));
				dataBase.AddParameter("@fullname", values["fullname"]);
				dataBase.AddParameter("@usercode", values["usercode"]);
				dataBase.AddParameter("@pycode", values["pycode"]);
				dataBase.AddParameter("@field1", values["field1"]);
				dataBase.AddParameter("@field2", values["field2"]);
				dataBase.AddParameter("@field3", values["field3"]);
				dataBase.AddParameter("@field4", values["field4"]);
				dataBase.AddParameter("@datatypeid", values["datatypeid"]);
				dataBase.AddParameter("@typeid", values["typeid"]);
				// xiwamaxnumber becomes one more than the largest value in the whole table, not
				// just in this data type: with a current maximum of 41 the edited row gets 42.
				dataBase.AddParameter("@xiwamaxnumber", Convert.ToInt32(number) + 1);
				// True only when exactly one row matched datatypeid and typeid.
				return dataBase.ExecuteNonQuerySQL(updateSqlStr) == 1;
			}
		}

		#endregion
		
		#region 删除自定义项

        /// <summary>删除自定义项纪录</summary>   
		[NeedSyncProxy, WebMethod]
		public bool DelSelfDataRecord(IHashObject values)
		{
			using (DbHelper dataBase = SelfDataAppUtils.CreateDbHelper())
			{
				// The transaction covers the hook check, the removal and the parent count updates,
				// so any failure rolls all of them back.
				dataBase.BeginTransaction();
				try
				{
				    string dataTypeid = values.GetValue<string>("datatypeid");
                    string parTypeid = values.GetValue<string>("partypeid");
                    string typeid = values.GetValue<string>("typeid");

                    // The hook receives the row's _id and the data type id, not the whole values
                    // object.
                    if (XWSettings.SelfData != null)
                        XWSettings.SelfData.CheckEnableRemoveTypeData(values.GetValue<string>("_id"), dataTypeid); 

					// XWSettings.PhysicalRemoveSelfData chooses between deleting the row and
					// setting its deleted flag. Both statements match only on datatypeid and
					// typeid, so the item's children are not touched here.
					string sqlStr = XWSettings.PhysicalRemoveSelfData
                        ? string.Format("delete {0} where datatypeid=@datatypeid and typeid=@typeid", xw_SelfDataTable)
                        : string.Format("update {0} set deleted=1 where datatypeid=@datatypeid and typeid=@typeid", xw_SelfDataTable);

					dataBase.AddParameter("@datatypeid", dataTypeid);
					dataBase.AddParameter("@typeid", typeid);
					dataBase.ExecuteNonQuerySQL(sqlStr);
					// The counts are lowered for a soft delete as well as for a physical one.
					UpdateParRecord(dataBase, dataTypeid, parTypeid, false);

					dataBase.CommitTransaction();
					return true;
				}
                catch(Exception ex)
				{
					dataBase.RollbackTransaction();
					// Rethrown as a plain Exception that carries only the message, so callers see
					// the text but not the original exception type.
					throw new Exception(ex.Message);
				}
			}
		}

		/// <summary>批量删除自定义项纪录</summary>
		[NeedSyncProxy, WebMethod]
		public bool DelSelfDataRecordList(IList valuelist)
		{
			// All items share one transaction: if any item fails, the items already processed by
			// the loop are rolled back too.
			using (DbHelper dataBase = SelfDataAppUtils.CreateDbHelper())
			{
				dataBase.BeginTransaction();

				try
				{
					IHashObject values;
					foreach (object obj in valuelist)
					{
						// Each entry must be an IHashObject; any other element throws
						// InvalidCastException, which rolls the whole batch back.
						values = (IHashObject)obj;
                        string dataTypeid = values.GetValue<string>("datatypeid");
                        string parTypeid = values.GetValue<string>("partypeid");
                        string typeid = values.GetValue<string>("typeid");

                        if (XWSettings.SelfData != null)
                            XWSettings.SelfData.CheckEnableRemoveTypeData(values.GetValue<string>("_id"), dataTypeid); 

						string sqlStr = XWSettings.PhysicalRemoveSelfData
                            ? string.Format("delete {0} where datatypeid=@datatypeid and typeid=@typeid", xw_SelfDataTable)
                            : string.Format("update {0} set deleted=1 where datatypeid=@datatypeid and typeid=@typeid", xw_SelfDataTable);
						
						dataBase.AddParameter("@datatypeid", dataTypeid);
						dataBase.AddParameter("@typeid", typeid);
						dataBase.ExecuteNonQuerySQL(sqlStr);
						UpdateParRecord(dataBase, dataTypeid, parTypeid, false);
					}
					dataBase.CommitTransaction();
					return true;
				}
				catch(Exception ex)
				{
					dataBase.RollbackTransaction();
                    throw new Exception(ex.Message);
				}
			}
		}
		#endregion

        #region 检查满足删除条件
		/// <summary>
		/// 删除时检验父的sonnum
		/// </summary>
		[NeedSyncProxy, WebMethod]
		public int CheckParentSounum(int dataTypeid, string parTypeid)
		{
			// Reads the parent's sonnum, its direct child count; the int data type id is formatted
			// unquoted and only the parent typeid is escaped.
			using (DbHelper dataBase = SelfDataAppUtils.CreateDbHelper())
			{
				string sqlStr = string.Format("select sonnum from {0} where typeid = '{1}' and datatypeid = {2}", xw_SelfDataTable, EscapeSql(parTypeid),dataTypeid);
				return dataBase.ExecuteIntSQL(sqlStr);
			}
		}
        #endregion

        #region 处理通用函数

        /// <summary>
        /// 构建新的typeid
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="parid">新记录上级节点id</param>
        /// <param name="dataTypeid">数据类型id</param>
        /// <returns></returns>
        private string CreateNewTypeid(DbHelper dbHelper, string parid, string dataTypeid)
		{
			// Looks at every sibling, deleted rows included, so the number of a soft-deleted
			// sibling is not handed out again.
			string sqlStr = string.Format("select max(typeid) from {0} where partypeid = '{1}' and dataTypeid='{2}'", xw_SelfDataTable, EscapeSql(parid), EscapeSql(dataTypeid));
			object result = dbHelper.ExecuteScalerSQL(sqlStr);
			// When no sibling exists and the max comes back as DBNull, its ToString is empty, and
			// the branch below starts numbering at "00001".
			string temp = result.ToString();
			if (temp.Length>5)
			{
				// Keeps only the last five characters, the sibling's own sequence number:
				// "0000100003" becomes "00003".
				temp = temp.Substring(temp.Length - 5,5);
			}
			if (string.IsNullOrEmpty(temp))
			{
				temp = "00000";
			}
			// "00003" parses to 3 and is formatted back as "00004"; the format pads to at least
			// five digits.
			temp = (Convert.ToInt32(temp)+1).ToString("00000");
			// The parent id must parse as a number. A value of 0 or below means a root item,
			// which gets no prefix.
			if (Convert.ToDouble(parid) > 0)
			{
				// For parent "0000100002" and suffix "00007" the result is "000010000200007", one
				// level deeper.
				temp = parid + temp;
			}
			return temp;
		}

		/// <summary>
		/// 更新父的纪录数
		/// </summary>
		private void UpdateParRecord(DbHelper dbHelper, string dataTypeid, string parid, bool isAddSonnum)
		{
			// Both the direct child count and the descendant count are adjusted by 1 on the
			// immediate parent; the descendant count is also adjusted on every higher ancestor.
			string sonnum = "sonnum=sonnum+1,soncount = soncount+1";
			if (!isAddSonnum)
			{
				sonnum = "sonnum=sonnum-1,soncount = soncount-1";
			}
			// This first update targets only the row whose typeid equals the parent id; the value
			// returned by ExecuteScalerSQL is ignored.
			string sqlStr = string.Format("update {0} set {1} where dataTypeid='{2}' and typeid = '{3}'"
                , xw_SelfDataTable, sonnum, EscapeSql(dataTypeid), EscapeSql(parid));
			dbHelper.ExecuteScalerSQL(sqlStr);
			// The higher ancestors are the root "00000" and the 5-digit prefixes of the parent's typeid.
			dbHelper.AddParameter("@dataTypeid", dataTypeid);
			dbHelper.AddParameter("@parid", parid);
			// Example: for parent "000010000200003", the rows "00001" and "0000100002" match the
			// LIKE as prefixes. The parent itself is excluded by typeid <> @parid, since it was
			// already adjusted above. A row with typeid "00000" is included if one exists.
			dbHelper.ExecuteNonQuerySQL(string.Format("update {0} set soncount = soncount{1}1 where dataTypeid=@dataTypeid and typeid <> @parid and (typeid = '00000' or @parid like typeid + '%')"
				, xw_SelfDataTable, isAddSonnum ? "+" : "-"));
		}

		/// <summary>
		/// 转义SQL字符串常量中的单引号
		/// </summary>
		private static string EscapeSql(object value)
		{
			// Null stays null; anything else goes through ToString with each single quote doubled,
			// for example it's becomes it''s.
			return value == null ? null : value.ToString().Replace("'", "''");
		}
		#endregion
	}
}
