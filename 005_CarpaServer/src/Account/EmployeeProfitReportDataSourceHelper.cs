/*
 * Builds the profit report. It gathers income and expense account ids, turns them into two SQL
 * filter fragments, and runs FZGetEmployeeProfitReport on the DbHelper passed in. It then adds
 * insum, outsum and prosum to each row. Income ids come from the selected entries of InComeData,
 * or, when that list is empty, from EmployeeAtype rows with typeid 0 for the branch. Expense ids
 * come from OutPayData or typeid 1 rows in the same way. The summing step reads columns total1,
 * total2 and so on, in the same income-then-expense order, with one column per gathered account.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Collections;

namespace CarpaServer.Account
{

    public class EmployeeProfitReportDataSourceHelper
    {
        DbHelper dbHelper;
        public EmployeeProfitReportDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing _stat key, or a false value, yields an empty table with no query.
            if (queryParams.ContainsKey("_stat"))
            {
                // When present, _stat must hold a boxed bool or the cast throws.
                if (!(bool)queryParams["_stat"])
                    return new DataTable();
                else
                {
                    // wheresql and where1 gather LIKE prefix terms with and without the a. alias,
                    // and enstr gathers quoted exact ids. where gathers every id. str and where2
                    // are the assembled conditions.
                    string str = "", where = "", enstr = "", wheresql = "", where1 = "", where2 = "";

                    // A missing or non-list value becomes an empty list, which switches that side
                    // to the EmployeeAtype defaults.
                    IList InComeData = queryParams["InComeData"] as IList ?? new ArrayList(),
                        OutPayData = queryParams["OutPayData"] as IList ?? new ArrayList();

                    DataTable etable;
                    // A separate short-lived connection reads the defaults. This local hides the
                    // field, so the field stays free for the procedure call.
                    using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                    {
                        dbHelper.AddParameter("branchid", queryParams["ctypeid"].ToString());
                        // Income defaults are the typeid 0 rows ordered by AtypeId. The per-row
                        // summing later reruns this same query and relies on the same order.
                        etable = dbHelper.ExecuteSQL("select * from EmployeeAtype where typeid = 0 and branchid = @branchid ORDER BY AtypeId");
                    }
                    // Defaults apply only when no income list was passed at all. A list whose
                    // entries are all unselected contributes nothing and does not fall back.
                    if (InComeData.Count == 0)
                    foreach (DataRow row in etable.Rows)
                    {
                        // Class rows (bclass true) become prefix matches, and other rows become
                        // exact ids. For example, class 101 and leaf 20201 give a.atypeid like
                        // '101%' and '20201',.
                        if ((bool)row["bclass"])
                        {
                            if (wheresql == "")
                            {
                                // The first term has no leading or, so the joined text starts
                                // cleanly.
                                wheresql = " a.atypeid like '" + Convert.ToString(row["atypeid"]) + "%'";
                                where1 = " atypeid like '" + Convert.ToString(row["atypeid"]) + "%'";
                            }
                            else
                            {
                                wheresql = wheresql + " or a.atypeid like '" + Convert.ToString(row["atypeid"]) + "%'";
                                where1 = where1 + " or atypeid like '" + Convert.ToString(row["atypeid"]) + "%'";
                            }
                        }
                        else
                        {
                            enstr = enstr + "'" + Convert.ToString(row["atypeid"]) + "',";
                        }
                        where = where + "'" + Convert.ToString(row["atypeid"]) + "',";
                    }
                    using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                    {
                        dbHelper.AddParameter("branchid", queryParams["ctypeid"].ToString());
                        // Expense defaults are the typeid 1 rows. They are appended after the
                        // income terms, so the shared strings keep the income-first order.
                        etable = dbHelper.ExecuteSQL("select * from EmployeeAtype where typeid = 1 and branchid = @branchid ORDER BY AtypeId");
                    }
                    // As with income, defaults are used only when no expense list was passed.
                    if (OutPayData.Count == 0)
                    foreach (DataRow row in etable.Rows)
                    {
                        if ((bool)row["bclass"])
                        {
                            if (wheresql == "")
                            {
                                wheresql = " a.atypeid like '" + Convert.ToString(row["atypeid"]) + "%'";
                                where1 = " atypeid like '" + Convert.ToString(row["atypeid"]) + "%'";
                            }
                            else
                            {
                                wheresql = wheresql + " or a.atypeid like '" + Convert.ToString(row["atypeid"]) + "%'";
                                where1 = where1 + " or atypeid like '" + Convert.ToString(row["atypeid"]) + "%'";
                            }
                        }
                        else
                        {
                            enstr = enstr + "'" + Convert.ToString(row["atypeid"]) + "',";
                        }
                        where = where + "'" + Convert.ToString(row["atypeid"]) + "',";
                    }
                    // 获取传入进来的数据
                    if (InComeData != null)
                    {
                        // Only entries with selected equal to 1 count. selected and bclass must be
                        // boxed ints. Single quotes in typeid are doubled before the value goes
                        // inside the SQL literal.
                        foreach (IHashObject obj in InComeData)
                        {
                            if ((int)obj["selected"] == 1)
                            {
                                if ((int)obj["bclass"] == 1)
                                {
                                    if (wheresql == "")
                                    {
                                        wheresql = " a.atypeid like '" + obj["typeid"].ToString().Replace("'", "''") + "%'";
                                        where1 = " atypeid like '" + obj["typeid"].ToString().Replace("'", "''") + "%'";
                                    }
                                    else
                                    {
                                        wheresql = wheresql + " or a.atypeid like '" + obj["typeid"].ToString().Replace("'", "''") + "%'";
                                        where1 = where1 + " or atypeid like '" + obj["typeid"].ToString().Replace("'", "''") + "%'";

                                    }
                                }
                                else
                                {
                                    enstr = enstr + "'" + obj["typeid"].ToString().Replace("'", "''") + "',";
                                }
                                where = where + "'" + obj["typeid"].ToString().Replace("'", "''") + "',";
                            }

                        }
                    }

                    // 获取传入进来的数据
                    if (OutPayData != null)
                    {
                        // Expense entries are handled exactly like income entries and appended
                        // after them.
                        foreach (IHashObject obj in OutPayData)
                        {
                            if ((int)obj["selected"] == 1)
                            {
                                if ((int)obj["bclass"] == 1)
                                {
                                    if (wheresql == "")
                                    {
                                        wheresql = " a.atypeid like '" + obj["typeid"].ToString().Replace("'", "''") + "%'";
                                        where1 = " atypeid like '" + obj["typeid"].ToString().Replace("'", "''") + "%'";
                                    }
                                    else
                                    {
                                        wheresql = wheresql + " or a.atypeid like '" + obj["typeid"].ToString().Replace("'", "''") + "%'";
                                        where1 = where1 + " or atypeid like '" + obj["typeid"].ToString().Replace("'", "''") + "%'";

                                    }
                                }
                                else
                                {
                                    enstr = enstr + "'" + obj["typeid"].ToString().Replace("'", "''") + "',";
                                }
                                where = where + "'" + obj["typeid"].ToString().Replace("'", "''") + "',";
                            }
                        }
                    }




                    // Condition1 joins the LIKE group and the IN list with or inside one bracket
                    // after and. With both, it reads " and (( a.atypeid like '101%') or  a.atypeid
                    // in ('20201'))". With LIKE terms only, the closing bracket comes from the
                    // step below. With the IN list only, it reads " and  a.atypeid in (...)". With
                    // neither, it stays empty.
                    if (wheresql != "")
                    {
                        str = str + " and ((" + wheresql + ")";
                        where2 = where2 + " ((" + where1 + ")";
                    }

                    if (enstr != "")
                    {
                        // Trims the trailing comma left by the id loops.
                        enstr = enstr.Substring(0, enstr.Length - 1);
                        if (str != "")
                        {
                            str = str + " or  a.atypeid in (" + enstr + "))";
                            where2 = where2 + " or  atypeid in (" + enstr + "))";
                        }
                        else
                        {
                            str = " and  a.atypeid in (" + enstr + ")";
                            where2 = " atypeid in (" + enstr + ")";
                        }
                    }
                    // Closes the outer bracket opened above when no IN list followed.
                    if (wheresql != "" && enstr == "")
                    {
                        str = str + ")";
                        where2 = where2 + ")";
                    }
                    // Condition2 becomes " where typeid in (...)" listing every gathered id. With
                    // no ids it stays empty.
                    if (where != "")
                    {
                        where = where.Substring(0, where.Length - 1);
                        where = " where typeid in (" + where + ")";
                    }
                    // These parameters go on the DbHelper given to the constructor, not on the
                    // short-lived ones above.
                    dbHelper.AddParameter("Begindate", queryParams["StartDate"].ToString());
                    dbHelper.AddParameter("enddate", queryParams["Enddate"].ToString());
                    dbHelper.AddParameter("Etypeid", queryParams["etypeid"].ToString());
                    dbHelper.AddParameter("Btypeid", "");
                    dbHelper.AddParameter("Condition1", str);
                    dbHelper.AddParameter("Condition2", where);
                    dbHelper.AddParameter("Flag", 1);
                    dbHelper.AddParameter("BranchId", queryParams["ctypeid"].ToString());
                    dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);

                    DataTable table = dbHelper.ExecuteProcedure("FZGetEmployeeProfitReport");

                    // The three computed columns start at zero so the loop below can add into
                    // them.
                    table.Columns.Add("insum", typeof(decimal));
                    table.Columns.Add("outsum", typeof(decimal));
                    table.Columns.Add("prosum", typeof(decimal));
                    foreach (DataRow row1 in table.Rows)
                    {
                        row1["insum"] = 0;
                        row1["outsum"] = 0;
                        row1["prosum"] = 0;
                    }

                    foreach (DataRow row in table.Rows)
                    {
                        // id walks the total columns. Income accounts take total1 to totalN and
                        // expense accounts continue from N+1. For example, two selected income
                        // entries and one selected expense entry give insum = total1 + total2,
                        // outsum = total3 and prosum = insum - outsum.
                        int id = 1;
                        IList newinlist, newoutlist;
                        // 判断参数是否为0没有为0则取默认值
                        newinlist = queryParams["InComeData"] as IList ?? new ArrayList();
                        newoutlist = queryParams["OutPayData"] as IList ?? new ArrayList();
                        // The choice rests on the list read before the loop, while the entries are
                        // reread from the parameters for each row. Only selected entries use up a
                        // column, matching the filter built above.
                        if (InComeData.Count != 0)
                        {
                            foreach (IHashObject obj in newinlist)
                            {
                                if ((int)obj["selected"] == 1)
                                {
                                    row["insum"] = Convert.ToDecimal(row["insum"]) + Convert.ToDecimal(row["total" + id.ToString()]);
                                    id = id + 1;
                                }
                            }
                        }
                        else
                        {
                            // With no income list, the defaults are queried again for every row.
                            // Each default account uses up one column, in AtypeId order.
                            DataTable etable1;
                            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                            {
                                dbHelper.AddParameter("branchid", queryParams["ctypeid"].ToString());
                                etable1 = dbHelper.ExecuteSQL("select * from EmployeeAtype where typeid = 0 and branchid = @branchid ORDER BY AtypeId");
                            }
                            foreach (DataRow row2 in etable1.Rows)
                            {
                                row["insum"] = Convert.ToDecimal(row["insum"]) + Convert.ToDecimal(row["total" + id.ToString()]);
                                id = id + 1;
                            }
                        }
                        // Expense columns continue from wherever the income step left id.
                        if (OutPayData.Count != 0)
                        {
                            foreach (IHashObject obj in newoutlist)
                            {
                                if ((int)obj["selected"] == 1)
                                {
                                    row["outsum"] = Convert.ToDecimal(row["outsum"]) + Convert.ToDecimal(row["total" + id.ToString()]);
                                    id = id + 1;
                                }
                            }
                        }
                        else
                        {
                            // With no expense list, the typeid 1 defaults are queried again for
                            // every row, and each one uses up one column.
                            DataTable etable1;
                            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                            {
                                dbHelper.AddParameter("branchid", queryParams["ctypeid"].ToString());
                                etable1 = dbHelper.ExecuteSQL("select * from EmployeeAtype where typeid = 1 and branchid = @branchid ORDER BY AtypeId");
                            }
                            foreach (DataRow row2 in etable1.Rows)
                            {
                                row["outsum"] = Convert.ToDecimal(row["outsum"]) + Convert.ToDecimal(row["total" + id.ToString()]);
                                id = id + 1;
                            }
                        }
                        // Profit is the row's income sum minus its expense sum.
                        row["prosum"] = Convert.ToDecimal(row["insum"]) - Convert.ToDecimal(row["outsum"]);

                    }

                    return table;

                }
            }
            else
            {
                return new DataTable();
            }
        }
    }
}
