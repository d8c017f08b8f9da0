/*
 * Static helpers that write colour and size entries, their groups, auxiliary attribute types and
 * display order through stored procedures. After a successful write they clear the matching
 * XWProfileCache base-info entry. Each method opens its own DbHelper, while SaveGroup and
 * SaveOrder run several calls in one transaction and roll back on the first non-zero result. The
 * procedures' return codes are passed back to callers, with 0 meaning success, and several codes
 * are reported through AppUtils.CheckError.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    [Serializable]
    class ColorSizePageHelper
    {
        /// <summary>
        /// 保存数据 - 包括新增和修改
        /// </summary>        
        public static int Save(IHashObject data)
        {
            int result = 0;
            // Missing name, barcode or remark become empty strings, while tablename, mode and csid
            // are passed to FZInsertColorSize as they are.
            string name = data.GetValue<string>("name", "");
            string barcode = data.GetValue<string>("barcode", "");
            string remark = data.GetValue<string>("remark", "");
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                result = db.ExecuteReturnValueProcedure("FZInsertColorSize", data["tablename"], name, barcode
                    , remark, data["mode"], data["csid"]);
            }

            // The cache key is pstype for tablename "S" and pctype for anything else, and it is
            // cleared only when the procedure returned 0.
            string tableType = "pctype";
            if(data["tablename"].ToString() == "S")
            {
                tableType = "pstype";
            }
            if (result == 0) XWProfileCache.Current.InvalidateBaseInfoCache(tableType);
            
            return result;
        }

        /// <summary>
        /// 删除分组
        /// </summary>
        public static int DelGroup(IHashObject data)
        {
            int result = 0;
            // The label is chosen by whether tablename is "CG". It is passed as the group name and
            // also appears in the -2 message.
            string tablename = data.GetValue<string>("tablename", "") == "CG" ? "颜色组" : "尺码组";
            string barcode = data.GetValue<string>("barcode", "");
            string remark = data.GetValue<string>("remark", "");
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                result = db.ExecuteReturnValueProcedure("FZInsertColorSizeGroup", data["mode"], data["tablename"], tablename
                        , remark, data["csgroupid"], 0);
                // Codes -1, -2, -4 and -5 are passed to CheckError with a message, and the code is
                // returned afterwards. Any other code, including 0, is returned without a message.
                switch (result)
                {
                    case -1:
                        AppUtils.CheckError(true, "数据库操作失败");
                        break;
                    case -2:
                        AppUtils.CheckError(true, "删除时，若有商品使用该" + tablename + "，则该组内的所有成员不能删除");
                        break;
                    case -4:
                        AppUtils.CheckError(true, "添加时同一组内颜色或尺码名称重复");
                        break;
                    case -5:
                        AppUtils.CheckError(true, "存在相同内容的颜色或尺码组");
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// 保存组
        /// </summary>
        public static int SaveGroup(IHashObject[] listdata, IHashObject data)
        {
            int result = 0;
            string groupname = data.GetValue<string>("name", "");
            string barcode = data.GetValue<string>("barcode", "");
            string remark = data.GetValue<string>("remark", "");
            // Members are keyed by sizeid when tablename is "SG" and by colorid otherwise.
            string id = "colorid";
            if (data["tablename"].ToString() == "SG")
            {
                id = "sizeid";
            }
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.BeginTransaction();
                IHashObject dd = new HashObject();
                // The group row is written first inside the transaction, and its CSgroupid output
                // then identifies the group for every member row.
                result = db.ExecuteOutputParameterProcedureAndReturnValue("FZInsertColorSizeGroup", out dd
                        , data["mode"], data["tablename"], groupname
                        , remark, data["csgroupid"], 0);
                // A non-zero result rolls back before CheckError is called, so no part of the
                // group is kept. All codes from -1 to -7 have a message.
                if (result != 0)
                {
                    db.RollbackTransaction();
                    switch (result)
                    {
                        case -1:
                            AppUtils.CheckError(true, "插入颜色组主表失败");
                            break;
                        case -2:
                            AppUtils.CheckError(true, "更新颜色组主表失败！");
                            break;
                        case -3:
                            AppUtils.CheckError(true, "插入尺码组主表失败");
                            break;
                        case -4:
                            AppUtils.CheckError(true, "更新尺码组主表失败");
                            break;
                        case -5:
                            AppUtils.CheckError(true, "有相同的颜色组存在！");
                            break;
                        case -6:
                            AppUtils.CheckError(true, "有相同的尺码组存在");
                            break;
                        case -7:
                            AppUtils.CheckError(true, "该尺码组正在使用不能删除");
                            break;
                    }
                    return result;
                }
                else //插入CG或SG时，生成CSGroupid，将CSGroupid----颜色或尺码的ID保存到colorgroup或sizegroup
                {
                    IHashObject item = new HashObject();
                    int csgroupid = Convert.ToInt16(dd["CSgroupid"]);
                    // Each member is written with a 1-based position, so the third item is sent
                    // with 3. An empty listdata commits the group row alone.
                    for (int i = 0; i < listdata.Length; i++)
                    {
                        item = (HashObject)(listdata[i]);
                        // Members without a mode are written with mode "M".
                        if (item["mode"] == null)
                            item["mode"] = "M";
                        result = db.ExecuteReturnValueProcedure("FZInsertColorSizeRelation", data["tablename"], item["mode"], csgroupid
                            , item.GetValue<string>(id), 0, 0, i + 1);
                        switch (result)
                        {
                            case -1:
                                AppUtils.CheckError(true, "数据库操作失败");
                                break;
                            case -2:
                                // For code -2 the message depends on the group's own mode: "D"
                                // gives the delete message, and any other mode gives the modify
                                // message naming the group.
                                if (data["mode"].ToString() == "D")
                                {
                                    AppUtils.CheckError(true, "删除时，若有商品使用该" + listdata[i]["name"].ToString() + "，则该组内的所有成员不能删除");
                                }
                                else
                                {
                                    AppUtils.CheckError(true, "修改时，有商品使用该" + groupname + "，则该组的" + listdata[i]["name"].ToString() + "不能删除");
                                }
                                break;
                            case -4:
                                AppUtils.CheckError(true, "添加时同一组内颜色或尺码名称重复");
                                break;
                            case -5:
                                AppUtils.CheckError(true, "存在相同内容的颜色或尺码组");
                                break;
                        }
                        // The first failing member rolls back the whole group, including the group
                        // row written above.
                        if (result != 0)
                        {
                            db.RollbackTransaction();
                            return result;
                        }
                    }
                    db.CommitTransaction();
                    // The psgtype cache is cleared only after the commit succeeds.
                    XWProfileCache.Current.InvalidateBaseInfoCache("psgtype");
                }
                return 0;//返回0，正常
            }
        }
        /// <summary>
        /// 保存辅助属性类型
        /// </summary>
        public static int SaveAttribute(IHashObject data)
        {
            int result = 0;

            string name = data.GetValue<string>("username", "");
            string code = data.GetValue<string>("usercode", "");
            string remark = data.GetValue<string>("remark", "");
            // A missing AssistTypeid becomes 0.
            int assistid = data.GetValue<int>("AssistTypeid", 0);
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                result = db.ExecuteReturnValueProcedure("FzInsertPAssistant", data["tablename"]
                                , data["mode"], code, name, data["typeid"], remark, assistid);
                // The follow-up steps run only when FzInsertPAssistant returns 0. They register
                // ptype base info again and then update the plan table with typeid and typename.
                if (result == 0)    //保存到ptype表
                {
                    XWSettings.RegisterProfileBaseInfo("ptype", new PtypeBaseInfoConfig());
                    // BaseInfoBarGenerate runs only for mode "M" on table "AV" when ischanged is
                    // true. It is called with attributeid (default "0"), assistid and mode "A".
                    if (data.GetValue<string>("mode").Equals("M") && data.GetValue<string>("tablename").Equals("AV"))//修改辅助类型
                    {                        
                        if (data.GetValue<bool>("ischanged", false) == true) //辅助属性所属类型发生变化
                        {
                            db.AddParameter("@typeid", data.GetValue<string>("attributeid", "0"));
                            db.AddParameter("@extraid", assistid);
                            db.AddParameter("@modes", "A");
                            db.ExecuteReturnValueProcedure("BaseInfoBarGenerate");
                        }
                    }
                    //更新计划表中的类型
                    db.ExecuteReturnValueProcedure("UpdateBarCodePlanAssist", data.GetValue<string>("typeid"), data.GetValue<string>("typename"));
                }
            }
           
            return result;
        }


        /// 更新ptype表
        public static void UpdatePtype(DbHelper db, string ptypeid)
        {
            // A null or empty ptypeid does nothing.
            if (!string.IsNullOrEmpty(ptypeid))
            {
                int updateTag = 0;
                db.AddParameter("@BaseType", "Ptype");
                db.AddOutputParameter("@UpdateTag", updateTag);
                // XW_GetUpdateTag returns the new tag through its @UpdateTag output, and that tag
                // is then written to the Ptype row.
                IHashObject result = db.ExecuteOutputParameterProcedure("XW_GetUpdateTag");

                // Single quotes in ptypeid are doubled before it goes into the SQL text, so a'b
                // becomes a''b.
                string sql = string.Format(@"UPDATE dbo.Ptype SET UpdateTag = {0} WHERE TypeID = '{1}'",
                               result.GetValue<int>("@UpdateTag"), ptypeid.Replace("'", "''"));

                db.ExecuteNonQuerySQL(sql);
            }
        }

        /// <summary>
        /// 保存顺序
        /// </summary>
        /// <param name="data"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public static int SaveOrder(IHashObject[] data, string mode)
        {
            int result = 0;
            string tempid = "";

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.BeginTransaction();

                // Mode "S" reads sizeid and mode "C" reads colorid. Any other mode keeps the
                // previous tempid, which is "" for the first row.
                for (int i = 0; i < data.Length; i++)
                {
                    if (mode == "S")
                    {
                        tempid = data[i].GetValue<string>("sizeid");
                    }
                    else if (mode == "C")
                    {
                        tempid = data[i].GetValue<string>("colorid");
                    }
                    result = db.ExecuteReturnValueProcedure("FZSavePtypeOrder", mode, tempid, i + 1);
                    // The first non-zero result rolls back and leaves the loop. Because result
                    // stays non-zero, the commit block is skipped and that code is returned.
                    if (result != 0)
                    {
                        db.RollbackTransaction();
                        break;
                    }

                }

                // With empty data the loop never runs and result stays 0, so the commit, the
                // SizeGroup reset and the cache clear still happen.
                if (result == 0)
                {
                    db.CommitTransaction();
                    // After the commit, updateTag is reset to 0 on every SizeGroup row, and then
                    // the psgtype cache is cleared.
                    db.ExecuteNonQuerySQL("update SizeGroup set updateTag =0");
                    XWProfileCache.Current.InvalidateBaseInfoCache("psgtype");
                }

            }
            return result;
        }
    }
}
