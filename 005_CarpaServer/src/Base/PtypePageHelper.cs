/*
 * Saves, adds and loads product (Ptype) records for an edit page. Save and Add first normalize the
 * incoming HashObject with FormatData and check entry codes through Web_CheckPtypeEntryCode. They
 * then call an update or insert procedure; when it returns 0 they write unit rows (one base-unit
 * row, or SaveUnit for multiple units) and invalidate the ptype base-info cache. Add also moves
 * pictures and images uploaded under a temporary imgrandom key onto the new typeid and adds custom
 * fields. GetEditData loads a row through GetInfo for editing, copying or a new record, and
 * FormatEditData adjusts it for that mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    [Serializable]
    internal class PtypePageHelper
    {
        /// <summary> 
        /// 保存条码信息
        /// </summary>
        public static bool Save(HashObject obj)
        {
            // Must run before anything reads obj, so that every key the procedures expect exists
            // with a default value.
            FormatData(obj);
            string typeid = obj.GetValue<string>("typeid", "");
            AppUtils.GetBaseInfo("Ptype", typeid, HiDeleteBase.Both);

            #region 交验商品编码和条码是否重复

            // Passes the record's own typeid, whereas Add passes an empty one because no record
            // exists yet.
            CheckPtype(obj, typeid);
            #endregion

            // unit1 and unit2 are always sent empty to the update procedure.
            obj["unit1"] = "";
            obj["unit2"] = "";
            // A return value of 0 means success; any other value takes the duplicate name or code
            // branch below.
            int ret = AppUtilsFunction.ExecuteReturnValueProcedure("QP_Gp_UpdateP", obj);

            // Runs before ret is checked, so custom fields are written even when the update
            // procedure returns a non-zero value.
            CostomFieldServer.UpdateCostomField(obj.GetValue<IHashObject>("costomField"), "Ptype");

            #region 设置多单位
            if (ret == 0)
            {
                // FormatData sets unitstype to "0" when UserConfig.DoubleUnit is off. In that case
                // old unit rows are deleted and a single base-unit row is inserted in one batch;
                // for typeid A1 the batch is "delete ... where PtypeID = 'A1' insert ...
                // values('A1', ...)".
                if (obj.GetValue<string>("unitstype") == "0")
                {
                    string sql = string.Format("delete PType_Units_Ext where PtypeID = '{0}'  insert PType_Units_Ext values('{0}', '{1}', 0, 1, '{2}', 1)",
                                                 SqlText(typeid), SqlText(obj.GetValue<string>("baseunitid")), SqlText(obj.GetValue<string>("entrycode")));
                    AppUtilsFunction.ExecuteNonQuerySQL(sql);
                }
                else
                {
                    // In multi-unit mode the unit rows are rebuilt from obj["details"] by
                    // SaveUnit.
                    SaveUnit(obj, typeid);
                }

                #region 取消启用序列号时删除序列号记录
                // FormatData has already normalized ifserial to "0" or "1". Serial records are
                // removed from all five tables only when serial management is switched on.
                if (obj.GetValue<string>("ifserial", "") == "0" && UserConfig.mngSerial)
                {
                    AppUtilsFunction.ExecuteNonQuerySQL("Delete From gp_initPtypeSerial where ptypeid='" + SqlText(typeid) + "'");
                    AppUtilsFunction.ExecuteNonQuerySQL("Delete From gp_CruPtypeSerial where ptypeid='" + SqlText(typeid) + "'");
                    AppUtilsFunction.ExecuteNonQuerySQL("Delete From gp_initLendPtypeSerial where ptypeid='" + SqlText(typeid) + "'");
                    AppUtilsFunction.ExecuteNonQuerySQL("Delete From gp_LendPtypeSerial where ptypeid='" + SqlText(typeid) + "'");
                    AppUtilsFunction.ExecuteNonQuerySQL("Delete From Gp_InOutPTypeSerial where ptypeid='" + SqlText(typeid) + "'");
                }
                #endregion

                // Clears the cached product base info so that later reads see the saved values.
                Galbenia.XiWa.Script.XWProfileCache.Current.InvalidateBaseInfoCache("ptype");
                return true;
            }
            else
            {
                // The condition is true, so the error is raised with this message. The return
                // false only runs if CheckError returns.
                BaseUtils.CheckError(true, "该商品名称或编号不能与已有的名称或编号重复！");
                return false;
            }
            #endregion

        }

        public static void UpdateCustomItem(string customitemid, string customitemfrom,string customitemname, string customitemrefid, string pid)
        {
            // SqlText(null) yields null, and concatenating null gives empty text, so a null
            // argument is written as '' here.
            string sql = "update ptype set customitemid='" + SqlText(customitemid) + "' , customitemfrom='" + SqlText(customitemfrom) + "' , customitemname='" + SqlText(customitemname) + "', customitemrefid='" + SqlText(customitemrefid) + "'  where typeid='" + SqlText(pid) + "'";
            // Only when all four values are null are SQL NULLs written instead of empty strings. A
            // mix of null and non-null values still uses the first statement.
            if (customitemid == null && customitemfrom == null && customitemname == null && customitemrefid == null)
                sql = "update ptype set customitemid=null , customitemfrom=null , customitemname=null, customitemrefid=null  where typeid='" + SqlText(pid) + "'";
            AppUtilsFunction.ExecuteNonQuerySQL(sql);
        }

        /// <summary> 
        /// 添加条码基础信息
        /// </summary>
        public static bool Add(HashObject obj)
        {
            // Same normalization as Save, so the insert procedure receives defaults for every
            // field.
            FormatData(obj);
            AppUtils.GetBaseInfo("ptype", obj.GetValue<string>("parid", ""), HiDeleteBase.Both);

            #region 交验商品编码和条码是否重复
            // DbName is set on obj, which is passed whole to QP_Gp_InsertP below.
            obj["DbName"] = "Ptype";
            CheckPtype(obj, "");
            
            #endregion

            // 0 means the insert succeeded. Unlike Save, a non-zero value only returns false and
            // raises no error.
            int ret = AppUtilsFunction.ExecuteReturnValueProcedure("QP_Gp_InsertP", obj);
            if (ret == 0)
            {
                Galbenia.XiWa.Script.XWProfileCache.Current.InvalidateBaseInfoCache("ptype");
                // The procedure returns only a status, so the new row is found again by usercode
                // among non-deleted rows. If no row matches, unit rows, pictures and custom fields
                // are skipped, yet the method still returns true.
                DataRow dataRow = AppUtilsFunction.ExecuteFirstRowSQL("select * from ptype where usercode='" + SqlText(obj.GetValue<string>("usercode", "")) + "' and deleted =0");
                if (dataRow != null)
                {
                    if (obj.GetValue<string>("unitstype") == "0")
                    {
                        // A new product has no unit rows yet, so no delete is needed before the
                        // insert.
                        string sql = string.Format("insert PType_Units_Ext values('{0}', '{1}', 0, 1, '{2}', 1)", SqlText(dataRow["typeid"].ToString()), SqlText(obj.GetValue<string>("baseunitid")), SqlText(obj.GetValue<string>("entrycode")));
                        AppUtilsFunction.ExecuteNonQuerySQL(sql);
                    }
                    else
                    {
                        SaveUnit(obj, dataRow["typeid"].ToString());
                    }

                    //关联图片
                    AppUtilsFunction.ExecuteNonQuerySQL("update PType_Picture set ptypeid='" + SqlText(dataRow["typeid"].ToString()) + "' where ptypeid='" + SqlText(obj.GetValue<string>("imgrandom")) + "'");
                    
                    // The real typeid must be set before UploadPic, which names the destination
                    // image folder after it.
                    obj["typeid"] = Convert.ToString(dataRow["typeid"]);
                    UploadPic(obj);  //上传图片

                    //自定义字段
                    IHashObject costomFieldHash = obj.GetValue<IHashObject>("costomField");
                    // Without custom fields an empty object is created so that typeid can still be
                    // set on it.
                    if (costomFieldHash == null)
                    {
                        costomFieldHash = new HashObject();
                    }
                    // This is the same object as costomFieldHash, not a copy, so typeid is written
                    // into obj's costomField entry too.
                    IHashObject costomFieldHashnb = costomFieldHash;
                    costomFieldHashnb["typeid"] = Convert.ToString(dataRow["typeid"]);
                    // Custom fields are only added when the client set IsHaveCostom to true.
                    if(obj.GetValue<bool>("IsHaveCostom", false)) CostomFieldServer.AddCostomField(costomFieldHashnb, "Ptype");

                }
                return true;
            }
            else
            {
                return false;
            }

        }

        private static void CheckPtype(IHashObject data, String ptypeid)
        {
            // The procedure receives the comma-joined unit entry codes, the product id (empty when
            // adding) and the main entry code. Nothing is read back, so only an error raised by
            // the procedure stops Save or Add.
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                dbhelper.AddParameter("@unitEntryCode", CombinEntryCode(data));
                dbhelper.AddParameter("@ptypeid", ptypeid);
                dbhelper.AddParameter("@EntryCode", data.GetValue<string>("entrycode", ""));
                dbhelper.ExecuteNonQueryProcedure("Web_CheckPtypeEntryCode");
            }
        }


        /// <summary>
        /// 获得合并所有单位条码
        /// </summary>
        /// <param name="data"></param>
        private static string CombinEntryCode(IHashObject data)
        {
            // obj["details"] must be a list. A missing or null value makes the foreach throw.
            IList recentDetails = (IList)data["details"];
            String entryCodes = String.Empty;
            // Example: codes " 123 ", "" and "456" give "123,456". A code of only spaces passes
            // the emptiness check and leaves an empty slot, as in "123,,456".
            foreach (IHashObject item in recentDetails)
            {
                if (!String.IsNullOrEmpty(item.GetValue<String>("entrycode", "")))
                {
                    entryCodes += item.GetValue<String>("entrycode").Trim() + ",";
                }
            }
            // Removes the trailing comma added after the last code; with no codes the result is an
            // empty string.
            return entryCodes.TrimEnd(',');
        }

        /// <summary>
        /// 保存商品多单位
        /// </summary>
        /// <param name="data"></param>
        private static void SaveUnit(IHashObject data, string typeid)
        {
            // Copies only the five fields the procedure needs from each detail row. isdefaultunit
            // defaults to 0 and entrycode to an empty string.
            IList recentDetails = (IList)data["details"];
            IList recentDetails1 = new System.Collections.ArrayList();
            try
            {
                foreach (IHashObject item in recentDetails)
                {
                    IHashObject details = new HashObject();
                    details["unitsid"] = item["unitsid"];
                    details["ratetype"] = item["ratetype"];
                    details["rate"] = item["rate"];
                    details["isdefaultunit"] = item.GetValue<int>("isdefaultunit", 0);
                    details["entrycode"] = item.GetValue<string>("entrycode", "");
                    recentDetails1.Add(details);
                }
                // Column names and .NET type names for the table that AppUtils.CreateDataTable
                // builds from the copied rows.
                Dictionary<string, string> dictColumns = new Dictionary<string, string>();
                dictColumns.Add("unitsid", "System.Int32");
                dictColumns.Add("ratetype", "System.Int32");
                dictColumns.Add("rate", "System.Decimal");
                dictColumns.Add("Isdefaultunit", "System.Int32");
                dictColumns.Add("entrycode", "System.String");
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@ptypeid", typeid);
                    // The whole unit list goes to Gp_InsertUnitConvertSet in one call as a table
                    // built from the copied rows.
                    dbHelper.AddParameter("@items", AppUtils.CreateDataTable(dictColumns, recentDetails1));
                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertUnitConvertSet");
                }
            }
            catch (Exception e)
            {
                // Any failure, including a missing details list, is rethrown with this prefix. The
                // original exception survives only as message text.
                throw new Exception("保存多单位换算失败！" + e.Message);
            }
        }

        //上传图片
        private static void UploadPic(HashObject obj)
        {
            string baseDirBoss = AppDomain.CurrentDomain.BaseDirectory;

            // Uploaded images for a product that is not yet saved sit in a folder named after
            // imgrandom, which GetEditData sets to a GUID for new records.
            string strPathFin = baseDirBoss + @"data\PTypeImg\" + obj.GetValue<string>("imgrandom");
            // Nothing happens unless the folder exists and resolves to a location under
            // data\PTypeImg.
            if (System.IO.Directory.Exists(strPathFin) && IsInsideFolder(baseDirBoss + @"data\PTypeImg\", strPathFin))
            {
                // Destination folder named after the saved product's typeid.
                string strPathRef = baseDirBoss + @"data\PTypeImg\" + obj.GetValue<string>("typeid", "");
                //如果ref目录下此编号没有图片，那么把此编号目录移动到ref下面去，否则，把文件都转移到ref下面，删除此编号目录
                if (!System.IO.Directory.Exists(strPathRef))
                {
                    // When the product has no image folder yet, the whole temporary folder is
                    // renamed to it.
                    System.IO.Directory.Move(strPathFin, strPathRef);
                }
                else
                {
                    string[] files = System.IO.Directory.GetFiles(strPathFin);
                    for (int i = 0; i < files.Length; i++)
                    {
                        // File name taken after the last backslash of the full path returned by
                        // GetFiles.
                        string img = files[i].Substring(files[i].LastIndexOf(@"\") + 1);
                        // Files are moved into the product's image folder, and a name that already
                        // exists there makes File.Move throw.
                        System.IO.File.Move(files[i], strPathRef + @"\" + img);
                    }
                    // Recursive delete of the temporary folder, which is empty once all its files
                    // have been moved.
                    System.IO.Directory.Delete(strPathFin, true);
                }
            }
        }

        private static bool IsInsideFolder(string baseDir, string path)
        {
            // Both paths are made absolute and trailing separators are stripped, then exactly one
            // separator is appended to the base. This way "PTypeImg2" does not count as inside
            // "PTypeImg".
            string fullBase = System.IO.Path.GetFullPath(baseDir).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
            string fullPath = System.IO.Path.GetFullPath(path).TrimEnd('\\', '/');
            // The comparison ignores case. The base folder itself fails the check: an empty
            // imgrandom resolves to "...\PTypeImg", which lacks the trailing separator.
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 返回条码层次关系
        /// </summary>
        /// <param name="typeId"></param>
        /// <returns></returns>
        public static string GetPath(string typeId)
        {
            // Delegates to BaseUtils.GetParentPath with the Ptype base type.
            return BaseUtils.GetParentPath(typeId, BaseTypeOfDeleteBaseInfo.Ptype);
        }

        /// <summary>
        /// 添加类别
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool AddCategory(HashObject obj)
        {
            // A category is added through exactly the same path as a product.
            return PtypePageHelper.Add(obj);
        }

        /// <summary>
        /// 格式化数据
        /// </summary>
        /// <param name="obj"></param>
        private static void FormatData(HashObject obj)
        {
            // These four fields are forced to 0 whatever the client sent. unitrate2 stays 0
            // because it is re-read below with 0 as the default.
            obj["unitrate2"] = 0;
            obj["usefullifemonth"] = 0;
            obj["colorgroupid"] = 0;
            obj["sizegroupid"] = 0;
            // validdays is only defaulted when absent, so a value sent by the client is kept.
            if (!obj.ContainsKey("validdays"))
            {
                obj["validdays"] = 0;   //保质期
            }
            // Accepts either the text "1" or a boolean true as enabled. When disabled, serialcount
            // is forced to 0.
            if (obj.GetValue<string>("ifserial", "0") == "1" || obj.GetValue<bool>("ifserial", false))
            {
                obj["ifserial"] = "1";
            }
            else
            {
                obj["ifserial"] = "0";
                obj["serialcount"] = 0;
            }
            // Overwrites any client value. Save and Add use "0" to take the single base-unit path.
            obj["unitstype"] = UserConfig.DoubleUnit ? "1" : "0";  //双单位

            // Missing ids and switches are filled with empty strings or 0 so that the procedure
            // receives every parameter.
            obj["baseunitid"] = obj.GetValue<string>("baseunitid", "");
            obj["assistantunitid"] = obj.GetValue<string>("assistantunitid", "");
            obj["saleunitid"] = obj.GetValue<string>("saleunitid", "");
            obj["buyunitid"] = obj.GetValue<string>("buyunitid", "");
            obj["produceunitid"] = obj.GetValue<string>("produceunitid", "");
            obj["stockunitid"] = obj.GetValue<string>("stockunitid", "");
            obj["newptypeid"] = obj.GetValue<string>("newptypeid", "");
            obj["ifuseentrycode"] = obj.GetValue<Int32>("ifuseentrycode", 0);
            obj["ifusegoodsnum"] = obj.GetValue<Int32>("ifusegoodsnum", 0);
            obj["sonnum"] = obj.GetValue<Int32>("sonnum", 0);
            obj["unitrate1"] = obj.GetValue<decimal>("unitrate1", 0);
            obj["unitrate2"] = obj.GetValue<decimal>("unitrate2", 0);


            // Missing prices default to 0.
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

            // Converts these values to int. A null or missing value converts to 0, while
            // non-numeric text throws FormatException.
            obj["usefullifemonth"] = Convert.ToInt32(obj["usefullifemonth"]);
            obj["usefullifeday"] = Convert.ToInt32(obj["usefullifeday"]);
            obj["colorgroupid"] = Convert.ToInt32(obj["colorgroupid"]);
            obj["sizegroupid"] = Convert.ToInt32(obj["sizegroupid"]);
            obj["serialcount"] = Convert.ToInt32(obj["serialcount"]);
            obj["validdays"] = Convert.ToInt32(obj["validdays"]);

            //初始化一些字段
            obj.CheckSetValue("dwgno", "");
            obj.CheckSetValue("brand", "");
            obj.CheckSetValue("import", "");
            obj.CheckSetValue("generaltype", "");
            obj.CheckSetValue("generaldwgno", "");
            obj.CheckSetValue("property", "");
            obj.CheckSetValue("packageqty", "");
            obj.CheckSetValue("weight", 0);
            obj.CheckSetValue("taxnumber", "");
            obj.CheckSetValue("taxrate", 0);
            obj.CheckSetValue("fcunit", "");
            obj.CheckSetValue("fcprice", 0);
            obj.CheckSetValue("btypeid", "");
        }

        /// <summary>
        /// 格式化编辑数据
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="typeid"></param>
        /// <param name="typeid1"></param>
        /// <param name="parid"></param>
        /// <returns></returns>
        public static IHashObject FormatEditData(IHashObject obj, string typeid, string typeid1, string parid)
        {
            // Runs for editing (typeid) or copying (typeid1). A unitrate1 of 0 becomes DBNull, and
            // serialcount is cleared when serial numbers are off.
            if (typeid != "" || typeid1 != "")
            {
                if (obj["unitrate1"] == DBNull.Value || obj.GetValue<decimal>("unitrate1") == 0)
                    obj["unitrate1"] = DBNull.Value;

                if (obj["ifserial"] == DBNull.Value || obj.GetValue<string>("ifserial") == "0")
                    obj["serialcount"] = DBNull.Value;
                
                // Unit names are taken from unit1 and unit2. A null value there makes ToString
                // throw.
                obj["unit1Name"] = obj["unit1"].ToString();
                obj["unit2Name"] = obj["unit2"].ToString();
            }

            // Copy mode: serial numbers are switched off, cost amounts set to 0, the comment
            // blanked and every buy and sale price cleared. topbuyprice ends as null because its
            // later assignment wins.
            if (typeid1 != "")
            {
                obj["ifserial"] = "0";
                obj["serialcount"] = DBNull.Value;

                obj["preprice1"] = 0;                                          //复制条码时原来的成本金额要变为0
                obj["preprice2"] = 0;
                obj["preprice3"] = 0;
                obj["preprice4"] = 0;
                obj["preprice5"] = 0;
                obj["topbuyprice"] = 0;

                obj["comment"] = DBNull.Value;                //复制的时候，备注字段设置为空
                obj["prebuyprice1"] = null;
                obj["prebuyprice2"] = null;
                obj["prebuyprice3"] = null;
                obj["prebuyprice4"] = null;
                obj["prebuyprice5"] = null;
                obj["topbuyprice"] = null;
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
                obj["preprice1"] = 0;
                obj["preprice2"] = 0;
                obj["preprice3"] = 0;
                obj["preprice4"] = 0;
                obj["preprice5"] = 0;
                obj["topbuyprice"] = 0;

                obj["usefullifeday"] = 0;
                obj["validdays"] = 0;
            }

            return obj;
        }

        /// <summary>
        /// 获取编辑数据
        /// </summary>
        /// <param name="querParams"></param>
        /// <returns></returns>
        public static IHashObject GetEditData(IHashObject querParams)
        {
            string typeid = querParams.GetValue<string>("typeid", "");
            // When no parent is given, this fixed default parid is used.
            string parid = querParams.GetValue<string>("parid", "00000");
            string typeid1 = querParams.GetValue<string>("typeid1", "");

            IHashObject result = new HashObject();

            //复制
            if (typeid1 != "")
            {
                // The source product is loaded without the permission filter. Entry codes are
                // cleared, so the copy does not repeat the original's code.
                result = GetInfo(typeid1, "");
                result["entrycode"] = "";
                result["ifuseentrycode"] = 0;
            }
            else
            {
                // When editing, a deleted product is rejected before it is loaded.
                AppUtils.CheckError(typeid != "" && CarpaServer.QP.Base.BaseUtils.BaseInfoNotExist("Ptype", typeid), "商品已被删除！");
                // Restricts the lookup to products returned by F_BaseGetManPTypeAll for the
                // current user, so an existing product outside that set comes back null.
                string combinSql = " and a.typeid in (select typeid from  F_BaseGetManPTypeAll('" + UserInfo.UserID + "'))";
                result = GetInfo(typeid, combinSql);

                AppUtils.CheckError(typeid != "" && result == null, "商品不在管辖的权限范围内！");

            }
            // No row (a new record, or no match) gives an empty object with integral set to 0.
            if (result == null)
            {
                result = new HashObject();
                result["integral"] = 0;
            }
            // In copy mode typeid is normally empty, so the copy is saved as a new product.
            result["typeid"] = typeid;
            result["parid"] = parid;
            // New records get a GUID with underscores instead of dashes as their temporary image
            // key. Existing products use their own typeid, which is the key that Add and UploadPic
            // later re-point to the real id.
            result["imgrandom"] = string.IsNullOrEmpty(typeid) ? Guid.NewGuid().ToString().Replace("-", "_") : typeid;
            result["operaterid"] = UserInfo.UserID;
            result["inicanmodify"] = CarpaServer.Service.ServiceUtils.GetIniSflag(querParams.GetValue<string>("stypeid", ""));
            result["viewFlag"] = "0";

            // FormatEditData changes result in place, so its return value is not needed.
            FormatEditData(result, typeid, typeid1, parid);

            return result;
        }

        private static IHashObject GetInfo(string typeid, string combinSql)
        {
            IHashObject result = null;

            // Loads the product row with its price columns, the linked BType's name and id, and
            // the full names of the base, assistant, sale, buy and stock units. combinSql is
            // appended verbatim after the typeid condition.
            string sql = @"select   a.*,
                                    pp.PreBuyPrice1,pp.PreBuyPrice2,pp.PreBuyPrice3,pp.PreBuyPrice4,pp.PreBuyPrice5,pp.TopBuyPrice,
	                                pp.PreSalePrice1,pp.PreSalePrice2,pp.PreSalePrice3,pp.PreSalePrice4,pp.PreSalePrice5,
                                    pp.PreSalePrice6,pp.PreSalePrice7,pp.PreSalePrice8,pp.PreSalePrice9,pp.PreSalePrice10,
                                    pp.RetailPrice,pp.TopSalePrice,pp.LowSalePrice,B.FullName as bfullname,B.typeId as btypeid,
                                    basefullname = (select FullName from PType_Units where UnitsId = a.baseUnitId),
                                    aufullname = (select FullName from PType_Units where UnitsId = a.AssistantUnitId),
                                    salefullname = (select FullName from PType_Units where UnitsId = a.SaleUnitId),
                                    buyfullname = (select FullName from PType_Units where UnitsId = a.BuyUnitId),
                                    stofullname = (select FullName from PType_Units where UnitsId = a.StockUnitId)
                            from Ptype a 
                            LEFT JOIN QP_PType_Ext Q ON Q.PTypeID=a.typeId
                            LEFT JOIN BType        B ON Q.BTypeID=B.typeId
                            LEFT JOIN PType_Price pp ON a.typeid = pp.ptypeid
                            where a.typeid='" + SqlText(typeid) + "' " + combinSql;

            // Returns the first matching row, or null when none matches.
            result = AppUtilsFunction.SelectFirstRow(sql);

            return result;
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes for values placed in SQL text, so O'Neil becomes O''Neil. null
            // stays null.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
