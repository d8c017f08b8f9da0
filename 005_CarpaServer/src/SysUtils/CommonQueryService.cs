/*
 * Prepares a query page and serves the web methods behind it, all against the QueryModule,
 * QueryField, QuerySchema and QuerySchemaDetail tables through a DbHelper opened per call.
 * Initialize reads the module id from PageParams and fills Context with the module's fields, name,
 * embed flag, AssistType data and the visible saved schemas. The web methods then list, check,
 * save, load and delete saved query schemas, switch a module's embed mode and read a Ptype level.
 * Each method uses the current user's id from AppUtils.UserInfo to scope or stamp schemas.
 */
using System;
using System.Collections;
using Carpa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data.SqlClient;

namespace CarpaServer.SysUtils
{
    #region 查询服务服务端执行类
    /// <summary>
    /// 查询服务服务端执行类(CommonQueryService)
    /// </summary>
    [NeedLogin]
    public class CommonQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObjectList queryFields = null;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Fields are read only when the client has not flagged them as already loaded;
                // otherwise queryFields stays null and Context["query_fields"] is set to null.
                if (!PageParams.GetValue<bool>("query_fields_loaded", false))
                {
                    queryFields = dbHelper.Select(string.Format("select * from QueryField where QueryModuleId = {0} order by OrderNo",
                                                             int.Parse(PageParams["query_module_id"].ToString())));
                }

                //查询商品的扩展字段，用来区分商品类型
                Context["goodstrait"] = dbHelper.ExecuteScalerSQL(@"
                                        declare @res varchar(5000)
                                        set @res = ''
                                        select @res = @res + [TypeName] + '★◎♂assist' + CAST([TypeID] AS VARCHAR) + ',' from AssistType
                                        select @res TraitDate
                                            ") as string;

                // The module name is put into Context only when the client has not flagged it as
                // loaded, so the key is absent otherwise.
                if (!PageParams.GetValue<bool>("query_module_loaded", false))
                    Context["modulename"] = dbHelper.ExecuteScalerSQL(string.Format("SELECT [ModuleName] FROM [QueryModule] WHERE [QueryModuleId] = {0}", int.Parse(PageParams["query_module_id"].ToString())));
                if (PageParams.GetValue<bool>("add_dynamic_prop", false))
                {
                    IHashObjectList assistList = null;
                    // Each AssistType row is shaped like a QueryField row (TypeId as FieldName,
                    // TypeName as FieldViewName, IsDyn set to 1, whichpanel 2), so the client can
                    // treat these types as extra query fields.
                    assistList = dbHelper.Select(@"select [FieldName] =[TypeId] ,[FieldViewName] = [TypeName],[OrderNo] = 0,[DataType] = 'int',[ControlType] = 'TC',[ControlParam] = 'rsOtype',[Datalength] = 0,[BaseData] = null, [IsDyn] = cast(1 as bit),[whichpanel] = 2 from AssistType");

                    Context["query_dyn_fields"] = assistList;
                }


                Context["is_embeded"] = dbHelper.ExecuteScalerSQL(string.Format("SELECT [IsEmbeded] FROM [QueryModule] WHERE [QueryModuleId] = {0}",
                                                                           int.Parse(PageParams["query_module_id"].ToString())));

            }

            //默认查询时间范围30天
            Context["dayslimit"] = 30;

            Context["setquery"] = true;
            Context["query_fields"] = queryFields;
            // Reuses the GetSchemaList web method directly, so the page starts with the schemas
            // the current user owns plus all public ones.
            Context["query_schemas"] = GetSchemaList(int.Parse(PageParams["query_module_id"].ToString()));
            Context["cur_user"] = AppUtils.UserInfo.UserID;
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObjectList GetSchemaList(int moduleId)
        {
            IHashObjectList schemas = null;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A schema is listed when the current user owns it or it is marked public.
                schemas = dbHelper.Select(string.Format(@"select queryschemaid, schemaname from QuerySchema where QueryModuleId = {0} and (OprId = '{1}' or IsPublic = 1)", 
                                        moduleId, AppUtils.UserInfo.UserID));
            }

            return schemas;
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool IsExistedQueryName(string name)
        {
            object result = null;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Single quotes in the name are doubled before it is placed in the literal; the
                // check spans all modules and users, not just the current ones.
                result = dbHelper.ExecuteScalerSQL(string.Format(@"select 1 from QuerySchema where SchemaName = '{0}'", name.Replace("'", "''")));
            }

            // Any non-null scalar counts as an existing name.
            if (result != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 保存查询方案：方案属于当前操作员，details 为各查询项（queryfieldid, queryfieldvalue, basedata, ifchoose）
        /// </summary>
        [WebMethod]
        public bool SaveQuerySchema(string name, int moduleId, bool isPublic, string dynPropVal, IList details)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The schema insert and every detail insert run as one batch, so the
                // @querySchemaId variable set here from the highest QuerySchemaId stays in scope
                // for the detail inserts added below.
                string sql = "INSERT INTO [QuerySchema] ([OprId], [SchemaName], [QueryModuleId], [IsPublic], [DynPropVal])  VALUES (@OprId, @SchemaName, @QueryModuleId, @IsPublic, @DynPropVal);declare @querySchemaId INT; select @querySchemaId = max([QuerySchemaId]) FROM [dbo].[QuerySchema];";
                dbHelper.AddParameter("@OprId", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("@SchemaName", name);
                dbHelper.AddParameter("@QueryModuleId", moduleId);
                dbHelper.AddParameter("@IsPublic", isPublic);
                dbHelper.AddParameter("@DynPropVal", dynPropVal);
                for (int i = 0; i < details.Count; i++)
                {
                    IHashObject detail = (IHashObject)details[i];
                    // Each detail gets parameters suffixed with its index, e.g. the first detail
                    // uses @QueryFieldId0 and the second @QueryFieldId1, so names stay distinct
                    // within the single batch.
                    sql += string.Format("INSERT INTO [QuerySchemaDetail] ([QuerySchemaId], [QueryFieldId], [QueryFieldValue], [BaseData], [IfChoose]) VALUES (@querySchemaId, @QueryFieldId{0}, @QueryFieldValue{0}, @BaseData{0}, @IfChoose{0}); ", i);
                    dbHelper.AddParameter("@QueryFieldId" + i, detail.GetValue<int>("queryfieldid"));
                    // Missing queryfieldvalue and basedata values are stored as empty strings.
                    dbHelper.AddParameter("@QueryFieldValue" + i, detail.GetValue<string>("queryfieldvalue", ""));
                    dbHelper.AddParameter("@BaseData" + i, detail.GetValue<string>("basedata", ""));
                    dbHelper.AddParameter("@IfChoose" + i, detail.GetValue<bool>("ifchoose"));
                }
                dbHelper.ExecuteNonQuerySQL(sql);
            }

            return true;
        }

        [WebMethod]
        public IHashObjectList GetSchemaDetail(int schemaId)
        {
            IHashObjectList schema = null;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The right join to QuerySchema keeps the schema row even when it has no details,
                // so DynPropVal is still returned, with the QueryField and detail columns null.
                schema = dbHelper.Select(string.Format(@"select qf.*, qsd.QueryFieldValue as FieldValue, qsd.BaseData as QsdBaseData, qsd.IfChoose, qs.DynPropVal as DynPropVal from QueryField qf inner join
	                            QuerySchemaDetail qsd on qf.QueryFieldId = qsd.QueryFieldId right join
	                            QuerySchema qs on qs.QuerySchemaId = qsd.QuerySchemaId  where qs.QuerySchemaId = {0}", schemaId));
            }

            return schema;
        }

        [WebMethod]
        public bool DeleteQueryShema(int querySchemaId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OprId", AppUtils.UserInfo.UserID);
                // Deletion happens only when the schema belongs to the current user or is public;
                // details go first, then the schema row, and true is returned either way.
                dbHelper.ExecuteNonQuerySQL(string.Format(@"if exists(select 1 from QuerySchema where QuerySchemaId = {0} and (OprId = @OprId or IsPublic = 1)) begin
                                                        delete from QuerySchemaDetail where QuerySchemaId = {0};
                                                        delete from QuerySchema where QuerySchemaId =  {0}; end", querySchemaId));
            }

            return true;
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool UpdateShowMode(int querySchemaId, bool isEmbeded)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The value passed as querySchemaId is matched against QueryModuleId, so this
                // switches the embed flag of that module for every user.
                dbHelper.ExecuteNonQuerySQL(string.Format(@"update QueryModule set IsEmbeded = '{0}' where QueryModuleId = {1}",
                                        (isEmbeded ? "1" : "0"), querySchemaId));
            }

            return true;
        }

        [WebMethod]
        [NeedSyncProxy]
        public int GetPtypeLevel(string ptypeID)
        { 
            int level = -1;
            using (DbHelper dbhelper=AppUtils.CreateDbHelper()  )
            {
                level = Convert.ToInt32(dbhelper.ExecuteScalerSQL(string.Format("SELECT Leveal FROM dbo.Ptype WHERE TypeID = '{0}'", (ptypeID ?? "").Replace("'", "''"))));
            }
            // A stored level of 10 is reported as 9; every other value is returned unchanged.
            return level == 10 ? 9 : level;
        }
    }
    #endregion
}
