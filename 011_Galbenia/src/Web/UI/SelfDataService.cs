/*
 * Manages self-defined data types and their items. Initialize checks that both tables exist, takes
 * the first non-deleted type and puts a SelfDataQueryPagerSource into the context as dataSource,
 * listing that type's items whose partypeid is 00000. The web methods add, rename and delete
 * types. Each calls the XWSettings.SelfData hook first when one is set, so an exception from the
 * hook stops the change. XWSettings.PhysicalRemoveSelfData chooses between deleting rows and
 * setting Deleted to 1.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;
namespace Galbenia.Web.UI
{
	public class SelfDataService : PageService
	{
		private string xw_SelfDataTypeTable = SelfDataAppUtils.XWSelfDataTypeTable;
		private string xw_SelfDataTable = SelfDataAppUtils.XWSelfDataTable;
		public override void Initialize()
		{
			base.Initialize();
			CheckSelfDataTable();
			IHashObjectList dtTables = this.GetSelfDataTypeNames(string.Format("select top 1 * from {0}  where deleted=0", xw_SelfDataTypeTable));
			var pr = new HashObject();
			// With no type rows, _id stays absent and the pager source returns an empty table.
			if (dtTables.Count > 0) {
				pr["_id"] = dtTables[0]["_id"];
			}
			pr["partypeid"] = "00000";

			this.Context["dataSource"] = new SelfDataQueryPagerSource(pr, SelfDataAppUtils.GetConnectionString());
		}

		internal static string EscapeSqlText(object value)
		{
			// Doubles single quotes for use inside a quoted SQL literal. A null value becomes the
			// empty string through Convert.ToString.
			return Convert.ToString(value).Replace("'", "''");
		}

		private IHashObjectList GetSelfDataTypeNames(string sqlString)
		{
			IHashObjectList typeList = new HashObjectList();
			using (DbHelper dbHelper = SelfDataAppUtils.CreateDbHelper()) {
				System.Data.DataTable table = dbHelper.ExecuteSQL(sqlString);
				foreach (System.Data.DataRow row in table.Rows) {
					IHashObject hobj = new HashObject();
					hobj["_id"] = row["_Id"];
					hobj["name"] = row["name"];
					typeList.Add(hobj);
				}
			}
			return typeList;
		}

		[WebMethod]
		[NeedSyncProxy]
		public IHashObjectList GetSelfDataTypes()
		{
			// Types come from the client cache provider registered under __SelfDataType, not
			// straight from the database.
			SelfDataTypeClientCacheProvider cacheProvider = (SelfDataTypeClientCacheProvider)Settings.ClientCacheProviders["__SelfDataType"];
			return (IHashObjectList)cacheProvider.GetData();
		}

		[WebMethod]
		[NeedSyncProxy]
		public bool DelSelfDataTypeNames(object typeId)
		{
			using (DbHelper dbHelper = SelfDataAppUtils.CreateDbHelper()) {
				try {
					XWTableManager.CreateSelfDataType(dbHelper);
					XWTableManager.CreateSelfData(dbHelper);
					dbHelper.BeginTransaction();
					//【业务监听点】点击删除时
					
					if(XWSettings.SelfData!=null&&typeId!=null)
					{
						// The hook runs inside the try, so its exception rolls back and is
						// rethrown as a new exception with the same message.
						XWSettings.SelfData.CheckEnableRemoveType(typeId.ToString());
					}

					// A non-numeric id fails here, before any change, and is rolled back like any
					// other error.
					long dataTypeId = Convert.ToInt64(typeId);
					string sqlStr = XWSettings.PhysicalRemoveSelfData
					                	? string.Format("select count(1) from {0} where DataTypeId={1}", xw_SelfDataTable, dataTypeId)
					                	: string.Format("select count(1) from {0} where DataTypeId={1} and Deleted = 0", xw_SelfDataTable, dataTypeId);
					// A count of 1 is allowed because AddSelfDataType gives every type one root
					// item, so a higher count means other items remain. With physical removal,
					// items already flagged as deleted also count.
					if (dbHelper.ExecuteIntSQL(sqlStr) > 1) {
						throw new Exception("删除类型还存在类型项，请先删除类型项再删除类型！");
					}

					sqlStr = XWSettings.PhysicalRemoveSelfData
					         	? string.Format("delete {0} where DataTypeId={1}", xw_SelfDataTable, dataTypeId)
					         	: string.Format("update {0} set deleted=1 where DataTypeId={1}", xw_SelfDataTable, dataTypeId);
					dbHelper.ExecuteNonQuerySQL(sqlStr);

					// Items are removed before the type row, and both steps run in the same
					// transaction.
					sqlStr = XWSettings.PhysicalRemoveSelfData
					         	? string.Format("delete {0} where _Id={1}", xw_SelfDataTypeTable, dataTypeId)
					         	: string.Format("update {0} set deleted=1 where _Id={1}", xw_SelfDataTypeTable, dataTypeId);
					dbHelper.ExecuteNonQuerySQL(sqlStr);
					dbHelper.CommitTransaction();
				} catch (Exception e) {
					dbHelper.RollbackTransaction();
					throw new Exception(e.Message);
				}
				return true;
			}
		}

		[NeedSyncProxy]
		[WebMethod]
		public bool UpdateSelfDataTypeNames(object typeName, object oldTypeId)
		{
			using (DbHelper dbHelper = SelfDataAppUtils.CreateDbHelper()) {
                XWTableManager.CreateSelfDataType(dbHelper);
				//【业务监听点】编辑类型时
				if(XWSettings.SelfData!=null&&oldTypeId!=null)
				{
					HashObject hash=new HashObject();
					hash.Add("name",typeName);
					hash.Add("id", oldTypeId);
					XWSettings.SelfData.CheckEnableEditType(hash);
				}
				
				/**修改，同类型名称不能重复**/
				if (dbHelper.ExecuteIntSQL(string.Format("select 1 from {0} where name='{1}' and deleted=0 ", xw_SelfDataTypeTable, EscapeSqlText(typeName))) > 0) {
					throw new Exception("【"+typeName.ToString() +"】类型已存在");
				}
				string sqlString = string.Format("update {0} set name='{1}' where _Id={2} ", xw_SelfDataTypeTable, EscapeSqlText(typeName), Convert.ToInt64(oldTypeId));
				// Returns true only when exactly one row changed, so an unknown id gives false.
				return dbHelper.ExecuteNonQuerySQL(sqlString) == 1;
			}
		}

		[NeedSyncProxy]
		[WebMethod]
		public bool AddSelfDataType(string name)
		{
			//【业务监听点】新增类型时，业务开发中可通过抛出异常中断类型的添加
			HashObject hash=new HashObject();
			hash["name"] = name;
			if(XWSettings.SelfData!=null)
			{
				XWSettings.SelfData.CheckEnableAddType(hash);
			}
			
			using (DbHelper helper = SelfDataAppUtils.CreateDbHelper()) {
                XWTableManager.CreateSelfDataType(helper);
				XWTableManager.CreateSelfData(helper);
				/**新增，类型名称不能重复**/
				if (helper.ExecuteIntSQL(string.Format("select 1 from {0} where name='{1}' and deleted=0",xw_SelfDataTypeTable,EscapeSqlText(name))) > 0) 
				{ throw new Exception("【" + name + "】类型已存在");}

				helper.BeginTransaction();
				try {
					string fieldNames = @"DataTypeId,Typeid,ParTypeid,Level,SonNum,SonCount,FullName,
                                                                    UserCode,PyCode,Field1,Field2,field3,Field4,Deleted,XiwaMaxNumber";
					string sqlString = "";
				    // hash holds only name at first, so the xiwamaxnumber branch runs only when
				    // the CheckEnableAddType hook added that entry.
				    if (hash.ContainsKey("xiwamaxnumber")) {
				        sqlString = string.Format("insert {0}(name,deleted,xiwamaxnumber) values('{1}',0,{2})", xw_SelfDataTypeTable, EscapeSqlText(hash["name"]),hash["xiwamaxnumber"]);
				    } else {
				        sqlString = string.Format("insert {0}(name,deleted) values('{1}',0)", xw_SelfDataTypeTable, EscapeSqlText(hash["name"]));
				    }
					helper.ExecuteNonQuerySQL(sqlString);
					// The new type id is read back as max(_Id) after the insert. The root item
					// gets the type table's largest XiwaMaxNumber plus one, for example 8 when the
					// largest is 7.
					int maxDataTypeId = (int)helper.ExecuteScalerSQL(string.Format("select max(_Id) from {0}",xw_SelfDataTypeTable));
					//默认生成顶级类型
					int maxXiwamaxNumber = Convert.ToInt32(helper.ExecuteScalerSQL(string.Format("select max(XiwaMaxNumber) from {0}", xw_SelfDataTypeTable )));
					// The root row has Typeid 00000 and ParTypeid root, so the pager source's
					// partypeid 00000 filter shows the root's children, not the root itself.
					sqlString = string.Format("insert {0}({1}) values({2},'00000','root',0,0,0,'全部','','','','','','',0,{3})",xw_SelfDataTable, fieldNames,maxDataTypeId,maxXiwamaxNumber + 1);
					helper.ExecuteNonQuerySQL(sqlString);
					helper.CommitTransaction();

					XWSettings.RegisterSelfDataBaseInfo();
				} catch {
					// Any exception in the try is swallowed: the transaction is rolled back and
					// false is returned.
					helper.RollbackTransaction();
					return false;
				}
			}
			return true;
		}

		private void CheckSelfDataTable()
		{
			using(DbHelper dbHelper = SelfDataAppUtils.CreateDbHelper())
			{
				// A missing table stops Initialize with an exception that names it.
				if (!dbHelper.TableExists(xw_SelfDataTypeTable)) {
					throw new Exception("表【" + xw_SelfDataTypeTable + "】不存在");
				}

				if (!dbHelper.TableExists(xw_SelfDataTable)) {
					throw new Exception("表【" + xw_SelfDataTable + "】不存在");
				}
				dbHelper.ExecuteIntSQL(string.Format("select 1 from {0} where deleted=0", xw_SelfDataTypeTable));
			}
		}
	}

	[Serializable]
	class SelfDataQueryPagerSource : XWDbPagerDataSource
	{
		public SelfDataQueryPagerSource(IHashObject queryparams , string connstr) : base(connstr)
		{
			this.queryParams = queryparams;
		}

		protected override DataTable DoQuery(DbHelper dbHelper)
		{
			if (!this.queryParams.ContainsKey("_id") ) {
				return new DataTable();
			}

	        XWTableManager.CreateSelfDataType(dbHelper);
            XWTableManager.CreateSelfData(dbHelper);

			object dataTypeId = this.queryParams["_id"];
			object partypeid = this.queryParams["partypeid"];

			// The type id is forced to a long and the parent code is quote-escaped before both go
			// into the join. The join returns only non-deleted items of a non-deleted type.
			string sqlString = string.Format(@"Select a.* from xw_SelfData a join xw_SelfDataType  b on a.DataTypeId = b._id 
                                             WHERE  partypeid='{1}' AND b.Deleted=0 AND a.Deleted = 0 And b._Id={0} ", Convert.ToInt64(dataTypeId), SelfDataService.EscapeSqlText(partypeid));
			
			return dbHelper.ExecuteSQL(sqlString);
		}
	}
}
