/*
 * Backs the brand sales plan edit page. Initialize gives the page the enabled and audited time
 * periods as an id=name list, the period rows of the chosen time total, and a plan. The plan is
 * the one named by planid or, without a planid, the one with the highest id. In that plan, each
 * brand line's per-period rating and plan values are flattened into numbered index and plan
 * fields. Saving first checks every brand with GP_checkType. A new plan then gets its header from
 * SaveIndex and its lines from SaveSalePlan. An existing plan goes through ModifyPlan, which
 * rejects used plans and duplicate names, updates the header, deletes the old lines and details,
 * and reinserts them.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Collections.Generic;
using System.Collections;


namespace CarpaServer.SalePlan
{
    
    [NeedLogin]
    /// <summary>
    /// 销售计划编辑界面页。<br />
    /// 添加中：可以根据时段输入销售系数(去年同期)和销售计划生成新的销售计划。<br />
    /// 查看中：可以查看已经输入的销售计划信息。<br />
    /// 修改中：可以对销售系数(去年同期)和销售计划修改。<br />
    /// 保存：判断是否已经存在，如果不存在增加新计划，否则更新已经录入计划。<br />
    /// </summary>
    public class StypeSalePlanEditService : PageService
    {
        /// <summary>
        /// Period j's rating value travels under "index"+j and its plan value under "plan"+j, for
        /// example index0 and plan0 for the first period. SaveSalePlan builds the same keys from
        /// literal strings, so the two must change together.
        /// </summary>
        private string indexdefield="index";
        private string plandefield="plan";

        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Context["getPlanTime"] = getPlanTime();
            // timeid may be absent; getSaleTimeDetial turns null into an empty string before
            // querying.
            Context["timedetail"] = getSaleTimeDetial(PageParams.GetValue<string>("timeid"));
            // An absent planid becomes an empty string, which makes getPlan return the plan with
            // the highest id.
            Context["plandata"] = getPlan(PageParams.GetValue<string>("planid",""));
        }


        //获取计划时间文本
        /// <summary>
        /// 获取计划时间文本
        /// </summary>
        /// <returns>string</returns>
        private string getPlanTime()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = string.Empty;
                // Only periods with both IfUse and IfAudit equal to '1' are offered.
                sql = "SELECT fullname,id FROM SaleTimeTotal WHERE IfUse='1' AND IfAudit='1'";
                IHashObjectList datalist = new HashObjectList();
                datalist = dbHelper.Select(sql);
                string plantime = string.Empty;
                // Pairs are joined with commas and no trailing comma. For example, rows (3,"X")
                // and (5,"Y") give "3=X" and then "3=X,5=Y". With no rows the result is an empty
                // string.
                for (int i = 0, count = datalist.Count; i < count; i++)
                {
                    //3=2009年春节前后
                    if (i == 0)
                    {
                        plantime = string.Format("{0}={1}",datalist[i].GetValue<int>("id"),datalist[i].GetValue<string>("fullname"));
                    }
                    else
                    {   //.. 5=2009年春节
                        plantime = string.Format("{0},{1}={2}", plantime, datalist[i].GetValue<int>("id"), datalist[i].GetValue<string>("fullname"));
                    }
                }
                return plantime;
            }
        }
        //根据计划时段生成插入表格
        /// <summary>
        /// 根据计划时段生成插入表格
        /// </summary>
        /// <param name="timeid">计划时段Id</param>
        /// <returns>IHashObjectList</returns>
        [WebMethod]
        public IHashObjectList getSaleTimeDetial(string timeid )
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A null timeid is queried as an empty string.
                dbHelper.AddParameter("@timeid", timeid ?? string.Empty);
                // The rows are ordered by id, which gives the order of the period columns on the
                // page.
                return dbHelper.Select("select *from SaleTime where TotalID=@timeid ORDER BY id");
            }
        }
        /// <summary>
        /// 修改计划，获取计划信息。
        /// </summary>
        /// <param name="id">销售计划Id</param>
        /// <returns>IHashObject</returns>
        private IHashObject getPlan(string id)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = string.Empty;
                // With no id, every plan is read newest first and only the first row, the plan
                // with the highest id, is used below.
                if (id == "")
                    sql = "SELECT id,fullname,moneyunit,allplanvalue as alltotalplan,allratingvalue as alltotalindex,totalid as timeid,comment,ifuse "+
    "FROM StypeSaleAllPlan ORDER BY ID DESC";
                else
                {
                    sql = "SELECT id,fullname,moneyunit,allplanvalue as alltotalplan,allratingvalue as alltotalindex,totalid as timeid,comment,ifuse FROM StypeSaleAllPlan WHERE ID=@id";
                    dbHelper.AddParameter("@id", id);
                }
                IHashObjectList dsPlan = dbHelper.Select(sql);
                IHashObject plandata = new HashObject();

                // When no plan is found, an empty object without griddata is returned.
                if (dsPlan.Count > 0)
                {
                    plandata = dsPlan[0];
                }
                else
                {

                    return plandata;
                }

                IHashObjectList dt = new HashObjectList();
                // The aliases totalindex, totalplan and shareper are the same keys SaveSalePlan
                // reads back from the submitted rows.
                sql = "select sp.id,stypeid,s.fullname as sfullname,ratingvalue as totalindex,planvalue as totalplan,apportionscale as shareper from StypeSaleplan sp inner join stype s on s.typeid=sp.stypeid where splanid=@splanid";
                dbHelper.AddParameter("@splanid", plandata["id"]);
                dt = dbHelper.Select(sql);
                for (int i = 0; i < dt.Count; i++)
                {
                    // All queries here share one dbHelper, so each detail lookup adds its own
                    // numbered parameter: @stypesaleplanid0, @stypesaleplanid1 and so on.
                    string paramName = "@stypesaleplanid" + i.ToString();
                    sql = "select ratingvalue,planvalue from DetailStypeSaleplan WHERE StypeSaleplanID=" + paramName;
                    dbHelper.AddParameter(paramName, dt[i]["id"].ToString());
                    IHashObjectList dt1 = dbHelper.Select(sql);
                    for (int j = 0; j < dt1.Count; j++)
                    {
                        // Detail rows are numbered by their position in the result. For example, a
                        // line with three details gains index0..index2 and plan0..plan2.
                        dt[i][indexdefield + j.ToString()] = dt1[j]["ratingvalue"];
                        dt[i][plandefield + j.ToString()] = dt1[j]["planvalue"];
                    }
                    // The line id is removed once its details are read, so the grid rows carry no
                    // line id.
                    dt[i].Remove("id");
                }
                plandata["griddata"] = dt;
                return plandata;
            }
        }

        /// <summary>
        /// 类别编号或名称查询。
        /// </summary>
        /// <param name="usercodeOrfullname">输入代号或名称</param>
        /// <param name="dbtype">类型 如果需要增加请改变字符串</param>
        /// <returns>IHashObject</returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject Search(string usercodeOrfullname, string dbtype)
        {
            string sql = String.Empty;
            // dbtype "11" searches F_GetManDtypeAll; any other value searches F_GetManStypeAll and
            // excludes TypeID '00000'. Both searches keep only leaf entries (SonNum = 0) whose
            // code, name or PyCode contains the keyword.
            if (dbtype == "11")
                sql = "SELECT\tTOP 2 * FROM F_GetManDtypeAll(@operatorid) WHERE\t(UserCode Like '%' + @keyword + '%' OR Fullname Like '%' + @keyword + '%' OR PyCode Like '%' + @keyword + '%') AND SonNum = 0";
            else
                sql = "SELECT\tTOP 2 * FROM F_GetManStypeAll(@operatorid) WHERE\t(UserCode Like '%' + @keyword + '%' OR Fullname Like '%' + @keyword + '%' OR PyCode Like '%' + @keyword + '%') AND SonNum = 0 AND TypeID <> '00000'";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@operatorid", UserInfo.UserID);
                dbHelper.AddParameter("@keyword", usercodeOrfullname ?? string.Empty);
                IHashObjectList datalist = dbHelper.Select(sql);
                // TOP 2 is enough to tell one match from several. A row is returned only for
                // exactly one match; no match or more than one match gives null.
                if (datalist.Count == 1)
                {
                    return datalist[0];
                }
                else return null;

            }

        }
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="data">用于保存的数据</param>
        /// <returns>字符串类型 成功与否的返回</returns>
        [WebMethod]
        public string doSaveData(IHashObject data)
        {
            // The rows arrive under the key "detial" as spelled. The brand check runs before both
            // the new and the modify paths.
            IList ilList_currParamData = data["detial"] as IList;
            string errortype = doCheckTypeid(ilList_currParamData);
            if (errortype != "")
                return errortype;
            // A non-empty planid means an existing plan. The result is an empty string on success
            // or a message for the page otherwise.
            if (data.GetValue<string>("planid", "") != "")
            {
                string ret = ModifyPlan(data);
                return ret;
            }
            else
            {   
                string sqlplanid=SaveIndex(data);
                // The new plan id from SaveIndex is the parent of every inserted line; data must
                // carry timetotalid.
                SaveSalePlan(ilList_currParamData,sqlplanid,data["timetotalid"].ToString());
                return "";
            }
           
       }
        /// <summary>
        /// 检查假如是停用了，或者是分类品牌
        /// </summary>
        /// <param name="list">所传的list</param>
        /// <returns>string</returns>
        private string doCheckTypeid(IList list )
        {
            string msg=string.Empty;
            // Each brand is checked on its own connection. Every one that GP_checkType marks with
            // -1 adds its name to the message, for example "【A】 【B】 ", before the fixed suffix is
            // appended.
            foreach (IHashObject listitem in list)
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@typeid", listitem.GetValue<string>("stypeid"));
                    dbHelper.AddParameter("@flag", "s");
                    int value = dbHelper.ExecuteReturnValueProcedure("GP_checkType");
                    if (value == -1)
                        msg = msg + "【" + listitem.GetValue<string>("sfullname") + "】 ";
                }

            }
            if (msg.Length>0)
             return msg+"已经停用或删除或已被分类！";
           else return "";

        }
        /// <summary>
        /// 往数据库插入年份平均值
        /// </summary>
        /// <param name="data">数据集合</param>
        /// <returns>插入销售计划表的Id</returns>
        private string  SaveIndex(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@fullname", data["fullname"]);
                dbHelper.AddParameter("@moneyunit", data["moneyunit"]);
                dbHelper.AddParameter("@timetotalid", data["timetotalid"]);
                dbHelper.AddParameter("@alltotalindex", data["alltotalindex"]);
                dbHelper.AddParameter("@alltotalplan", data["alltotalplan"]);
                // A new plan is always stored with ifuse "2".
                dbHelper.AddParameter("@ifuse", "2");
                dbHelper.AddParameter("@comment", data["comment"]);
                dbHelper.AddInputOutputParameter("@intReturn", 0);
                IHashObject ret = dbHelper.ExecuteOutputParameterProcedure("GP_InsertStypeSaleAllPlan");
                // GP_InsertStypeSaleAllPlan writes the new plan id into the @intReturn output
                // parameter, which is returned as a string.
                return ret["@intReturn"].ToString();
            }
          
        }
        /// <summary>
        /// insert数据库。
        /// </summary>
        /// <param name="list">数据集合</param>
        /// <param name="mainid">插入销售计划表的Id</param>
        /// <param name="timetotalid">时段ID</param>
        private void SaveSalePlan(IList list, string mainid, string timetotalid)
        {

            string sqlid = "";
            // Each row of the list becomes one StypeSaleplan line followed by its period details.
            for (int j = 0; j < list.Count; j++)
            {
                // indexcount restarts at 1 for every line, so a line's details are numbered 1, 2,
                // 3 and so on.
                int indexcount=1;
                IHashObject item = list[j] as IHashObject;
                // The loop bound comes from the number of keys in the row, not from the period
                // count. A row with 10 keys runs i = 3..8: i = 3 inserts the line, and i = 4, 6
                // and 8 insert details from index0/plan0, index1/plan1 and index2/plan2 with
                // indexcount 1, 2 and 3. Odd i after 3 does nothing.
                for (int i = 3; i < item.Count - 1; i++)
                {
                    if (i == 3)
                    {
                        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                        {
                            dbHelper.AddParameter("@splanid", mainid);
                            dbHelper.AddParameter("@stypeid", item["stypeid"]);
                            dbHelper.AddParameter("@totalindex", item["totalindex"]);
                            dbHelper.AddParameter("@totalplan", item["totalplan"]);
                            dbHelper.AddParameter("@percent", item["shareper"]);
                            dbHelper.AddParameter("@timetotalid", timetotalid);
                            dbHelper.AddInputOutputParameter("@intReturn", 0);
                            IHashObject ret = dbHelper.ExecuteOutputParameterProcedure("GP_InsertStypeSalePlan");
                            // The id of the line just inserted becomes the parent of the detail
                            // inserts that follow for the same row.
                            sqlid = ret["@intReturn"].ToString();
                        }
                       
                    }
                    else if (i % 2 == 0)
                    {
                        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                        {
                            dbHelper.AddParameter("@saleplanid", sqlid);
                            // For even i, (i-4)/2 maps i = 4, 6, 8 to suffixes 0, 1, 2.
                            dbHelper.AddParameter("@indexvalue", item["index" + ((i - 4) / 2).ToString()]);
                            dbHelper.AddParameter("@planvalue", item["plan" + ((i - 4) / 2).ToString()]);
                            dbHelper.AddParameter("@timetotalid", timetotalid);
                            dbHelper.AddParameter("@indexcount", indexcount);
                            dbHelper.ExecuteNonQueryProcedure("GP_InsertDetailStypeSaleplan");
                            indexcount=indexcount+1;
                        }
                       
                    }
                }
            }
        }
        /// <summary>
        /// 修改销售计划
        /// </summary>
        /// <param name="data">数据集合</param>
        /// <returns>传回的字符</returns>
        [WebMethod]
        public string ModifyPlan(IHashObject data)
        {
            string sql=String.Empty;
            IHashObjectList dt2 = null;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A plan reported as used returns its message before anything is changed.
                if (saleplanifused(data["planid"].ToString(), data["fullname"].ToString()))
                {
                    return "该销售计划已经启用，不能修改";
                }
                sql = string.Empty;
                // The name must not belong to any other plan; the plan's own row is excluded by
                // its id.
                sql = "SELECT *FROM StypeSaleAllPlan WHERE FullName=@fullname AND ID <>@planid";
                dbHelper.AddParameter("@fullname", data.GetValue<string>("fullname", ""));
                dbHelper.AddParameter("@planid", data.GetValue<string>("planid", ""));
                IHashObjectList dt1 = dbHelper.Select(sql);
                if (dt1.Count > 0)
                {
                    return string.Format("销售计划名称【{0}】被占用，修改失败！", data.GetValue<string>("fullname"));
                }
                // The header update runs only after both checks have passed.
                sql = "UPDATE StypeSaleAllPlan SET FullName=@fullname,AllPlanValue=@alltotalplan,AllRatingValue=@alltotalindex,Comment=@comment,MoneyUnit=@moneyunit,TotalID=@timetotalid WHERE ID=@planid";
                using (DbHelper updateHelper = AppUtils.CreateDbHelper())
                {
                    updateHelper.AddParameter("@fullname", data["fullname"].ToString());
                    updateHelper.AddParameter("@alltotalplan", data["alltotalplan"].ToString());
                    updateHelper.AddParameter("@alltotalindex", data["alltotalindex"].ToString());
                    updateHelper.AddParameter("@comment", data["comment"].ToString());
                    updateHelper.AddParameter("@moneyunit", data["moneyunit"].ToString());
                    updateHelper.AddParameter("@timetotalid", data.GetValue<string>("timetotalid") ?? string.Empty);
                    updateHelper.AddParameter("@planid", data["planid"].ToString());
                    updateHelper.ExecuteNonQuerySQL(sql);
                }
                 // The old line ids are read before the lines are deleted, because the detail rows
                 // are deleted by those ids afterwards.
                 sql = "SELECT id FROM StypeSaleplan  WHERE SplanID=@planid";
                using (DbHelper selectHelper = AppUtils.CreateDbHelper())
                {
                    selectHelper.AddParameter("@planid", data["planid"].ToString());
                    dt2 = selectHelper.Select(sql);
                }
                if (dt2.Count > 0)
                {
                    sql = "DELETE StypeSaleplan WHERE SplanID=@planid";
                    using (DbHelper deleteHelper = AppUtils.CreateDbHelper())
                    {
                        deleteHelper.AddParameter("@planid", data["planid"].ToString());
                        deleteHelper.ExecuteNonQuerySQL(sql);
                    }
                    // One detail delete runs for each old line id captured above.
                    sql = "DELETE DetailStypeSaleplan WHERE StypeSaleplanID=@stypesaleplanid";
                    for (int k = 0; k < dt2.Count; k++)
                    {
                        using (DbHelper deleteDetailHelper = AppUtils.CreateDbHelper())
                        {
                            deleteDetailHelper.AddParameter("@stypesaleplanid", dt2[k]["id"].ToString());
                            deleteDetailHelper.ExecuteNonQuerySQL(sql);
                        }
                    }

                }

            }
            IList ilList_currParamData = data["detial"] as IList;
            // The new lines are inserted under the same plan id, so the plan keeps its id across
            // edits.
            SaveSalePlan(ilList_currParamData, data["planid"].ToString(), data["timetotalid"].ToString());
            return "";
        }
        /// <summary>
        /// 判断调用是否gudong启用销售计划
        /// </summary>
        /// <param name="id">销售计划Id</param>
        /// <param name="fullname">销售计划名称</param>
        /// <returns>bool</returns>
        [WebMethod]
        public bool saleplanifused(string id, string fullname)
        {            
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
             
                int temp = 0;
                dbHelper.AddParameter("@id", id);
                dbHelper.AddParameter("@fullname", fullname);
                dbHelper.AddParameter("@idtype", "splanid");
                // QP_SalePlanIfUsed returns its value into temp, with @idtype "splanid".
                dbHelper.ExecuteProcedureAndReturnValue("QP_SalePlanIfUsed", ref temp);
                // Only -1 counts as used; any other return value means not used.
                if (temp == -1)
                {
                    return true;
                }
                else return false;
            }         
        }

    }

    
}
