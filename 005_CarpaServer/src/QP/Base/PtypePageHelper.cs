/**********************商品页面自定义服务****************************/
using System;
using System.Data;
using System.IO;

using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using CarpaServer;


namespace CarpaServer.QP.Base
{
    /// <summary>
    /// Static helpers for product editing. FormatData normalises the incoming fields before Save or
    /// Add call the update or insert procedures. GetEditData loads and reshapes a row for the edit
    /// form.
    /// </summary>
    [Serializable]
    class PtypePageHelper
    {
        #region 公共方法
        /// <summary>
        /// 保存商品的修改
        /// </summary>
        public static bool Save(HashObject obj)
        {
            // Normalisation must run first. The procedure and the later ifserial check both depend
            // on the cleaned values.
            FormatData(obj);

            string typeId = obj.GetValue<string>("typeid", "");
            AppUtils.GetBaseInfo("Ptype", typeId, 2);
            // A return value of 0 means success. Any other value takes the duplicate name/code
            // error branch.
            int ret = AppUtilsFunction.ExecuteReturnValueProcedure("QP_Gp_UpdateP", obj);

            if (ret == 0)
            {
                //如若修改后不启用序列号
                if (obj.GetValue<string>("ifserial", "") == "0" && UserConfig.mngSerial)
                {
                    // FormatData has already reduced ifserial to "1" or "0". So this runs only
                    // when serial tracking was switched off and serial management is on. It then
                    // removes the product's rows from five serial tables.
                    string safeTypeId = SqlText(typeId);
                    AppUtilsFunction.ExecuteNonQuerySQL("Delete From gp_initPtypeSerial where ptypeid='" + safeTypeId + "'");
                    AppUtilsFunction.ExecuteNonQuerySQL("Delete From gp_CruPtypeSerial where ptypeid='" + safeTypeId + "'");
                    AppUtilsFunction.ExecuteNonQuerySQL("Delete From gp_initLendPtypeSerial where ptypeid='" + safeTypeId + "'");
                    AppUtilsFunction.ExecuteNonQuerySQL("Delete From gp_LendPtypeSerial where ptypeid='" + safeTypeId + "'");
                    AppUtilsFunction.ExecuteNonQuerySQL("Delete From Gp_InOutPTypeSerial where ptypeid='" + safeTypeId + "'");
                }

                // The ptype cache is invalidated only on success, after the serial rows are
                // removed.
                XWProfileCache.Current.InvalidateBaseInfoCache("ptype");
                return true;
            }
            else
            {
                // Reports the duplicate name or code message. The method still returns false.
                BaseUtils.CheckError(true, "该商品名称或编号不能与已有的名称或编号重复！", new object[] { });
                return false;
            }


        }

        /// <summary>
        /// 新增商品信息
        /// </summary>
        public static bool Add(HashObject obj)
        {
            FormatData(obj);

            // Add works from the parent id (parid), whereas Save uses the product's own typeid.
            AppUtils.GetBaseInfo("ptype", obj.GetValue<string>("parid", ""), 2);

            obj["DbName"] = "Ptype";

            int ret = AppUtilsFunction.ExecuteReturnValueProcedure("QP_Gp_InsertP", obj);

            if (ret == 0)
            {

                XWProfileCache.Current.InvalidateBaseInfoCache("ptype");
                // The new typeid is read back by usercode among rows with deleted = 0. If no row
                // is found, the pictures stay under the imgrandom key, and the method still
                // returns true.
                DataRow dr = AppUtilsFunction.ExecuteFirstRowSQL("select * from ptype where usercode='" +
                                                                 SqlText(obj.GetValue<string>("usercode", "")) +
                                                                 "' and deleted =0");
                if (dr != null)
                {
                    // Pictures saved under the temporary imgrandom key are re-pointed to the real
                    // typeid.
                    AppUtilsFunction.ExecuteNonQuerySQL("update PType_Picture set ptypeid='" + SqlText(dr["typeid"].ToString()) +
                                                        "' where ptypeid='" + SqlText(obj.GetValue<string>("imgrandom")) + "'");
                    // typeid must be set before UploadPic, which builds the target folder name
                    // from it.
                    obj["typeid"] = Convert.ToString(dr["typeid"]);
                    UploadPic(obj);
                }



                return true;
            }
            else return false;
        }

        /// <summary>
        /// Turns null into "" and doubles single quotes before the text goes into a quoted SQL
        /// literal. For example, a'b becomes a''b.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        private static void UploadPic(HashObject obj)
        {
            string strAppPath = AppDomain.CurrentDomain.BaseDirectory;

            string imgRandom = obj.GetValue<string>("imgrandom") ?? "";
            // Rejects any key containing path separators or other invalid file-name characters, or
            // "..". The path built below therefore stays one level under data\PTypeImg.
            if (imgRandom.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || imgRandom.Contains(".."))
            {
                return;
            }

            string strCurPath = strAppPath + @"data\PTypeImg\" + imgRandom;
            string strToPath = strAppPath + @"data\PTypeImg\" + obj.GetValue<string>("typeid", "");

            // If no temporary folder exists, there is nothing to move.
            if (Directory.Exists(strCurPath))
            {
                if (!Directory.Exists(strToPath))
                {
                    // When the target folder does not exist yet, the whole folder is renamed in
                    // one step.
                    Directory.Move(strCurPath, strToPath);
                }
                else
                {
                    string[] strArrFiles = Directory.GetFiles(strCurPath);
                    for (int i = 0; i < strArrFiles.Length; i++)
                    {
                        // The file name is the text after the last backslash, and each file keeps
                        // its name in the existing target folder.
                        string strFileName = strArrFiles[i].Substring(strArrFiles[i].LastIndexOf(@"\") + 1);
                        File.Move(strArrFiles[i], strToPath + @"\" + strFileName);
                    }
                    // The temporary folder is deleted recursively, but only after every file has
                    // been moved out.
                    Directory.Delete(strCurPath, true);
                }
            }

        }

        public static string GetPath(string typeId)
        {
            using (AppUtils.CreateDbHelper())
            {
                return BaseUtils.GetParentPath(typeId, BaseTypeOfDeleteBaseInfo.Ptype).Replace("全部商品", "全部商品");
            }
        }
        #endregion
        #region 产品大类代码

        public static bool AddCategory(HashObject obj)
        {
            // Categories use the same insert path as products, including FormatData and the
            // picture relinking.
            return Add(obj);
        }

        #endregion

        #region 格式化使用

        private static void FormatData(HashObject obj)
        {
            // These four fields are always forced to 0. The conversions further down therefore
            // always receive 0 for them.
            obj["unitrate2"] = 0;
            obj["usefullifemonth"] = 0;
            obj["colorgroupid"] = 0;
            obj["sizegroupid"] = 0;
            // validdays defaults to 0 only when the key is missing, so a value sent by the caller
            // is kept.
            if (!obj.ContainsKey("validdays"))
            {
                obj["validdays"] = 0;
            }

            // Accepts either the string "1" or a boolean true. Any other value becomes "0", and
            // serialcount is also set to 0.
            if (obj.GetValue<string>("ifserial", "0") == "1" || obj.GetValue<bool>("ifserial", false))
            {
                obj["ifserial"] = "1";
            }
            else
            {
                obj["ifserial"] = "0";
                obj["serialcount"] = 0;
            }
            obj["standard"] = obj.GetValue<string>("standard");
            obj["usefullifemonth"] = Convert.ToInt32(obj["usefullifemonth"]);
            obj["usefullifeday"] = Convert.ToInt32(obj["usefullifeday"]);
            obj["colorgroupid"] = obj.GetValue<int>("colorgroupid");
            obj["sizegroupid"] = obj.GetValue<int>("sizegroupid");
            // Every price defaults to decimal 0 when it is missing, so the procedures always
            // receive all price parameters.
            obj["prebuyprice1"] = obj.GetValue<decimal>("prebuyprice1", 0);
            obj["prebuyprice2"] = obj.GetValue<decimal>("prebuyprice2", 0);
            obj["prebuyprice3"] = obj.GetValue<decimal>("prebuyprice3", 0);
            obj["prebuyprice4"] = obj.GetValue<decimal>("prebuyprice4", 0);
            obj["prebuyprice5"] = obj.GetValue<decimal>("prebuyprice5", 0);
            obj["topbuyprice"] = obj.GetValue<decimal>("topbuyprice", 0);
            obj["presaleprice1"] = obj.GetValue<decimal>("presaleprice1", 0);
            obj["presaleprice2"] = obj.GetValue<decimal>("presaleprice2", 0);
            obj["presaleprice3"] = obj.GetValue<decimal>("presaleprice3", 0);
            obj["presaleprice4"] = obj.GetValue<decimal>("presaleprice4", 0);
            obj["presaleprice5"] = obj.GetValue<decimal>("presaleprice5", 0);
            obj["presaleprice6"] = obj.GetValue<decimal>("presaleprice6", 0);
            obj["presaleprice7"] = obj.GetValue<decimal>("presaleprice7", 0);
            obj["presaleprice8"] = obj.GetValue<decimal>("presaleprice8", 0);
            obj["presaleprice9"] = obj.GetValue<decimal>("presaleprice9", 0);
            obj["presaleprice10"] = obj.GetValue<decimal>("presaleprice10", 0);
            obj["retailprice"] = obj.GetValue<decimal>("retailprice", 0);
            obj["topsaleprice"] = obj.GetValue<decimal>("topsaleprice", 0);
            obj["lowsaleprice"] = obj.GetValue<decimal>("lowsaleprice", 0);
        }
        #endregion

        /// <summary>
        /// 1.格式化编辑传过来的数据，2.增加修改时用户需要的字段
        /// </summary>
        public static IHashObject FormatEditData(IHashObject obj,string typeid,string typeid1,string parid)
        {
            //格式化
            if (typeid != "" || typeid1 != "")
            {
                // This applies when either id is non-empty. A unitrate1 of 0 is cleared to DBNull,
                // serialcount is cleared when serial tracking is off, and the unit texts are
                // copied into unit1Name and unit2Name.
                if (obj["unitrate1"] == DBNull.Value || obj.GetValue<decimal>("unitrate1") == 0) obj["unitrate1"] = DBNull.Value;
                if (obj["ifserial"] == DBNull.Value || obj.GetValue<string>("ifserial") == "0") obj["serialcount"] = DBNull.Value;
                obj["unit1Name"] = obj["unit1"].ToString();
                obj["unit2Name"] = obj["unit2"].ToString();
            }

            // With typeid1 set, the loaded row is reused only as a source of values. Serial
            // tracking is turned off, the preprice fields become 0, comment becomes DBNull, and
            // the buy, sale and retail prices become null.
            if (typeid1 != "")
            {
                obj["ifserial"] = "0";
                obj["serialcount"] = DBNull.Value;
                obj["preprice1"] = 0;
                obj["preprice2"] = 0;
                obj["preprice3"] = 0;
                obj["preprice4"] = 0;
                obj["preprice5"] = 0;
                obj["topbuyprice"] = 0;
                obj["comment"] = DBNull.Value;

                obj["prebuyprice1"] = null;
                obj["prebuyprice2"] = null;
                obj["prebuyprice3"] = null;
                obj["prebuyprice4"] = null;
                obj["prebuyprice5"] = null;

                obj["presaleprice1"] = null;
                obj["presaleprice2"] = null;
                obj["presaleprice3"] = null;
                obj["presaleprice4"] = null;
                obj["presaleprice5"] = null;
                obj["presaleprice6"] = null;
                obj["presaleprice7"] = null;
                obj["presaleprice8"] = null;
                obj["presaleprice9"] = null;
                obj["presaleprice10"] = null;


                obj["retailprice"] = null;
                obj["topsaleprice"] = null;
                obj["lowsaleprice"] = null;

            }
            else if (typeid == "")
            {

                // With neither id set, this is a brand-new product, so these fields start at 0.
                obj["preprice1"] = 0;
                obj["preprice2"] = 0;
                obj["preprice3"] = 0;
                obj["preprice4"] = 0;
                obj["preprice5"] = 0;
                obj["usefullifeday"] = 0;
                obj["validdays"] = 0;

            }
            // The same object is modified in place and also returned.
            return obj;
        }

        /// <summary>
        /// 编辑，不同状态下显示数据的查询
        /// </summary>
        public static IHashObject GetEditData(IHashObject pageParams,string STR_QUERY_PINFO)
        {

            // parid falls back to "00000" when it is absent.
            string typeid = pageParams.GetValue<string>("typeid", "");
            string parid = pageParams.GetValue<string>("parid", "00000");
            string typeid1 = pageParams.GetValue<string>("typeid1", "");
            string ifptypedetail = pageParams.GetValue<string>("ifptypedetail", "0");

            IHashObject obj = new HashObject();
            if (typeid1 != "")
            {
                // STR_QUERY_PINFO must contain {0}, which receives the escaped id. Because a
                // condition on alias p is appended below, the query must end inside a WHERE clause
                // that selects from alias p.
                obj = AppUtilsFunction.SelectFirstRow(string.Format(STR_QUERY_PINFO, SqlText(typeid1)));
            }
            else
            {
                IHashObject objTemp = AppUtilsFunction.SelectFirstRow(string.Format(STR_QUERY_PINFO, SqlText(typeid)));
                // Reports an error when a typeid was given but no row exists for it.
                AppUtils.CheckError(typeid != "" && objTemp == null, "商品已被删除！");
                if (ifptypedetail == "0")
                {
                    // When ifptypedetail is "0", the same query is repeated, limited to the
                    // typeids returned by F_BaseGetManPTypeAll for the current user. A missing row
                    // then means the product is outside the user's scope.
                    obj = AppUtilsFunction.SelectFirstRow(string.Format(STR_QUERY_PINFO, SqlText(typeid)) + " and p.typeid in (select typeid from  F_BaseGetManPTypeAll('" + SqlText(Convert.ToString(UserInfo.UserID)) + "'))");
                    AppUtils.CheckError(typeid != "" && obj == null, "商品不在管辖的权限范围内！");
                }
                else obj = objTemp;
            }
            // With an empty typeid, no row is found, so the form starts from an empty object with
            // integral set to 0.
            if (obj == null)
            {
                obj = new HashObject();
                obj["integral"] = 0;
            }
            // typeid is overwritten even when the row came from typeid1. The record being edited
            // is therefore always typeid, never typeid1.
            obj["typeid"] = typeid;
            obj["parid"] = parid;
            // A new product gets a GUID with its dashes replaced by underscores as its temporary
            // picture key. Add later relinks pictures stored under that key. An existing product
            // uses its own typeid as the key.
            obj["imgrandom"] = string.IsNullOrEmpty(typeid) ? Guid.NewGuid().ToString().Replace("-", "_") : typeid;
            obj["operaterid"] = UserInfo.UserID;
            obj["inicanmodify"] = SysData.iniCanModify;
            obj["viewFlag"] = "0";
            FormatEditData(obj, typeid, typeid1, parid);

            return obj;
        }
    }
}
