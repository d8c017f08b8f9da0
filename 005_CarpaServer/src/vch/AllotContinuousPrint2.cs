/*
 * Pager data source for continuous allot printing, which also tells the grid which extra columns
 * to show. DoQuery runs Web_QueryAllotContinuousPrintDetail and builds a display text in
 * assistantunit for each row. GetCustomData then adds per-bill custom fields and product custom
 * fields as new columns. ExpandColumn declares the matching captions and data fields from the same
 * grid configuration key, so the column names written by GetCustomData and listed by ExpandColumn
 * must agree, as datastr plus caption. ChangeAssistantUnit formats a single row for the
 * unit1/unit2 scheme.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script.UI;
using CarpaServer;

//发货单打印
namespace CarpaServer.Vch
{
    [Serializable]
    public class AllotContinuousPrint2 : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        public AllotContinuousPrint2(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt = GetResultDataTable(AppUtilsFunction.ExecuteProcedure("Web_QueryAllotContinuousPrintDetail", queryParams));
            decimal fps;
            //换算单位和辅助单位 数字取整
            foreach (DataRow item in dt.Rows)
            {
                // Rows with an empty mqty keep whatever assistantunit the procedure returned.
                if (item["mqty"].ToString().Length > 0)
                {
                    // When the two units match, no split is needed and mqty is shown with munit.
                    if (item["munit"].ToString() == item["unit"].ToString())
                    {
                        item["assistantunit"] = BillUtils.ReplaceZero(item["mqty"].ToString()) + item["munit"].ToString();
                    }
                    else
                    {
                        // fps is the fractional part of mqty; the int cast truncates toward zero.
                        fps = decimal.Parse(item["mqty"].ToString()) - (int)decimal.Parse(item["mqty"].ToString());
                        // Below 1 of the larger unit, the row falls back to qty in the base unit;
                        // a whole mqty is shown in munit alone.
                        if (decimal.Parse(item["mqty"].ToString()) < 1)
                            item["assistantunit"] = BillUtils.ReplaceZero(item["qty"].ToString()) + item["unit"].ToString();
                        else if (fps == 0)
                            item["assistantunit"] = BillUtils.ReplaceZero(item["mqty"].ToString()) + item["munit"].ToString();
                        else
                        {
                            // Otherwise the whole part in munit is followed by the fraction
                            // converted by munitrate, rounded to 4 places, in unit; e.g. mqty 2.5
                            // with munitrate 12 gives 2, munit, 6, unit.
                            item["assistantunit"] = (int)decimal.Parse(item["mqty"].ToString()) + item["munit"].ToString() + BillUtils.ReplaceZero(Math.Round((decimal.Parse(item["mqty"].ToString()) - (int)decimal.Parse(item["mqty"].ToString())) * decimal.Parse(item["munitrate"].ToString()), 4).ToString()) + item["unit"].ToString();
                        }
                    }
                }
            }
            //获取自定义项数据
            GetCustomData(dbHelper, dt);

            return dt;
        }
        /// <summary>
        /// 获取自定义项数据
        /// </summary>
        private DataTable GetCustomData(DbHelper dbHelper, DataTable billdetails)
        {
            // arr collects billnumberid,column,value strings across all bills, and the Contains
            // check keeps each exact triple only once.
            ArrayList arr = new ArrayList();
            for (int j = 0; j < billdetails.Rows.Count; j++)
            {
                // Parameters are added for each detail row and the procedure runs once per row, so
                // a bill with several rows is queried several times.
                dbHelper.AddParameter("@BillNumberId", billdetails.Rows[j]["billnumberid"]);
                dbHelper.AddParameter("@BillType", billdetails.Rows[j]["billtype"]);
                dbHelper.AddParameter("@WhichCustom", "2");
                DataTable dt = dbHelper.ExecuteProcedure("GP_GetCustomData");

                //组合自定义项  判断是否在Grid网格上添加
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Columns before index 4 of the procedure result are skipped; each later
                    // column is a custom field and becomes a string column on billdetails if it is
                    // absent.
                    for (int n = 4; n < dt.Columns.Count; n++)
                    {
                        if (!billdetails.Columns.Contains(dt.Columns[n].ColumnName))
                        {
                            billdetails.Columns.Add(new DataColumn(dt.Columns[n].ColumnName));
                        }
                        if (!arr.Contains(billdetails.Rows[j]["billnumberid"].ToString() + "," + dt.Columns[n].ColumnName + "," + dt.Rows[i][dt.Columns[n].ColumnName].ToString()))
                        {
                            arr.Add(billdetails.Rows[j]["billnumberid"].ToString() + "," + dt.Columns[n].ColumnName + "," + dt.Rows[i][dt.Columns[n].ColumnName].ToString());
                        }
                    }
                }
                //遍历数组 将自定义项按billnumberid加入datatable
                for (int i = 0; i < billdetails.Rows.Count; i++)
                {
                    // After each query, every accumulated entry is applied to every row of the
                    // same bill, so a later entry for the same bill and column overwrites an
                    // earlier one.
                    foreach (string str in arr)
                    {
                        // Splitting into at most 3 parts keeps any commas inside the value in the
                        // last part.
                        string[] strarr = str.Split(new char[] { ',' }, 3);
                        if (strarr[0] == billdetails.Rows[i]["billnumberid"].ToString())
                            billdetails.Rows[i][strarr[1]] = strarr[2];
                    }
                }
            }
            /////////////////////追加自定义列代码--针对datastr//////////////////
            GridConfigData gridConfigData = GridConfig.LoadData("33acb4b_Grid_0");
            // Without a saved grid configuration, the product custom fields are skipped.
            if (gridConfigData != null)
            {
                //获取商品资料自定义
                Galbenia.XiWa.Script.Internal.XWPagerDataSourceHelper.GetBaseInfoCache(XWProfileCache.Current, "ptype");

                // BaseInfoCache maps product ids to product entities; each row finds its entity by
                // comparing the key text with ptypeid.
                XWBaseInfoCache baseinfoCache = XWProfileCache.Current.GetBaseInfoCache("ptype");
                //得到所有商品
                System.Collections.Hashtable hashtable = baseinfoCache.BaseInfoCache;
                //将自定义项目有内容的赋值到billdetails上
                for (int i = 0; i < billdetails.Rows.Count; i++)
                {
                    foreach (System.Collections.DictionaryEntry de in hashtable)
                    {
                        if (de.Key.ToString() == billdetails.Rows[i]["ptypeid"].ToString())
                        {
                            IHashObject hashObject1 = (IHashObject)hashtable[de.Key];  //自定义项实体
                            //如果content包含自定义列
                            if (gridConfigData.ContainsKey("CustomColumnCaptions"))
                            {
                                IHashObject hashObject = (IHashObject)((HashObject)gridConfigData)["CustomColumnCaptions"];
                                foreach (string str in (hashObject).Keys)
                                {
                                    // The field id is the last $-separated segment of the caption
                                    // key, e.g. key a$b$12 with caption Color writes the product's
                                    // value under 12 into column datastrColor.
                                    string[] strNew = str.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
                                    string strID = strNew[strNew.Length - 1];
                                    // The column name comes from the caption text, which
                                    // ExpandColumn also uses, so the written and declared columns
                                    // match.
                                    if (!billdetails.Columns.Contains("datastr" + hashObject[str].ToString()))
                                    {
                                        billdetails.Columns.Add(new DataColumn("datastr" + hashObject[str].ToString()));
                                    }
                                    billdetails.Rows[i]["datastr" + hashObject[str].ToString()] = hashObject1[strID];
                                }
                            }
                        }
                    }
                }
            }
            return billdetails;
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Only these four columns are summed by the pager.
            items.Add("qty");
            items.Add("total");
            items.Add("mqty");
            items.Add("nqty");
        }

        #region IPagerDataSource 成员

        /// <summary>
        /// Returns the table unchanged; DoQuery passes the procedure result through it.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }

        /// <summary>
        /// 换算辅助单位数据
        /// </summary>
        public void ChangeAssistantUnit(DataRow data)
        {
            // Nothing is written when either unit is empty or the rate is zero, which also keeps
            // the divisions by unitrate1 below from dividing by zero.
            if (string.IsNullOrEmpty(data["unit1"] as string) || string.IsNullOrEmpty(data["unit2"] as string) || Convert.ToDecimal(data["unitrate1"]) == 0)
                return;
            // This unboxing cast needs the stored value to be a decimal, unlike the Convert calls
            // around it.
            decimal unitrate = (decimal)data["unitrate1"];
            // unitrelation reads as 1 of unit2 equals the rate of unit1, e.g. 1box=12pc.
            data["unitrelation"] = string.Format("{0}{1}{2}{3}{4}", "1", data["unit2"], "=", NumberUtils.Format(unitrate, 0, 4), (data["unit1"] as string));
            decimal moveqty;
            decimal notMoveqty;
            decimal remainder;
            // With isunit2 0, qty is in unit1 and moveqty is the whole number of unit2, found by
            // flooring the magnitude. E.g. qty 30 with rate 12 gives moveqty 2, remainder 6 and
            // notMoveqty 2.5, while qty -30 gives -2 and -6.
            if (Convert.ToDecimal(data["isunit2"]) == 0)//为0表示不用编辑
            {
                if (Convert.ToDecimal(data["qty"]) >= 0)
                {
                    moveqty = Math.Floor(Convert.ToDecimal(data["qty"]) / Convert.ToDecimal(data["unitrate1"]));
                }
                else
                {
                    moveqty = -1 * Math.Floor((-1 * Convert.ToDecimal(data["qty"]) / Convert.ToDecimal(data["unitrate1"])));
                }
                notMoveqty = AppUtils.Round((Convert.ToDecimal(data["qty"]) / Convert.ToDecimal(data["unitrate1"])), 4);
                remainder = Convert.ToDecimal(data["qty"]) - moveqty * Convert.ToDecimal(data["unitrate1"]);
            }
            else
            {
                // Otherwise qty is already in unit2 and Math.Floor rounds negatives down, e.g. qty
                // 2.5 with rate 12 gives 2 and 6, but -2.5 gives -3 with remainder 6.
                moveqty = Math.Floor(Convert.ToDecimal(data["qty"]));
                notMoveqty = Convert.ToDecimal(data["qty"]);
                remainder = AppUtils.Round((Convert.ToDecimal(data["qty"]) - moveqty) * Convert.ToDecimal(data["unitrate1"]), 4);
            }

            // assistantunit shows whole unit2 plus leftover unit1, e.g. 2box6pc, and
            // assistantunit1 shows the decimal unit2 count, e.g. 2.5box; the 0.#### format keeps
            // at most four decimals without trailing zeros.
            data["assistantunit"] = string.Format("{0}{1}{2}{3}", moveqty, data["unit2"],
                   remainder.ToString("0.####"), data["unit1"]);
            data["assistantunit1"] = string.Format("{0}{1}", notMoveqty.ToString("0.####"), data["unit2"]);
        }
        #endregion
        #region IPagerDataColumnExpand 成员
        /// <summary>
        /// 扩展列
        /// </summary>
        public void ExpandColumn(ColumnExpandInfo info)
        {
            // The same grid configuration key is read here and in GetCustomData.
            info.Name = "test1";
            //如果content包含自定义列
            GridConfigData gridConfigData = GridConfig.LoadData("33acb4b_Grid_0");
            DataTable dtCustomFieldData = AppUtilsFunction.ExecuteSQL("select * from CustomFieldData where configKind='grid' and elementid ='33acb4b_Grid_0'");
            // Dynamic columns are declared only when exactly one CustomFieldData row exists for
            // this grid; its content JSON holds DynamicColumns, whose keys serve as data fields.
            if (dtCustomFieldData.Rows.Count == 1)
            {
                JavaScriptSerializer serializer = JavaScriptSerializer.CreateInstance();
                IHashObject hashObject = serializer.Deserialize<IHashObject>(dtCustomFieldData.Rows[0]["content"].ToString());
                IHashObject hashObject_DynamicColumns = (IHashObject)((hashObject))["DynamicColumns"];
                foreach (string str in (hashObject_DynamicColumns).Keys)
                {
                    IHashObject DynamicColumnsChild = (IHashObject)((hashObject_DynamicColumns))[str];
                    if (DynamicColumnsChild.GetValue<bool>("IsVisible"))
                    {
                        // ColumnKind 2 binds to the entry's DisplayField, and other kinds bind to
                        // the key itself; columns that are not visible are skipped.
                        if (DynamicColumnsChild["ColumnKind"].ToString() == "2")//字典   
                        {
                            info.Captions.Add(DynamicColumnsChild.GetValue<string>("Caption"));
                            info.DataFields.Add(DynamicColumnsChild.GetValue<string>("DisplayField"));
                        }
                        else
                        {
                            info.Captions.Add(DynamicColumnsChild.GetValue<string>("Caption"));
                            info.DataFields.Add(str);
                        }
                    }
                }
            }
            // Custom captions are appended after the dynamic columns, each bound to datastr plus
            // its caption, the column that GetCustomData fills.
            if (gridConfigData != null)
            {
                if (gridConfigData.ContainsKey("CustomColumnCaptions"))
                {
                    IHashObject hashObject = (IHashObject)((HashObject)gridConfigData)["CustomColumnCaptions"];
                    foreach (string str in (hashObject).Keys)
                    {
                        info.Captions.Add(hashObject[str].ToString());
                        info.DataFields.Add("datastr" + hashObject[str].ToString());                     
                    }
                }
            }
        }
        #endregion

    }
}
