/*
 * Static helpers behind the area maintenance page. Save, Add and AddCategory each first call
 * AppUtils.GetBaseInfo on the area id involved, then run an update or insert procedure for which a
 * return value of 0 means success. On success they clear the cached areatype base info.
 * GetEditData loads a single areatype row for the edit form. SqlText doubles single quotes in any
 * value placed inside a SQL literal.
 */
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;

namespace CarpaServer.Base
{
    /// <summary>
    /// 地区验证助理.
    /// </summary>
    [Serializable]
    internal class AreaPageHelper
    {
        public static bool Save(HashObject obj)
        {
            AppUtils.GetBaseInfo("AreaType", obj.GetValue<string>("typeid"), 2);

            // Gp_UpdateArea receives the whole object, and its return value decides the outcome.
            int result = AppUtilsFunction.ExecuteReturnValueProcedure("Gp_UpdateArea", obj);
            // Custom fields are written before the result is checked, so they are updated even
            // when the area update returns nonzero.
            CostomFieldServer.UpdateCostomField(obj.GetValue<IHashObject>("costomField"), "Areatype");
            if (result == 0)
            {
                XWProfileCache.Current.InvalidateBaseInfoCache("areatype");
                return true;
            }
            else
            {
                // Every nonzero result is reported as a duplicate name or code. false is returned
                // only if CheckError returns normally.
                BaseUtils.CheckError(true, "该地区名称或编号不能与已有的名称或编号重复！");
                return false;
            }
        }
        public static bool Add(HashObject obj)
        {
            AppUtils.GetBaseInfo("AreaType", obj.GetValue<string>("parid"), 2);
            // dbname is written into the caller's object, so the caller sees this key afterwards.
            obj["dbname"] = "AreaType";
            int result = AppUtilsFunction.ExecuteReturnValueProcedure("Gp_InsertArea", obj);
            if (result == 0)
            {
                XWProfileCache.Current.InvalidateBaseInfoCache("areatype");
                //增加自定义返回typeid--解决相同编号添加问题
                DataRow dr = AppUtilsFunction.ExecuteFirstRowSQL("select typeid from AreaType where usercode='" + SqlText(obj.GetValue<string>("usercode", "")) + "' and deleted =0");

                // dr is the new row read back by usercode among undeleted rows. A missing usercode
                // is searched as an empty string.
                if (dr != null)
                {
                    // When no custom-field object was sent, an empty one is created so the typeid
                    // can still be attached. It is saved only when IsHaveCostom is true.
                    IHashObject cump = obj.GetValue<IHashObject>("costomField");
                    if (cump == null)
                    {
                        cump = new HashObject();
                    }
                    IHashObject cuObj = cump;
                    cuObj["typeid"] = Convert.ToString(dr["typeid"]);
                    if (obj.GetValue<bool>("IsHaveCostom", false)) CostomFieldServer.AddCostomField(cuObj, "AreaType");
                }

                // true is returned even when the read-back row is missing and no custom fields are
                // saved.
                return true;
            }
            else
                return false;
        }

        public static string GetPath(string typeId)
        {
            // GetParentPath runs inside the scope of a newly created DbHelper, which is disposed
            // when the method returns.
            using (AppUtils.CreateDbHelper())
            {
                return BaseUtils.GetParentPath(typeId, BaseTypeOfDeleteBaseInfo.AreaType);
            }
        }
        /// <summary>
        /// Runs the same insert as Add, but neither reads back the typeid nor touches custom
        /// fields.
        /// </summary>
        public static bool AddCategory(HashObject obj)
        {
            AppUtils.GetBaseInfo("AreaType", obj.GetValue<string>("parid"), 2);
            obj["dbname"] = "AreaType";

            int result = AppUtilsFunction.ExecuteReturnValueProcedure("Gp_InsertArea", obj);
            if (result == 0)
            {
                XWProfileCache.Current.InvalidateBaseInfoCache("areatype");
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 获取编辑页面的数据.
        /// </summary>
        /// <param name="pageParams">页面带入的参数.</param>
        /// <returns></returns>
        public static IHashObject GetEditData(IHashObject pageParams)
        {

            // typeid1, when given, chooses which row is loaded, but the returned typeid is still
            // the typeid parameter. For example, typeid1 "A" with typeid "" loads row A and
            // returns it with typeid "". parid defaults to "00000".
            string typeid = pageParams.GetValue<string>("typeid", "");
            string parid = pageParams.GetValue<string>("parid", "00000");
            string typeid1 = pageParams.GetValue<string>("typeid1", "");

            IHashObject data = new HashObject();//要返回的数据bean

            //获取地区信息.
            if (typeid1 != "")
            {
                data = AppUtilsFunction.SelectFirstRow("select * from areatype where typeid='" + SqlText(typeid1) + "'");
            }
            else
            {
                data = AppUtilsFunction.SelectFirstRow("select * from areatype where typeid='" + SqlText(typeid) + "'");
            }
            //为了PDA修改的存在，ERP端是否也修改已经删除的地区?
            AppUtils.CheckError(typeid != "" && data == null, "地区已被删除！");
            // The error fires only when a typeid was given and no row was found. With an empty
            // typeid, a missing row simply becomes a new empty object here.
            if (data == null)
                data = new HashObject();
            data["typeid"] = typeid;
            data["parid"] = parid;
            return data;
        }

        private static string SqlText(string value)
        {
            // For example, a'b becomes a''b, and null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
