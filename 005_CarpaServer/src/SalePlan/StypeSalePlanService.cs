/*
 * Maintains sales plans by stype. Each plan has a header row in StypeSaleAllPlan, one
 * StypeSaleplan row per stype, and DetailStypeSaleplan rows that hold a rating value and a plan
 * value for each period. getPlan flattens a row's details into numbered index0/plan0, index1/plan1
 * fields on its grid row, and SaveSalePlan writes that grid shape back by counting the fields.
 * doSaveData inserts a new header through a procedure and then its rows. ModifyPlan updates the
 * header, deletes the old rows and reinserts them, unless the plan is reported as in use. The
 * remaining web methods read period lists, check that a plan exists, switch ifuse and delete plans
 * through stored procedures.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Validation.Validators;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.UI;
using System.Data.SqlClient;
using System.Data;

namespace CarpaServer.SalePlan
{
    [NeedLogin()]
    public class StypeSalePlanService:PageService
    {
        /// <summary>
        /// getPlan builds the grid column names from these prefixes, while SaveSalePlan reads the
        /// literal names "index" and "plan", so the two spellings have to match.
        /// </summary>
        private string indexdefield = "index";
        private string plandefield = "plan";
         public override void Initialize()
        {
            base.Initialize();
            // The data source gets the page parameter object itself and replaces its fullname
            // entry with the current user id.
            Context["splandatasource"]= new GetSplanDataSource(PageParams);
        }
        
        /// <summary>
        /// 查询计划信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject getPlan(string id)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                string sqlStr = string.Empty;
                // An empty id returns the newest plan, because the list is ordered by ID
                // descending and only the first row is used.
                if (id == "")
                    sqlStr = "SELECT id,fullname,moneyunit,allplanvalue as alltotalplan,allratingvalue as alltotalindex,totalid as timeid,comment,ifuse FROM StypeSaleAllPlan ORDER BY ID DESC";
                else
                {
                    db.AddParameter("@id", id);
                    sqlStr = "SELECT id,fullname,moneyunit,allplanvalue as alltotalplan,allratingvalue as alltotalindex,totalid as timeid,comment,ifuse FROM StypeSaleAllPlan WHERE ID=@id";
                }
                IHashObjectList Dt = db.Select(sqlStr);
                IHashObject outRow = new HashObject();
                // When no plan is found the result is an empty object without griddata.
                if (Dt.Count > 0)
                {
                    outRow = Dt[0];
                    IHashObjectList dblist = new HashObjectList();
                    // The header id comes from the row just read and is formatted straight into
                    // the row query.
                    sqlStr = string.Format(@"select sp.id,stypeid,s.fullname as sfullname,ratingvalue as totalindex,planvalue as totalplan,apportionscale as shareper from StypeSaleplan sp inner join stype s on s.typeid=sp.stypeid where splanid={0}", outRow["id"]);
                    dblist = db.Select(sqlStr);
                    for (int i = 0; i < dblist.Count; i++)
                    {
                        // Each detail's position j in this result becomes the column suffix, so
                        // the first detail fills index0/plan0 and the second fills index1/plan1.
                        sqlStr = string.Format("select ratingvalue,planvalue from DetailStypeSaleplan WHERE StypeSaleplanID='{0}'", dblist[i]["id"].ToString());
                        IHashObjectList dblist1 = db.Select(sqlStr);
                        for (int j = 0; j < dblist1.Count; j++)
                        {
                            dblist[i][indexdefield + j.ToString()] = dblist1[j]["ratingvalue"];
                            dblist[i][plandefield + j.ToString()] = dblist1[j]["planvalue"];
                        }
                        // The row id is removed, so the grid row carries stype, totals, share and
                        // period columns, and ModifyPlan later deletes and recreates the rows
                        // rather than matching them by id.
                        dblist[i].Remove("id");
                    }
                    outRow["griddata"] = dblist;
                }
                return outRow;
                
            }
        }        

        /// <summary>
        /// 根据计划编号查询明细
        /// </summary>
        /// <param name="totalid"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObjectList getSaleTimeDetial(string totalid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
               db.AddParameter("@totalid", totalid);
               return db.Select("select *from SaleTime where TotalID=@totalid");
            }

        }
        /// <summary>
        /// 保存内容
        /// </summary>
        [WebMethod]
        public void doSaveData(IHashObject data)
        {
            // The header is saved first because the id it returns becomes the splanid of every row
            // saved next.
            string id = SaveIndex(data);
            string timetotalid = data["timetotalid"].ToString();
            System.Collections.IList dataList = data["detial"] as System.Collections.IList;
            SaveSalePlan(dataList, id, timetotalid);
        }

        /// <summary>
        /// 保存销售计划主表的数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string SaveIndex(IHashObject data)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@fullname", data["fullname"]);
                db.AddParameter("@moneyunit", data["moneyunit"]);
                db.AddParameter("@timetotalid", data["timetotalid"]);
                db.AddParameter("@alltotalindex", data["alltotalindex"]);
                db.AddParameter("@alltotalplan", data["alltotalplan"]);
                // ifuse defaults to "2" when the client does not send it.
                db.AddParameter("@ifuse", data.GetValue<string>("ifuse", "2"));
                db.AddParameter("@comment", data["comment"]);

                // The procedure returns the new header id through @intReturn, and it is handed
                // back as a string.
                db.AddInputOutputParameter("@intReturn", 0);
                IHashObject inrow= db.ExecuteOutputParameterProcedure("GP_InsertStypeSaleAllPlan");
                return inrow["@intReturn"].ToString();
            }
            
        }

        /// <summary>
        /// 保存销售计划
        /// </summary>
        /// <param name="list"></param>
        /// <param name="mainid"></param>
        private void SaveSalePlan(System.Collections.IList list, string mainid, string timetotalid)
        {
            // Holds the id returned for the current stype row so that its details can be linked to
            // it; it is always set at j == 3 before any detail is saved.
            string mp = "";
            for (int i = 0; i < list.Count; i++)
            {
                // count numbers the details of one row starting at 1 and is reset for each row.
                int count = 1;
                IHashObject indataRow = list[i] as IHashObject;
                // Only the row's field count matters. At j == 3 the stype row is saved, and each
                // even j from 4 to Count-2 saves detail (j-4)/2. For a row with 12 fields, j runs
                // from 3 to 10, which saves the row and then details 0 to 3 with indexcount 1 to
                // 4. A row with four or fewer fields saves nothing.
                for (int j = 3; j < indataRow.Count - 1; j++)
                {
                    if (j == 3)
                    {
                        // Each insert opens its own helper, so every row and detail is written in
                        // a separate call.
                        using (DbHelper db = AppUtils.CreateDbHelper())
                        {
                            db.AddParameter("@splanid", mainid);
                            db.AddParameter("@stypeid", indataRow["stypeid"]);
                            db.AddParameter("@totalindex", indataRow["totalindex"]);
                            db.AddParameter("@totalplan", indataRow["totalplan"]);
                            db.AddParameter("@percent", indataRow["shareper"]);
                            db.AddParameter("@timetotalid", timetotalid);
                            db.AddInputOutputParameter("@intReturn", 0);
                            IHashObject inrow = db.ExecuteOutputParameterProcedure("GP_InsertStypeSalePlan");
                            mp = inrow["@intReturn"].ToString();
                        }
                    }
                    else
                    {
                        // Odd j values are skipped because each detail has two fields, index and
                        // plan, and both are read at the even step.
                        if (j % 2 == 0)
                        {
                            using (DbHelper db = AppUtils.CreateDbHelper())
                            {
                                db.AddParameter("@saleplanid", mp);
                                db.AddParameter("@indexvalue", indataRow["index" + ((j - 4) / 2).ToString()]);
                                db.AddParameter("@planvalue", indataRow["plan" + ((j - 4) / 2).ToString()]);
                                db.AddParameter("@timetotalid", timetotalid);
                                db.AddParameter("@indexcount", count);
                                db.ExecuteNonQueryProcedure("GP_InsertDetailStypeSaleplan");
                                count += 1;
                            }
                        }
                    }
                }
            }
        }
       
        /// <summary>
        /// 修改计划状态
        /// </summary>
        /// <param name="ifuse"></param>
        /// <param name="id"></param>
        /// <param name="fullname"></param>
        [WebMethod]
        public void updateIfuse(string ifuse, string id, string fullname)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("ifuse", ifuse);
                db.AddParameter("id", id);
                db.AddParameter("fullname", fullname);
                // The same fixed idtype "splanid" is passed to every plan procedure in this
                // service.
                db.AddParameter("idtype", "splanid");
                db.ExecuteNonQueryProcedure("GP_UpdateSalePlanIfUsed");
            }

        }
        /// <summary>
        /// 查询计划是否存在
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [WebMethod]
        public bool ifexistsPlan(string id)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@id", id);
                // The batch always returns exactly one row containing 1 or 0, so Rows[0] is always
                // present and the result is true only for "1".
                string sqlStr = "IF EXISTS (SELECT *FROM StypeSaleAllPlan WHERE ID=@id) SELECT 1 ELSE SELECT 0";
                System.Data.DataTable dt = db.ExecuteSQL(sqlStr);
                string b = dt.Rows[0][0].ToString();
                if (b == "1")
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// 删除销售计划
        /// </summary>
        /// <param name="id"></param>
        [WebMethod]
        public void DelPlan(string id, string fullname)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@id", id);
                db.AddParameter("@fullname", fullname);
                db.AddParameter("@idtype", "splanid");
                // The id and fullname are passed as they are, and the procedure does all of the
                // deleting.
                db.ExecuteNonQueryProcedure("QP_DelSalePlan");
            }
        }

        /// <summary>
        /// 销售计划修改数据保存
        /// </summary>
        /// <param name="data"></param>
        [WebMethod]
        public void ModifyPlan(IHashObject data)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // When the plan is reported as in use the method returns without changing
                // anything, and because it returns void the client gets no signal of this.
                if (saleplanifused(data["id"].ToString(),data["fullname"].ToString()))
                {
                    return;
                }
                db.AddParameter("@fullname", data["fullname"].ToString());
                db.AddParameter("@allplanvalue", data["alltotalplan"].ToString());
                db.AddParameter("@allratingvalue", data["alltotalindex"].ToString());
                db.AddParameter("@comment", data["comment"].ToString());
                db.AddParameter("@moneyunit", data["moneyunit"].ToString());
                db.AddParameter("@id", data["id"].ToString());
                string sqllStr1 = "UPDATE StypeSaleAllPlan SET FullName=@fullname,AllPlanValue=@allplanvalue,AllRatingValue=@allratingvalue,Comment=@comment,MoneyUnit=@moneyunit WHERE ID=@id";
                db.ExecuteNonQuerySQL(sqllStr1);


                // The rows are checked first; only when some exist are their details deleted,
                // selected through the row ids, and then the rows themselves.
                db.AddParameter("@splanid", data["id"].ToString());
                sqllStr1 = "SELECT id FROM StypeSaleplan  WHERE SplanID=@splanid";
                IHashObjectList dblist = db.Select(sqllStr1);
                if (dblist.Count > 0)
                {
                    db.AddParameter("@delsplanid", data["id"].ToString());
                    sqllStr1 = "DELETE DetailStypeSaleplan WHERE StypeSaleplanID IN (SELECT id FROM StypeSaleplan WHERE SplanID=@delsplanid); DELETE StypeSaleplan WHERE SplanID=@delsplanid";
                    db.ExecuteNonQuerySQL(sqllStr1);
                }
            }
            System.Collections.IList dataList = data["detial"] as System.Collections.IList;
            // The rows are reinserted after the helper is disposed, under the existing plan id and
            // the client's timetotalid, using the same field layout as doSaveData.
            SaveSalePlan(dataList, data["id"].ToString(), data["timetotalid"].ToString());

        }
        /// <summary>
        /// 查询销售计划是否有使用
        /// </summary>
        [WebMethod]
        public bool saleplanifused(string id,string fullname)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                int rev = 0;
                db.AddParameter("@id", id);
                db.AddParameter("@fullname", fullname);
                db.AddParameter("@idtype", "splanid");
                // A procedure return value of -1 means the plan is in use; any other value,
                // including 0, means it is not.
                db.ExecuteProcedureAndReturnValue("QP_SalePlanIfUsed", ref rev);
                if (rev == -1)
                    return true;
                else
                    return false;
            }
        } 
    }
    [Serializable]
    public class GetSplanDataSource : XWDbPagerDataSource
    {
         public GetSplanDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // fullname is overwritten with the current user id before querying, so any fullname
            // sent by the client is replaced.
            this.queryParams["fullname"]= UserInfo.UserID;
        }
         public override void AddSummaryItems(SummaryItemCollection items)
         {
             // Sums the header rating totals and plan totals over the listed plans.
             items.Add("AllRatingValue");
             items.Add("AllPlanValue");
         }
         protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
         {
             return AppUtilsFunction.ExecuteProcedure("WEB_QueryStypeSalePlanTotal", queryParams);
         }
    }

    /// <summary>
    /// Login-gated page that runs only the base initialization.
    /// </summary>
    [NeedLogin()]
    public class BatchConfigTimeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
  
        }
    }
}
