/*
 * Produces a paged employee income and expense report whose money columns are grouped dynamically.
 * DoQuery runs one procedure for either screen or report output. It keeps a full copy of the
 * result for DoSum, which reads the record count and the totals from it, and returns the page
 * without its last row. ExpandColumns then sorts the result columns into four caption groups by
 * column name, looking up display names for account columns. GetBaseCount reruns the procedure in
 * count mode on the shared parameters. The DataTable fields are filled only by DoQuery, so DoSum
 * and ExpandColumn must run after it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class EmpIncQueryBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string startdate = AppUtils.DateToStr(PageParams["startdate"]);
            string enddate = AppUtils.DateToStr(PageParams["enddate"]);
            // The dates put in the context are normalised through AppUtils.DateToStr, but the data
            // source gets the raw page parameters.
            Context["list"] = new EmpIncPagerSource(PageParams);
            Context["startdate"] = startdate;
            Context["enddate"] = enddate;
        }
    }
    [Serializable]
    public class EmpIncPagerSource : XWSpPagerDataSource, IPagerDataColumnExpands
    {
        /// <summary>
        /// Holds the value DoSum reads from the sonnum column of the 合计 row. It keeps its previous
        /// value, initially 0, when no such row exists.
        /// </summary>
        private int recordCount;
        [NonSerialized]
        private DataTable table;
        [NonSerialized]
        private DataTable table1;
        private const int cCustomerColumnStartIndex = 1;
        public EmpIncPagerSource(IHashObject pageParams): base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // An empty etypeid falls back to UserInfo.PublicManEty.
            if (string.IsNullOrEmpty(queryParams["etypeid"].ToString())) 
            {
               queryParams["etypeid"] = UserInfo.PublicManEty;
            }    
            queryParams.CheckSetValue("OperatorID", UserInfo.UserID);
            queryParams["hpage"] = 1;//是否是统计汇总合计行
            queryParams["bpageno"] = 1;//打印时是否第一页
            queryParams["htotalpage"] = 0;//是否统计合计页数
            
        }

         protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
         {
            dbHelper.CommandTimeout = 2000; 
            // first is zero-based, so it is incremented before dividing. first=0, count=20 gives
            // ceil(1/20)=1; first=20 gives ceil(21/20)=2.
            int pageIndex = (int)Math.Ceiling((++first / (decimal)count));
            queryParams["PageRows"] = count;
            queryParams["PageNo"] = pageIndex;
            queryParams.CheckSetValue("ConditionStr", "");
            queryParams.CheckSetValue("order", "");
            queryParams["IsTree"] = 1;
            // Reset on every query because GetBaseCount sets htotalpage to 1 on the same shared
            // parameter object.
            queryParams["htotalpage"] = 0;
            queryParams["UserDeRowCount"] = count;
            // The two branches differ only in PrintFlag and bCount: 2 and 99999 for reports, 1 and
            // 10 for the screen.
            if (IsReporting)
            {
                queryParams["PrintFlag"] = 2;
                queryParams["bCount"] = 99999;//统计报表用的总条数
                table = AppUtilsFunction.ExecuteProcedure("Web_EmpIncQuery", queryParams);
                // The copy is taken before the last row is deleted, so table1 still holds the row
                // DoSum treats as the totals.
                table1 = table.Copy();
                int countnum = 0;
                countnum = table.Rows.Count;
                if (countnum > 0)
                {
                    table.Rows[countnum - 1].Delete();
                }
            }
            else
            {
                queryParams["PrintFlag"] = 1;
                queryParams["bCount"] = 10;//查询时需要的条数
                table = AppUtilsFunction.ExecuteProcedure("Web_EmpIncQuery", queryParams);
                table1 = table.Copy();
                int countnum = 0;
                countnum = table.Rows.Count;
                if (countnum > 0)
                {
                    table.Rows[countnum - 1].Delete();
                }
                
            }
             return table;
         }
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            // Scans every row for the one named 合计 and takes its sonnum as the item count.
            foreach (object obj in table1.Rows)
            {
                DataRow row = (DataRow)obj;
                if (row["name"].ToString() == "合计")
                {
                    recordCount = Convert.ToInt32(row["sonnum"]);
                }
            }
            itemCount = recordCount;
            IHashObject item = new HashObject();
            string name = string.Empty;
            if (table1.Rows.Count >= 1)
            {
                DataRow row = table1.Rows[table1.Rows.Count - 1];
                // Copies columns from index 1 up to TableColumnCount-4 out of the last row,
                // skipping column 0. Each cell must be a non-null decimal or the cast throws.
                for (int i = 1; i < this.TableColumnCount-3; i++)
                {
                    name = table1.Columns[i].ColumnName;
                    item[name] = (decimal)row[name];
                }
            }
            return item;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // The summary holds every key from GetSumData, plus the extra count from GetBaseCount
            // under _customercount.
            IHashObject data = GetSumData();
            foreach (KeyValuePair<string, object> pair in data)  
            {
                items.Add(pair.Key, pair.Value);
            }
            items.Add("_customercount", GetBaseCount());
        }

        #region IPagerDataColumnExpands 成员

        public void ExpandColumns(ColumnExpandInfoList list)
        {
            // Groups are added in this order: profit, subtotal, expense, income. Each group is
            // filled by ExpandColumn.
            ExpandColumn(list.Add("利润"));
            ExpandColumn(list.Add("小计"));
            ExpandColumn(list.Add("费用"));
            ExpandColumn(list.Add("收入"));
        }

        public void ExpandColumn(ColumnExpandInfo info)
        {
            string fields = string.Empty;
            string atypename = string.Empty;
                // Walks the same column range as DoSum and assigns columns by name. 收入 takes names
                // starting with "g" plus payed. 费用 takes names starting with "e" plus unpayed. 利润
                // takes profit, and 小计 takes income and outcome. A column whose display name is
                // already in the group's captions is skipped, so only the first column with a
                // given name appears.
                for (int i = cCustomerColumnStartIndex; i < this.TableColumnCount-3; i++)
                {
                    fields = table.Columns[i].ColumnName;
                    if (info.Name == "收入")
                    {
                        if (AppUtils.Left(fields, 1) == "g"|| fields == "payed")
                        {
                            atypename = GetAtypeFullName(fields);
                            if (info.Captions.Contains(atypename))
                                continue;
                            info.Captions.Add(atypename);
                            info.DataFields.Add(fields);
                        }
                    }
                    else if (info.Name == "费用")
                    {
                        if (AppUtils.Left(fields, 1) == "e" || fields == "unpayed")
                        {
                            atypename = GetAtypeFullName(fields); 
                            if (info.Captions.Contains(atypename))
                                continue;
                            info.Captions.Add(atypename);
                            info.DataFields.Add(fields);
                        } 
                    }
                    else if (info.Name == "利润")
                    {
                        if (fields == "profit")
                        {
                            atypename = GetAtypeFullName(fields);
                            if (info.Captions.Contains(atypename))
                               continue;
                            info.Captions.Add(atypename);
                            info.DataFields.Add(fields);
                        }
                    }
                    else if (info.Name == "小计")
                    {
                        if ((fields == "income" || fields == "outcome"))
                        {
                            atypename = GetAtypeFullName(fields);
                            if (info.Captions.Contains(atypename))
                                continue;
                            info.Captions.Add(atypename);
                            info.DataFields.Add(fields);
                        }
                    }
                    
                }
        }
        #endregion

        public static string GetAtypeFullName(string TypeId)
        {
            // Five column names map to fixed captions. Any other name has its first character
            // dropped and the rest looked up in Ac_Items. Example: "g123" looks up nId 123. This
            // means one database query per account column.
            if (TypeId == "income")
            {
                return "收入类小计";
            }
            else if (TypeId == "outcome")
            {
                return "费用类小计";
            }
            else if (TypeId == "payed")
            {
                return "收回赊货金额";
            }
            else if (TypeId == "unpayed")
            {
                return "未收赊货金额";
            }
            else if (TypeId == "profit")
            {
                return "利润";
            }
            else
            {
                if (TypeId == string.Empty)
                    return string.Empty;
                string aitemid = AppUtils.Right(TypeId, TypeId.Length - 1);
                using (DbHelper da = AppUtils.CreateDbHelper())
                {
                    da.AddParameter("@nId", aitemid);
                    DataRow row = da.ExecuteFirstRowSQL("select fullname from Ac_Items where nId=@nId");
                    if (row != null)
                    {
                        return row["fullname"].ToString();
                    }
                    else
                    {
                        // An id with no matching Ac_Items row yields an empty caption.
                        return "";
                    }
                }
            }
        }
        //往来单位部信息统计。
        public int GetBaseCount()
        {
             IHashObject queryParams = new HashObject();
             // The new HashObject is discarded at once. The writes below go to the data source's
             // own parameters, so htotalpage stays 1 until the next DoQuery resets it.
             queryParams = this.queryParams;
             queryParams["hpage"] = 1;
             queryParams["htotalpage"] = 1;
             DataTable data= null;
             data = AppUtilsFunction.ExecuteProcedure("Web_EmpIncQuery", queryParams);
             if (data != null)
                 return Convert.ToInt32(data.Rows[0][0]);
             return 0;
        }
    }
}
