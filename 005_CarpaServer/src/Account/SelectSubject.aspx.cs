/*
 * Lets a user choose which subjects are shown for one branch, identified by SendCtypeId. Two pager
 * sources list the candidate subjects from the atype table: the In source takes typeids starting
 * with 000030, and the Out source takes those starting with 000040. Each row is flagged as
 * selected when EmployeeAtype already holds it for that branch. Each source reshapes its table
 * into one column per subject level and remembers the caption-to-field pairs for ExpandColumn, so
 * ExpandColumn can only run after DoQuery has filled them. SaveAtype writes the chosen subjects
 * back, storing In items with typeid 0 and Out items with typeid 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Account
{

    public class SelectSubjectService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // SendCtypeName and SendCtypeId must be present in PageParams, because ToString on a
            // missing value throws.
            this.Context["title"] = this.PageParams["SendCtypeName"].ToString() + "科目显示配置表";
            this.Context["SendCtypeId"] = this.PageParams["SendCtypeId"].ToString();
            this.Context["SelectSubjectInDataSource"] = new SelectSubjectInSource(this.PageParams);
            this.Context["SelectSubjectOutDataSource"] = new SelectSubjectOutSource(this.PageParams);
        }

        [WebMethod]
        public void SaveAtype(IList Incomedata, IList Outpaydata, string CtypeId)
        {
            // Existing rows for the branch are deleted only when both lists arrive. If either list
            // is null, the selected items of the other list are added on top of the existing rows.
            if (Incomedata != null && Outpaydata != null)
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("branchid", CtypeId);
                    dbHelper.ExecuteNonQueryProcedure("FZDelEmployeeAtype");
                }
            }

            if (Incomedata != null)
            {
                foreach (IHashObject item in Incomedata)
                {
                    // Only items whose selected value is 1 are written, so an unselected subject
                    // stays removed after the delete above.
                    if (item.GetValue<int>("selected") == 1)
                    {
                        // Each item opens its own DbHelper, so the items are written by separate
                        // procedure calls, in list order.
                        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                        {
                            dbHelper.AddParameter("Atypeid", (string)item["typeid"]);
                            dbHelper.AddParameter("Fullname", (string)item["fullname"]);
                            dbHelper.AddParameter("Bclass", item.GetValue<int>("bclass", 0));
                            // 0 marks an income subject; EmployeeProfitReportDataSource reads
                            // typeid 0 rows into its income group.
                            dbHelper.AddParameter("typeid", 0);
                            dbHelper.AddParameter("branchid", CtypeId);
                            dbHelper.ExecuteNonQueryProcedure("FZSetEmployeeAtype");
                        }
                    }
                }
            }

            if (Outpaydata != null)
            {
                foreach (IHashObject item in Outpaydata)
                {
                    if (item.GetValue<int>("selected") == 1)
                    {
                        using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                        {
                            dbHelper.AddParameter("Atypeid", (string)item["typeid"]);
                            dbHelper.AddParameter("Fullname", (string)item["fullname"]);
                            dbHelper.AddParameter("Bclass", item.GetValue<int>("bclass", 0));
                            // 1 marks an expense subject, which the report reads into its expense
                            // group.
                            dbHelper.AddParameter("typeid", 1);
                            dbHelper.AddParameter("branchid", CtypeId);
                            dbHelper.ExecuteNonQueryProcedure("FZSetEmployeeAtype");
                        }
                    }
                }
            }
        }
    }

    [Serializable]
    public class SelectSubjectInSource : Galbenia.XiWa.Script.XWDbPagerDataSource, IPagerDataColumnExpand
    {

        /// <summary>
        /// Maps each level caption to its generated column name. It is filled by the last DoQuery
        /// and read by ExpandColumn, and it is null until the first query.
        /// </summary>
        private IHashObject ho;

        public SelectSubjectInSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            SelectSubjectInSourceHelper helper = new SelectSubjectInSourceHelper(dbHelper);
            System.Data.DataTable t = helper.DoQuery(queryParams);
            return _ProcessDataTable(t, out ho);
        }

        /// <summary>
        /// Copies every source column except leveal, then adds one column named leveal_N for each
        /// distinct leveal value, in the order those values first appear. Each row's fullname goes
        /// only into the column for its own level, so the other level columns stay null and the
        /// names appear indented by level. For example, rows at levels 1, 2 and 2 give the columns
        /// leveal_1 and leveal_2, and the mapping "1级科目" to leveal_1 and "2级科目" to leveal_2.
        /// </summary>
        private System.Data.DataTable _ProcessDataTable(System.Data.DataTable dt, out IHashObject ho)
        {
            ho = new HashObject();
            System.Data.DataTable newDt = new System.Data.DataTable();
            IList<string> columnNames = new List<string>();

            foreach (System.Data.DataColumn column in dt.Columns)
            {
                if (column.ColumnName != "leveal")
                {
                    newDt.Columns.Add(column.ColumnName, column.DataType);
                    columnNames.Add(column.ColumnName);
                }
            }

            foreach (System.Data.DataRow oldRow in dt.Rows)
            {
                string name = "leveal_" + oldRow["leveal"].ToString();
                if (!newDt.Columns.Contains(name))
                {
                    // A new level column takes the type of fullname because it holds fullname
                    // values.
                    System.Data.DataColumn column = dt.Columns["fullname"];
                    newDt.Columns.Add(name, column.DataType);
                    ho.Add(oldRow["leveal"].ToString() + "级科目", name);
                }
                System.Data.DataRow newRow = newDt.NewRow();
                foreach (string columnName in columnNames)
                {
                    newRow[columnName] = oldRow[columnName];
                }
                newRow[name] = oldRow["fullname"];
                newDt.Rows.Add(newRow);
            }
            return newDt;
        }

        /// <summary>
        /// Turns each pair recorded by the last query into one expanded column, using the key as
        /// caption and the value as data field.
        /// </summary>
        public void ExpandColumn(ColumnExpandInfo info)
        {
            info.Name = "InExpandColumn";
            foreach (KeyValuePair<string, object> o in ho)
            {
                info.Captions.Add(o.Key);
                info.DataFields.Add(o.Value as string);
            }
        }
    }


    public class SelectSubjectInSourceHelper
    {
        private DbHelper dbHelper;
        public SelectSubjectInSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public System.Data.DataTable DoQuery(IHashObject queryParams)
        {
            string sendCtypeid = "";
            string branchid = "";

            sendCtypeid = queryParams.GetValue<string>("SendCtypeId");
            // When SendCtypeId starts with 00004, the subjects come from that branch's own atype
            // rows; otherwise they come from branch 0000100001. Substring throws when SendCtypeId
            // is shorter than five characters.
            branchid = (sendCtypeid.Substring(0, 5) == "00004") ? sendCtypeid : "0000100001";

            string sqlCmd = "";
            sqlCmd += "select a.typeid,a.leveal,a.fullname,a.parid,";
            // The left join keeps every subject, whether or not it has been picked. A subject with
            // no EmployeeAtype row for the branch gets selected 0.
            sqlCmd += "case when isnull(b.atypeid,'') = '' then 0 else 1 end as selected, ";
            // bClass is 1 for a subject that has children (sonnum is not 0); SaveAtype sends it
            // back as Bclass.
            sqlCmd += "case when a.sonnum = 0 then 0 else 1 end as bClass ";
            sqlCmd += "from atype a left join (";
            sqlCmd += "select * from EmployeeAtype where branchid = @SendCtypeId";
            sqlCmd += ") b on a.typeid = b.atypeid ";
            // Deleted subjects are excluded, and the prefix 000030 limits the list to the income
            // branch of the subject tree.
            sqlCmd += "WHERE a.branchid = @BranchId AND a.deleted = 0 and a.typeid like '000030%' ";
            sqlCmd += "ORDER BY a.TypeID ";
            dbHelper.AddParameter("@SendCtypeId", sendCtypeid);
            dbHelper.AddParameter("@BranchId", branchid);
            System.Data.DataTable dt = dbHelper.ExecuteSQL(sqlCmd);
            return dt;
        }
    }

    [Serializable]
    public class SelectSubjectOutSource : Galbenia.XiWa.Script.XWDbPagerDataSource, IPagerDataColumnExpand
    {

        private IHashObject ho;

        public SelectSubjectOutSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            SelectSubjectOutSourceHelper helper = new SelectSubjectOutSourceHelper(dbHelper);
            System.Data.DataTable t = helper.DoQuery(queryParams);
            return _ProcessDataTable(t, out ho);
        }

        /// <summary>
        /// Does the same level reshaping as the In source, and so has the same output format and
        /// the same mapping.
        /// </summary>
        private System.Data.DataTable _ProcessDataTable(System.Data.DataTable dt, out IHashObject ho)
        {
            ho = new HashObject();
            System.Data.DataTable newDt = new System.Data.DataTable();
            IList<string> columnNames = new List<string>();

            foreach (System.Data.DataColumn column in dt.Columns)
            {
                if (column.ColumnName != "leveal")
                {
                    newDt.Columns.Add(column.ColumnName, column.DataType);
                    columnNames.Add(column.ColumnName);
                }
            }

            foreach (System.Data.DataRow oldRow in dt.Rows)
            {
                string name = "leveal_" + oldRow["leveal"].ToString();
                if (!newDt.Columns.Contains(name))
                {
                    System.Data.DataColumn column = dt.Columns["fullname"];
                    newDt.Columns.Add(name, column.DataType);
                    ho.Add(oldRow["leveal"].ToString() + "级科目", name);
                }
                System.Data.DataRow newRow = newDt.NewRow();
                foreach (string columnName in columnNames)
                {
                    newRow[columnName] = oldRow[columnName];
                }
                newRow[name] = oldRow["fullname"];
                newDt.Rows.Add(newRow);
            }

            return newDt;
        }

        public void ExpandColumn(ColumnExpandInfo info)
        {
            // The name OutExpandColumn matches the expense group name used by the profit report.
            info.Name = "OutExpandColumn";
            foreach (KeyValuePair<string, object> o in ho)
            {
                info.Captions.Add(o.Key);
                info.DataFields.Add(o.Value as string);
            }
        }
    }

    public class SelectSubjectOutSourceHelper
    {
        private DbHelper dbHelper;
        public SelectSubjectOutSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public System.Data.DataTable DoQuery(IHashObject queryParams)
        {
            string sendCtypeid = "";
            string branchid = "";

            sendCtypeid = queryParams.GetValue<string>("SendCtypeId");
            // Chooses the branch in the same way as the In helper, with the same five-character
            // requirement.
            branchid = (sendCtypeid.Substring(0, 5) == "00004") ? sendCtypeid : "0000100001";

            string sqlCmd = "";
            sqlCmd += "select a.typeid,a.leveal,a.fullname,a.parid,";
            sqlCmd += "case when isnull(b.atypeid,'') = '' then 0 else 1 end as selected, ";
            sqlCmd += "case when a.sonnum = 0 then 0 else 1 end as bClass ";
            sqlCmd += "from atype a left join (";
            sqlCmd += "select * from EmployeeAtype where branchid = @SendCtypeId";
            sqlCmd += ") b on a.typeid = b.atypeid ";
            // Apart from the typeid prefix 000040, this query is the same as the In helper's
            // query.
            sqlCmd += "WHERE a.branchid = @BranchId AND a.deleted = 0 and a.typeid like '000040%' ";
            sqlCmd += "ORDER BY a.TypeID ";
            dbHelper.AddParameter("@SendCtypeId", sendCtypeid);
            dbHelper.AddParameter("@BranchId", branchid);
            System.Data.DataTable dt = dbHelper.ExecuteSQL(sqlCmd);
            return dt;
        }
    }
}
