/*
 * Pager data source for the continuous-print detail grid. DoQuery runs
 * Web_QueryContinuousPrintDetail, moves the sale total into total, masks prices the user may not
 * see and builds an assistant-unit text for each row. GetCustomData then appends per-detail custom
 * values, product base-info fields and computed expression columns. ExpandColumn reads the same
 * grid configuration (element 9ad635a4_Grid_0) to tell the grid which extra captions and data
 * fields to show, and it records numeric expression columns in datafileds for AddSummaryItems. The
 * column names GetCustomData creates ("ColumnExpression" plus caption, "datastr" plus caption) are
 * the ones ExpandColumn announces, so the two must be changed together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script.UI;
using System.Data;
using Galbenia.XiWa.Script.Internal;
using System.Collections;
using Galbenia.Common;
namespace CarpaServer.Vch
{
    [Serializable]
    public class ContinuousPrint2 : XWDbPagerDataSource, IPagerDataColumnExpand, IPagerDataInternalSummary
    {
        /// <summary>
        /// ExpandColumn fills this list with the numeric expression columns, and AddSummaryItems
        /// reads it. It holds only what ExpandColumn has already added on this instance.
        /// </summary>
        List<string> datafileds = new List<string>();
        public ContinuousPrint2(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The page parameters go to the procedure unchanged, with no keys added.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The total/discounttotal swap runs before masking, so the masked total is the sale
            // total.
            DataTable dt = GetResultDataTable(AppUtilsFunction.ExecuteProcedure("Web_QueryContinuousPrintDetail", queryParams));
            foreach (DataRow row in dt.Rows)
            {
                // Masking and the unit text apply only to rows with a non-empty mqty. A DBNull
                // mqty gives an empty string and skips both.
                if (row["mqty"].ToString().Length > 0)
                {
                    // Price and amount columns are replaced with "****" only for cost-sale rows,
                    // and only when the user lacks the cost-price permission.
                    if (!Limit.LIMIT_CHECKCOSTPRICE && row["costsale"].ToString() == "1")
                    {
                        row["curmsaleprice"] = "****";
                        row["nsaletotal"] = "****";
                        row["nsaleprice"] = "****";
                        row["curmdiscountprice"] = "****";
                        row["total"] = "****";
                        row["ntotal"] = "****";
                        row["curmtaxprice"] = "****";
                        row["ntaxtotal"] = "****";
                        row["ntaxmoney"] = "****";
                        row["discounttotal"] = "****";
                        row["taxmoney"] = "****";
                        row["taxtotal"] = "****";
                    }
                    // For grid type 1 the discount columns are blanked, which also overwrites a
                    // "****" mask on curmdiscountprice and ntotal.
                    if (UserConfig.Gridtype == 1)
                    {
                        row["discount"] = "";
                        row["curmdiscountprice"] = "";
                        row["ntotal"] = "";
                    }
                    // When the main unit equals the base unit, the text is just the quantity
                    // followed by that unit.
                    if (row["munit"].ToString() == row["unit"].ToString())
                    {
                        row["assistantunit"] = BillUtils.ReplaceZero(row["mqty"].ToString()) + row["munit"].ToString();
                    }
                    else
                    {
                        // flag holds the fractional part of mqty, because the int cast truncates.
                        // For example, 2.5 gives 0.5 and 3 gives 0.
                        decimal flag = decimal.Parse(row["mqty"].ToString()) - (int)decimal.Parse(row["mqty"].ToString());
                        // Any mqty below 1, including a negative one, is shown as the base
                        // quantity and base unit instead.
                        if (decimal.Parse(row["mqty"].ToString()) < 1)
                            row["assistantunit"] = BillUtils.ReplaceZero(row["qty"].ToString()) + row["unit"].ToString();
                        else if (flag == 0)
                            row["assistantunit"] = BillUtils.ReplaceZero(row["mqty"].ToString()) + row["munit"].ToString();
                        else
                        {
                            // A mixed quantity is shown as whole main units plus the remainder in
                            // base units. For example, mqty 2.5 with munitrate 12 gives 2 of
                            // munit, then (0.5 × 12) rounded to 4 places, so 6, passed through
                            // ReplaceZero, of unit.
                            row["assistantunit"] = (int)decimal.Parse(row["mqty"].ToString()) + row["munit"].ToString() +
                                BillUtils.ReplaceZero(Math.Round((decimal.Parse(row["mqty"].ToString()) - (int)decimal.Parse(row["mqty"].ToString())) * decimal.Parse(row["munitrate"].ToString()), 4).ToString()) + row["unit"].ToString();
                        }


                    }
                }
                // nocompleteqty is cleared on every row, whether or not mqty was set.
                row["nocompleteqty"] = DBNull.Value;
                // Without an nunit, the row's unitrate is cleared so that no rate appears with no
                // unit.
                if (row["nunit"].ToString().Length == 0)
                {
                    row["unitrate"] = DBNull.Value;
                }
            }

            ///加载自定义栏目值
            GetCustomData(dbHelper, dt);

            return dt;
        }

        /// <summary>
        /// 加载自定义栏目值
        /// </summary>
        /// <param name="billdetails"></param>
        private DataTable GetCustomData(DbHelper dbHelper, DataTable billdetails)
        {
            // Entries are "detail id,column name,value" strings, split back on ',' when each row
            // is filled.
            ArrayList customcolnames = new ArrayList();

            for (int n = 0; n < billdetails.Rows.Count; n++)
            {

                // The custom-data procedure is called once for each detail row, with that row's
                // bill number and bill type.
                dbHelper.AddParameter("@BillNumberId", billdetails.Rows[n]["billnumberid"]);
                dbHelper.AddParameter("@BillType", billdetails.Rows[n]["billtype"]);
                dbHelper.AddParameter("@WhichCustom", "2");

                // WhichCustom is always "2" for this grid.
                DataTable custom = dbHelper.ExecuteProcedure("GP_GetCustomData");

                for (int j = 0; j < custom.Rows.Count; j++)
                {
                    // Only custom rows whose detailid equals this detail row's id are used. Other
                    // details of the same bill are matched when their own row comes up.
                    if (custom.Rows[j]["detailid"].ToString() == billdetails.Rows[n]["id"].ToString())
                    {
                        // The first four result columns are skipped. Every column from index 4 on
                        // is treated as a custom value column.
                        for (int k = 4; k < custom.Columns.Count; k++)
                        {
                            // A new DataColumn has the string type by default, so custom values
                            // are stored as text.
                            if (!billdetails.Columns.Contains(custom.Columns[k].ColumnName))
                            {
                                billdetails.Columns.Add(new DataColumn(custom.Columns[k].ColumnName));
                                customcolnames.Add(billdetails.Rows[n]["id"].ToString() + "," + custom.Columns[k].ColumnName + "," + custom.Rows[j][custom.Columns[k].ColumnName].ToString());
                            }

                            // The entry added when the column was created is found here, so each
                            // id/column/value triple is stored only once.
                            if (!customcolnames.Contains(billdetails.Rows[n]["id"].ToString() + "," + custom.Columns[k].ColumnName + "," + custom.Rows[j][custom.Columns[k].ColumnName].ToString()))
                            {
                                customcolnames.Add(billdetails.Rows[n]["id"].ToString() + "," + custom.Columns[k].ColumnName + "," + custom.Rows[j][custom.Columns[k].ColumnName].ToString());
                            }
                        }

                    }
                }
            }

            List<string> dynamiccolumnlist = new List<string>();
            string profileKey = AppUtils.Md5Encrypt(UserInfo.ConnectionString.ToString());
            // The dynamic column configuration is read only when exactly one config row exists for
            // this grid. With none, or with several, no expression columns are added.
            DataTable dymolist = AppUtilsFunction.ExecuteSQL("select * from CustomFieldData where configKind='grid' and elementid ='9ad635a4_Grid_0'");
            if (dymolist.Rows.Count == 1)
            {
                Galbenia.Web.Ajax.JavaScriptSerializer serializer = Galbenia.Web.Ajax.JavaScriptSerializer.CreateInstance();
                IHashObject config = serializer.Deserialize<IHashObject>(dymolist.Rows[0]["content"].ToString());
                // DynamicColumns maps each property name to its column settings. The config must
                // contain this key.
                IHashObject dynamiccollist = (IHashObject)config["DynamicColumns"];
                int c = 0;
                foreach (string propertyname in dynamiccollist.Keys)
                {
                    IHashObject cols;
                    string propertyName;
                    propertyName = propertyname;
                    c = c + 1;
                    cols = (IHashObject)dynamiccollist[propertyName];
                    // Only visible columns that have a non-empty ColumnExpression become computed
                    // columns.
                    if (cols.GetValue<bool>("IsVisible"))
                    {
                        if (cols.GetValue<string>("ColumnExpression", "").ToString().Length > 0)
                        {
                            // Because the column is named by its caption, only the first visible
                            // expression for a given caption is computed.
                            if (!billdetails.Columns.Contains("ColumnExpression" + cols.GetValue<string>("Caption")))
                            {
                                billdetails.Columns.Add(new DataColumn("ColumnExpression" + cols.GetValue<string>("Caption")));
                                // Each entry is "column#expression#scale", split on '#' when the
                                // rows are filled.
                                dynamiccolumnlist.Add("ColumnExpression" + cols.GetValue<string>("Caption") + "#" + cols.GetValue<string>("ColumnExpression") + "#" + cols.GetValue<string>("DecimalScale"));
                            }
                        }
                    }


                }
            }

            // The same grid id supplies CustomColumnCaptions, whose values name the product fields
            // to copy in.
            IHashObject data = GridConfig.LoadData("9ad635a4_Grid_0");
            // This call loads the ptype base-info cache before it is read through the profile
            // below.
            XWPagerDataSourceHelper.GetBaseInfoCache(XWProfileCache.Current, "ptype");
            XWProfileCache profile = XWProfileCache.Current;
            XWBaseInfoCache cache = profile.GetBaseInfoCache("ptype");
            Hashtable baseInfo = cache.BaseInfoCache;

            // Each row gets, in this order, its product fields, then its custom values, then its
            // expression results.
            for (int i = 0; i < billdetails.Rows.Count; i++)
            {
                if (data != null)
                {
                    foreach (DictionaryEntry entry in baseInfo)
                    {
                        // baseInfo is scanned in full for every row, comparing keys as strings
                        // with the row's ptypeid.
                        if (entry.Key.ToString() == billdetails.Rows[i]["ptypeid"].ToString())
                        {
                            IHashObject ptypecol = (IHashObject)baseInfo[entry.Key];

                            if (data.ContainsKey("CustomColumnCaptions"))
                            {
                                IHashObject customcaptions = (IHashObject)((HashObject)data)["CustomColumnCaptions"];

                                foreach (string key in customcaptions.Keys)
                                {
                                    // A caption key is split on '$', and its last non-empty part
                                    // is taken as the field name in the product record. For
                                    // example, "x$fullname" reads ptypecol["fullname"].
                                    string[] keyvalue = key.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries);
                                    string realkey = keyvalue[keyvalue.Length - 1];
                                    if (!billdetails.Columns.Contains("datastr" + customcaptions[key].ToString()))
                                    {
                                        billdetails.Columns.Add(new DataColumn("datastr" + customcaptions[key].ToString()));
                                    }
                                    // The product field is stored under "datastr" plus the caption
                                    // text, the same name ExpandColumn gives the grid.
                                    billdetails.Rows[i]["datastr" + customcaptions[key].ToString()] = ptypecol[realkey];

                                }
                            }
                        }
                    }
                }
                // Expressions run after this row's "datastr" and custom values are set.
                foreach (string custitem in customcolnames)
                {
                    // The limit of 3 keeps any commas inside the value in ct[2]. The id and the
                    // column name must not contain commas.
                    string[] ct = custitem.Split(new char[] { ',' }, 3);
                    if (ct[0] == billdetails.Rows[i]["id"].ToString())
                        billdetails.Rows[i][ct[1]] = ct[2];
                }
                foreach (string item in dynamiccolumnlist)
                {
                    string value;
                    value = item;
                    // rvalue[0] is the target column, rvalue[1] the expression and rvalue[2] the
                    // decimal scale.
                    string[] rvalue = value.Split('#');
                    XWColumnExpression expression = new XWColumnExpression(rvalue[1]);
                    object columnvalue = expression.Evaluate(billdetails.Rows[i]);
                    // A result that does not parse as decimal, such as the "****" of a masked
                    // price, is written as it is. DecimalScale must parse as int. For example,
                    // 3.14159 with scale 2 gives 3.14.
                    decimal parsedvalue;
                    if (columnvalue != null && decimal.TryParse(columnvalue.ToString(), out parsedvalue))
                        billdetails.Rows[i][rvalue[0]] = NumberUtils.Round(parsedvalue, int.Parse(rvalue[2]));
                    else if (columnvalue is string)
                        billdetails.Rows[i][rvalue[0]] = columnvalue;


                }
            }
            // The same table is changed in place and also returned, while DoQuery uses the changes
            // made in place.
            return billdetails;
        }

        /// <summary>
        /// Summary totals are requested by column name. Numeric expression columns are added only
        /// if ExpandColumn has already filled datafileds.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("sharefee");
            items.Add("qty");
            items.Add("total");
            items.Add("discounttotal");
            items.Add("taxtotal");
            items.Add("mqty");
            items.Add("nsaletotal");
            items.Add("nqty");
            items.Add("ntotal");
            items.Add("ntaxmoney");
            items.Add("ntaxtotal");
            items.Add("discounttotal");
            items.Add("taxmoney");
            items.Add("taxtotal");
            
            // Each computed column that ExpandColumn marked as integer, price or amount type is
            // summed too.
            foreach (string str in datafileds)
            {
                items.Add(str);
            }
        }
        /// <summary>
        /// The swap works in place on every row. For example, total 100 and saletotal 90 become
        /// total 90 and discounttotal 100.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            //原来  total为优惠前总金额 现改为  total为销售金额 但仍取优惠前总金额
            foreach (DataRow dr in dt.Rows)
            {
                var saletotal = dr["total"];
                dr["total"] = dr["saletotal"];
                dr["discounttotal"] = saletotal;
            }
            return dt;
        }

        public void ChangeAssistantUnit(DataRow data)
        {
            // Returns without change when either unit name is empty or the rate is zero, which
            // also rules out dividing by zero below.
            if (string.IsNullOrEmpty(data["unit1"] as string) || string.IsNullOrEmpty(data["unit2"] as string) || Convert.ToDecimal(data["unitrate1"]) == 0)
                return;
            // The direct cast needs unitrate1 to be stored as a decimal, or it throws.
            decimal tronitrate1 = (decimal)data["unitrate1"];
            // unitrelation reads as 1, unit2, "=", the rate with up to 4 decimals, then unit1.
            data["unitrelation"] = string.Format("{0}{1}{2}{3}{4}", "1", data["unit2"], "=", NumberUtils.Format(tronitrate1, 0, 4), data["unit1"]);
            decimal rolanum;
            decimal asroiuqty;
            decimal asremainder;
            // When isunit2 is 0, qty is counted in unit1 and is split into whole unit2 amounts
            // plus a unit1 remainder.
            if (Convert.ToDecimal(data["isunit2"]) == 0)
            {
                //isunit2　1时有2个单位
                if (Convert.ToDecimal(data["qty"]) >= 0)
                {
                    // For example, qty 25 with rate 12 gives floor(2.083) = 2 whole unit2.
                    rolanum = Math.Floor(Convert.ToDecimal(data["qty"]) / (Convert.ToDecimal(data["unitrate1"])));
                }
                else
                {
                    // A negative qty is truncated toward zero. For example, -25 with rate 12 gives
                    // -2, not -3.
                    rolanum = -1 * Math.Floor(-1 * Convert.ToDecimal(data["qty"]) / (Convert.ToDecimal(data["unitrate1"])));
                }
                asroiuqty = AppUtils.Round(Convert.ToDecimal(data["qty"]) / (Convert.ToDecimal(data["unitrate1"])), 4);
                // The remainder keeps the sign of qty. For example, 25 - 2 × 12 = 1, and -25 gives
                // -1.
                asremainder = Convert.ToDecimal(data["qty"]) - rolanum * Convert.ToDecimal(data["unitrate1"]);
            }
            else
            {
                // Here qty is already in unit2, and Math.Floor rounds down even for negatives. For
                // example, -2.5 gives -3.
                rolanum = Math.Floor(Convert.ToDecimal(data["qty"]));
                asroiuqty = Convert.ToDecimal(data["qty"]);
                // The fractional unit2 part is converted to unit1. For example, qty 2.5 with rate
                // 12 gives 0.5 × 12 = 6, and -2.5 gives (−2.5 + 3) × 12 = 6.
                asremainder = AppUtils.Round((Convert.ToDecimal(data["qty"]) - rolanum) * Convert.ToDecimal(data["unitrate1"]), 4);
            }
            // The "0.####" format drops trailing zeros. For example, 25 with rate 12 gives "2",
            // unit2, "1", unit1.
            data["assistantunit"] = string.Format("{0}{1}{2}{3}", rolanum, data["unit2"], asremainder.ToString("0.####"), data["unit1"]);
            // This text is the total in unit2 alone. For example, 25 with rate 12 gives "2.0833"
            // followed by unit2.
            data["assistantunit1"] = string.Format("{0}{1}", asroiuqty.ToString("0.####"), data["unit2"]);
        }

        /// <summary>
        /// Every caption added here is paired with one data field, so both lists stay the same
        /// length and in the same order.
        /// </summary>
        public void ExpandColumn(ColumnExpandInfo info)
        {
            IHashObject data = GridConfig.LoadData("9ad635a4_Grid_0");
            // The expanded column group always carries the name "test1".
            info.Name = "test1";
            string profileKey = AppUtils.Md5Encrypt(UserInfo.ConnectionString.ToString());
            DataTable dymolist = AppUtilsFunction.ExecuteSQL("select * from CustomFieldData where configKind='grid' and elementid ='9ad635a4_Grid_0'");
            if (dymolist.Rows.Count == 1)
            {
                Galbenia.Web.Ajax.JavaScriptSerializer serializer = Galbenia.Web.Ajax.JavaScriptSerializer.CreateInstance();
                IHashObject config = serializer.Deserialize<IHashObject>(dymolist.Rows[0]["content"].ToString());
                IHashObject dynamiccollist = (IHashObject)config["DynamicColumns"];
                int c = 0;
                foreach (string propertyname in dynamiccollist.Keys)
                {
                    IHashObject cols;
                    c = c + 1;
                    cols = (IHashObject)dynamiccollist[propertyname];
                    if (cols.GetValue<bool>("IsVisible"))
                    {
                        if (cols.GetValue<string>("ColumnExpression", "").ToString().Length > 0)
                        {
                            info.Captions.Add(cols.GetValue<string>("Caption"));
                            // A DisplayField overrides the "ColumnExpression" plus caption column
                            // that GetCustomData fills.
                            if (cols.GetValue<string>("DisplayField", "").ToString().Length > 0)
                                info.DataFields.Add(cols.GetValue<string>("DisplayField", ""));
                            else
                                info.DataFields.Add("ColumnExpression" + cols.GetValue<string>("Caption"));
                            // Only these three type names mark a computed column for summing in
                            // AddSummaryItems.
                            if (cols.GetValue<string>("TypeName") == "整数" || cols.GetValue<string>("TypeName") == "单价" || cols.GetValue<string>("TypeName") == "金额")
                                datafileds.Add("ColumnExpression" + cols.GetValue<string>("Caption"));
                        }
                        else
                        {
                            // For a column that has no expression, the settings must contain
                            // ColumnKind. Kind "2" binds to its DisplayField, and any other kind
                            // binds to the property name itself.
                            if (((IHashObject)dynamiccollist[propertyname])["ColumnKind"].ToString() == "2")
                            {
                                info.Captions.Add(cols.GetValue<string>("Caption"));
                                info.DataFields.Add(cols.GetValue<string>("DisplayField"));

                            }
                            else
                            {
                                info.Captions.Add(cols.GetValue<string>("Caption"));
                                info.DataFields.Add(propertyname);
                            }
                        }
                    }
                }
            }

            // Each custom caption binds to the "datastr" column that GetCustomData fills from the
            // product cache.
            if (data != null)
            {
                if (data.ContainsKey("CustomColumnCaptions"))
                {
                    IHashObject customcaptions = (IHashObject)((HashObject)data)["CustomColumnCaptions"];
                    foreach (string key in customcaptions.Keys)
                    {
                        info.Captions.Add(customcaptions[key].ToString());
                        info.DataFields.Add("datastr" + customcaptions[key].ToString());


                    }
                }
            }
        }
    }

}
