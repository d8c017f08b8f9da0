/*
 * Page service for editing an stype record. Initialize puts the edit object, custom fields, the
 * list of selectable verify targets and several flags into Context. Web methods check for
 * duplicate names and codes, save or add through StypePageHelper, and return the refreshed target
 * list. Hand-built SQL escapes values with ToSqlText.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class StypeEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            if (!string.IsNullOrEmpty(PageParams.GetValue<string>("parid"))) 
            {
                AppUtils.GetStypeIsUsedToOther("STYPE", PageParams.GetValue<string>("parid"));
            }
            Context["obj"] = StypePageHelper.GetEditDataSource(PageParams);
            Context["CustomFieldCount"] = AppUtils.GetWebConfigKeyValue("CustomFieldCount");
            // When custom is "1", CustomField is left unset in Context.
            if (PageParams.GetValue<string>("custom", string.Empty) != "1")
                Context["CustomField"] = CostomFieldServer.GetCostomField(PageParams.GetValue<string>("typeid", ""), "Stype");
            Context["accunitdata"] = GetAccUnitData(PageParams);
            // A null product name becomes an empty string.
            Context["isv3atype"] = AppUtils.productName ?? "";
            Context["IsUsedVerify"] = IsUsedVerify();
            Context["IfOkInit"] = IfOkInit(PageParams.GetValue<string>("typeid", ""));
            Context["CanChangeVerify"] = CanChangeVerify();
        }

        private static string ToSqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// True when another stype row has this record's id as its VerifyID; the SQL always returns
        /// one row holding 1 or 0, and an empty typeid returns false without a query.
        /// </summary>
        public bool IsUsedVerify()
        {
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("typeid", ""))) return false;
            using (DbHelper dbHelp = AppUtils.CreateDbHelper()) 
            {
                DataRow row = dbHelp.ExecuteFirstRowSQL(" IF EXISTS(SELECT * FROM dbo.SType WHERE TypeId<>'" + ToSqlText(PageParams.GetValue<string>("typeid", "")) + "' AND VerifyID='" + ToSqlText(PageParams.GetValue<string>("typeid", "")) + "' )BEGIN SELECT 1 END ELSE BEGIN SELECT 0 END");
                if (row[0].ToString() == "1") return true;
                return false;
            }
        }

        /// <summary>
        /// 是否是  委托收款单指定的
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public bool IfOkInit(string typeid) 
        {
            using (DbHelper dbHelp = AppUtils.CreateDbHelper())
            {
                // ISNULL makes an empty typeid match config rows whose STypeID is null; the result
                // is true only when a row is found and its value is "1".
                IHashObject obj = dbHelp.SelectFirstRow("SELECT U.Value FROM SType_Config C,SType_UserConfig U WHERE C.ConfigNo = U.ConfigNo AND C.ConfigName = 'stypeinicanmodify' AND ISNULL(U.STypeID,'') = '" + ToSqlText(typeid) + "'");
                if (obj != null && obj["value"].ToString() == "1") return true;
                return false;
            }
        }

        /// <summary>
        /// 用DbHelper执行AppUtilsFunction.ExecuteProcedureAndReturnValue("[Gp_StypeIsUsed]", "TypeId=" + PageParams.GetValue<string>("typeid", "") + "");
        /// 得到返回值来判断类别是否存在对应的
        /// 用户编码改变相关，as的存储过程
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public bool CanChangeVerify()
        {
            // A new record (empty typeid) may always change; otherwise any nonzero return from
            // Gp_StypeIsUsed blocks the change.
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("typeid", ""))) return true;
            using (DbHelper dbHelp = AppUtils.CreateDbHelper()) 
            {
                int returnValue = 0;
                dbHelp.AddParameter("TypeId", PageParams.GetValue<string>("typeid", ""));
                dbHelp.ExecuteProcedureAndReturnValue("[Gp_StypeIsUsed]", ref returnValue);
                return returnValue == 0;
            }
        }

        [NeedSyncProxy]
        [WebMethod]
        public string ExistsFullName(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) 
            {
                // A missing or null typeid is passed as an empty string.
                return QP.Base.BaseUtils.ExistsFullName(dbHelper, QP.Base.BaseTypeOfDeleteBaseInfo.Stype,
                                    obj.ContainsKey("typeid") && obj["typeid"] != null
                                        ? obj["typeid"].ToString()
                                        : "", obj["fullname"]);
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool CheckBtypeIsFarther(string Name, string stypeid)
        {
            // The SQL text is built here despite the variable name; the method returns true when
            // no leaf btype has this full name with typeid equal to stypeid.
            string procName = string.Format("select * from btype where fullname='{0}' and typeid='{1}' and sonnum=0", ToSqlText(Name), ToSqlText(stypeid));
            using (DbHelper dbHelp = AppUtils.CreateDbHelper())
            {
                return dbHelp.ExecuteSQL(procName).Rows.Count == 0 ? true : false;
            }
        }

        [NeedSyncProxy]
        [WebMethod]
        public bool ExistBtype(string Name, string stypeid, bool btypeall, string topfatherid)
        {
            // With btypeall false, the match also needs the first five characters of typeid to
            // equal topfatherid; the method returns true when a row exists, the opposite sense to
            // CheckBtypeIsFarther.
            string procName = btypeall ? string.Format("select * from btype where fullname='{0}' and typeid='{1}'", ToSqlText(Name), ToSqlText(stypeid)) :
                string.Format("select * from btype where fullname='{0}' and typeid='{1}' and left(typeid,5)='{2}'", ToSqlText(Name), ToSqlText(stypeid), ToSqlText(topfatherid));
            using (DbHelper dbHelp = AppUtils.CreateDbHelper()) 
            {
                return dbHelp.ExecuteSQL(procName).Rows.Count == 0 ? false : true;
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public string ExistsUserCode(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) 
            {
                //判断是否已经存在usercode
                return QP.Base.BaseUtils.ExistsUserCode(dbHelper, QP.Base.BaseTypeOfDeleteBaseInfo.Stype,
                 obj.ContainsKey("typeid") && obj["typeid"] != null ? obj["typeid"].ToString() : "", obj["usercode"]);
            }
        }

        /// <summary>
        /// 当新增下级类别成功后，返回新插入类别的节点信息。
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod]
        public bool AddCategory(HashObject obj)
        {
            return StypePageHelper.AddCategory(obj);
        }

        [WebMethod]
        public IHashObject Save(HashObject obj) 
        {
            IHashObject result = new HashObject();
            // The key is spelled sucess, so readers of the result must use that spelling.
            result["sucess"] = StypePageHelper.Save(obj);
            result["datasource"] = GetAccUnitData(PageParams);//保存或新增成功后刷新下拉框(客户自定义的档案需要使用)
            return result;
        }

        [WebMethod]
        public IHashObject Add(HashObject obj) 
        {
            IHashObject result = new HashObject();
            result["sucess"] = StypePageHelper.Add(obj);
            result["datasource"] = GetAccUnitData(PageParams);//保存或新增成功后刷新下拉框(客户自定义的档案需要使用)
            return result;
        }

        /// <summary>
        /// 获取对应的信息。
        /// </summary>
        /// <param name="pdata"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject getBase(IHashObject pdata)
        {
            return BaseUtils.getBase(pdata);
        }

        [WebMethod]
        public IHashObjectList GetAccUnitData(IHashObject PageParams)
        {
            IHashObjectList lis;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                lis = dbHelper.Select(@"SELECT TypeId,FullName as verifyfullname FROM [STYPE] WHERE sonnum=0 and isselfverify = 1 ORDER BY TypeId");
            }
            //修改，过滤自身ID
            IHashObjectList result = new HashObjectList();
            string typeID = PageParams.GetValue<string>("typeid", string.Empty);
            if (string.IsNullOrEmpty(typeID))
            {
                result = lis;
            }
            else
            {
                foreach (IHashObject item in lis)
                {
                    // Equals is an ordinal, case-sensitive comparison against the loaded typeid.
                    if (typeID.Equals(item.GetValue<string>("typeid", string.Empty)))
                    {
                        continue;
                    }
                    result.Add(item);
                }
            }
            return result;
        }
    }
}
