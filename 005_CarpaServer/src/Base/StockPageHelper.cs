/*
 * Static helpers behind the warehouse pages. Save and Add pass the posted object to stored
 * procedures. On success they invalidate the ktype, ktype1 and ktype2 base-info caches. Add also
 * stores custom fields and creates a default cargo location for the new record. GetEditData loads
 * one record, with a permission check when it is not reached through typeid1, or builds defaults
 * from the parent. Values put into hand-built SQL pass through ToSqlText.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using System.Collections.Generic;

namespace CarpaServer.Base
{
    [Serializable()]
    class StockPageHelper
    {
        /// <summary>
        /// Null becomes empty and each single quote is doubled, so a'b becomes a''b inside the
        /// quoted literal.
        /// </summary>
        private static string ToSqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// 保存仓库
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool Save(HashObject obj)
        {
            string errorMsg = "";
            try
            {
                //检查修改哪张表的權限
                AppUtils.GetBaseInfo("Stock", obj.GetValue<string>("typeid"), 2);
                // The page posts the address under add; it is copied to address before the object
                // goes to Gp_UpdateK.
                obj["dbname"] = "stock";
                obj["address"] = obj["add"];
                int errNo = AppUtilsFunction.ExecuteReturnValueProcedure("Gp_UpdateK", obj);
                // Custom fields are updated before errNo is checked, so this runs even when the
                // update reports an error.
                CostomFieldServer.UpdateCostomField(obj.GetValue<IHashObject>("costomField"), "Ktype");
                // Zero means success; any other value is reported as a duplicate name or code.
                if (errNo == 0)
                {
                    //这里应清除多个缓存
                    Galbenia.XiWa.Script.XWProfileCache.Current.InvalidateBaseInfoCache("ktype");
                    Galbenia.XiWa.Script.XWProfileCache.Current.InvalidateBaseInfoCache("ktype1");
                    Galbenia.XiWa.Script.XWProfileCache.Current.InvalidateBaseInfoCache("ktype2");
                    return true;
                }
                else
                {
                    Base.BaseUtils.CheckError(true, "该仓库名称或编号不能与已有的名称或编号重复！");
                    return false;
                }
            }
            catch (Exception e1)
            {
                if (obj.GetValue<string>("typeid", "") == "")
                    errorMsg = "当前仓库不存在，可能已经被删除，请重新选择仓库进行操作!";
                else
                    errorMsg = e1.Message;
                // Callers receive a plain Exception that carries only the original message.
                throw new Exception(e1.Message);
            }
        }

        /// <summary>
        /// 保存新建仓库信息
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool Add(HashObject obj)
        {
            // The same check Save makes, applied here to the parent id because the new record has
            // no id yet.
            AppUtils.GetBaseInfo("stock", obj.GetValue<string>("parid"), 2);
            obj["dbname"] = "stock";
            // The short name starts as a copy of the name.
            obj["SimpleName"] = obj["name"];
            obj["address"] = obj["add"];

            int errNo = AppUtilsFunction.ExecuteReturnValueProcedure("Gp_InsertK", obj);
            //新增成功后
            if (errNo == 0)
            {
                //这里应清除多个缓存
                Galbenia.XiWa.Script.XWProfileCache.Current.InvalidateBaseInfoCache("ktype");
                Galbenia.XiWa.Script.XWProfileCache.Current.InvalidateBaseInfoCache("ktype1");
                Galbenia.XiWa.Script.XWProfileCache.Current.InvalidateBaseInfoCache("ktype2");
                // The new id is found by usercode among non-deleted rows, so this relies on
                // usercode being unique there; if no row is found, custom fields and the cargo
                // location are skipped but true is still returned.
                DataRow dr = AppUtilsFunction.ExecuteFirstRowSQL("select top 1 typeid from Stock where usercode='" + ToSqlText(obj.GetValue<string>("usercode", "")) + "' and deleted =0");

                if (dr != null)//写入自定义信息
                {
                    IHashObject costomField = obj.GetValue<IHashObject>("costomField");
                    // A missing custom-field object is replaced by an empty one so the new typeid
                    // can still be set on it.
                    if (costomField == null)
                    {
                        costomField = new HashObject();
                    }
                    IHashObject item = costomField;
                    item["typeid"] = Convert.ToString(dr["typeid"]);


                    // Custom fields are stored only when IsHaveCostom is true.
                    if (obj.GetValue<bool>("IsHaveCostom", false))
                        CostomFieldServer.AddCostomField(item, "Ktype");
                    InsertCargo(obj.GetValue<string>("fullname"), dr["typeid"].ToString());
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 新增仓库时，系统自动生成对应的货位
        /// </summary>
        /// <param name="fullname">仓库全称</param>
        /// <param name="typeid">仓库的编号</param>
        public static void InsertCargo(string fullname, string typeid)
        {
            // The cargo name is the warehouse full name plus the fixed suffix, e.g. A becomes
            // A默认货位, used as user code, full name and comment.
            string cargoFullName = string.Format("{0}默认货位", fullname);//货位全名
            using (DbHelper dbhelp = AppUtils.CreateDbHelper())
            {
                // An empty CargoID with ControlType Add and isDefault 1 marks this as a new
                // default location for the warehouse.
                dbhelp.AddParameter("@CargoID", "");
                dbhelp.AddParameter("@UserCode", cargoFullName);
                dbhelp.AddParameter("@FullName", cargoFullName);
                dbhelp.AddParameter("@KtypeID", typeid);
                dbhelp.AddParameter("@Comment", cargoFullName);
                dbhelp.AddParameter("@ControlType", "Add");
                dbhelp.AddParameter("@isDefault", 1);
                dbhelp.ExecuteNonQueryProcedure("Gp_CargoTypeEdit");
            }
        }

        /// <summary>
        /// 获取仓库全路径
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public static string GetPath(string typeId)
        {
            return BaseUtils.GetParentPath(typeId, BaseTypeOfDeleteBaseInfo.Stock);
        }

        /// <summary>
        /// 当新增下级类别成功后，返回新插入类别的节点信息。
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool AddCategory(HashObject obj)
        {
            return Add(obj);
        }

        /// <summary>
        /// 查询符合条件的仓库数据
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static DataTable List(IHashObject queryParams)
        {
            return BaseUtils.SelE(queryParams);
        }

        /// <summary>
        /// Loads one warehouse for editing. With typeid1 it reads that row directly; otherwise it
        /// checks that typeid exists and belongs to the user's permitted warehouses. An empty
        /// typeid yields defaults for a new record.
        /// </summary>
        public static IHashObject GetEditData(IHashObject queryParams) 
        {
            string typeId = queryParams.GetValue<string>("typeid", "");
            string parid = queryParams.GetValue<string>("parid", "00000");
            string k1typeId = queryParams.GetValue<string>("typeid1", "");
            IHashObject dr = new HashObject();
            if (k1typeId != "")
            {
                // 如果来自仓库时点则不做判断。
                dr = AppUtilsFunction.SelectFirstRow("select  typeid,parid,leveal,sonnum,soncount,fullname,[name],usercode,comment," +
                                                "deleted,[add],tel,linkman,pycode,xiwamaxnumber,stypeid,sfullname=(Select fullname From stype where typeid=stock.stypeid) from stock  where typeid='" + ToSqlText(k1typeId) + "'");
            }
            else
            {
                // Only a non-empty typeid is checked, so new records skip both existence and
                // permission checks.
                AppUtils.CheckError(typeId != "" && CarpaServer.QP.Base.BaseUtils.BaseInfoNotExist("stock", typeId), "仓库已被删除！");
                // The IN clause limits the row to warehouses returned by F_BaseGetManKTypeAll for
                // the current user.
                dr = AppUtilsFunction.SelectFirstRow("select  typeid,parid,leveal,sonnum,soncount,fullname,[name],usercode,comment," +
                                                "deleted,[add],tel,linkman,pycode,xiwamaxnumber,stypeid,sfullname=(Select fullname From stype where typeid=stock.stypeid) from stock " +
                                                "where typeid='" + ToSqlText(typeId) + "' and typeid in (select typeid from  F_BaseGetManKTypeAll('" + UserInfo.UserID + "'))");
                // A null row for a non-empty id here means the warehouse exists but lies outside
                // the user's permissions.
                AppUtils.CheckError(typeId != "" && dr == null, "仓库不在管辖的权限范围内！");
            }
            if (dr == null)
            {
                //默认值
                dr = new HashObject();
                dr["parid"] = parid;
                // Below a real parent, the new record takes its parent's stypeid and that stype's
                // full name.
                if (parid != "00000")
                {
                    IHashObject fathObjects = new HashObject();
                    fathObjects = AppUtilsFunction.SelectFirstRow(
                                 "select a.stypeid,b.fullname as sfullname from stock a left join stype b on a.stypeid = b.typeid where a.typeid='" + ToSqlText(parid) + "'");
                    if (fathObjects != null)
                    {
                        dr["stypeid"] = fathObjects.GetValue<string>("stypeid");
                        dr["sfullname"] = fathObjects.GetValue<string>("sfullname");
                    }
                }
            }
            // typeid is overwritten with the page's typeid even when the row came from typeid1, so
            // it can be empty.
            dr["typeid"] = typeId;//仓库编号
            dr["operaterid"] = UserInfo.UserID;//仓库负责人
            return dr;
        }
    }
}
