/*
 * Supplies a paged product list for a picker page, with an extra nprice column showing the price
 * chosen in the user's input settings. The nested data source runs Web_MultPrintSelectPtype and
 * maps the settings' price value to a column name. It fills nprice only when the matching Limit
 * flag permits that price; otherwise nprice is null for every row. Initialize puts the data source
 * and sysCount into the page context.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Collections;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class ProductSelectorService : PageService
    {
        #region Mocel
        [Serializable]
        public class ProductSelectorParam
        {
            /// <summary>
            /// Serializable holder for four filter strings, each starting empty.
            /// </summary>
            public string fullName = string.Empty;
            public string userCode = string.Empty;
            public string barCode = string.Empty;
            public string flag = string.Empty;
        }

        [Serializable]
        class ProductSelectorDataSource : XWDbPagerDataSource
        {
            public ProductSelectorDataSource(IHashObject param)
                : base(UserInfo.ConnectionString)
            {
                // Each key the procedure reads is passed through CheckSetValue with a default;
                // OperatorId and stypeid default to the logged-in user's values.
                queryParams = param;
                queryParams.CheckSetValue("usercode", "");
                queryParams.CheckSetValue("fullname", "");
                queryParams.CheckSetValue("barcode", "");
                queryParams.CheckSetValue("flag", 0);
                queryParams.CheckSetValue("OperatorId", UserInfo.UserID);
                queryParams.CheckSetValue("stypeid", UserInfo.StypeID);

            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_MultPrintSelectPtype", queryParams);
                InputSettingsHelper helper = new InputSettingsHelper(dbHelper);
                IHashObject data = helper.GetSettings(UserInfo.UserID);
                // The price setting drives the column choice: 0 means no price column, 11 to 13
                // name fixed columns, and any other value picks a numbered presale column.
                string ways = ((IDictionary<string, object>)data)["price"].ToString();
                dt.Columns.Add("nprice", typeof(decimal));
                decimal pricetest;
                Boolean pricePermission = false;
                string pricename = "";
                if (ways != "0")
                {
                    pricename = "preprice" + ways;

                    // For example, 3 gives presaleprice3 and 12 gives topsaleprice; the name
                    // assigned just above is always replaced here.
                    if (ways == "11")
                        pricename = "retailprice";
                    else if (ways == "12")
                        pricename = "topsaleprice";
                    else if (ways == "13")
                        pricename = "lowsaleprice";
                    else
                        pricename = "presaleprice" + ways;
                    // Only the entry whose key equals pricename can be true, and only when its
                    // Limit flag is set. So permission is granted exactly when the chosen column
                    // is one of these thirteen and is allowed. A name with no entry, such as
                    // presaleprice14, leaves permission off.
                    Dictionary<string, bool> IsBoolArray = new Dictionary<string, bool>()
                         {
                            { "presaleprice1", pricename=="presaleprice1" && Limit.LIMIT_DEFAULT_SALEPRICE1},
                            { "presaleprice2", pricename=="presaleprice2" && Limit.LIMIT_DEFAULT_SALEPRICE2},
                            { "presaleprice3", pricename=="presaleprice3" && Limit.LIMIT_DEFAULT_SALEPRICE3},
                            { "presaleprice4", pricename=="presaleprice4" && Limit.LIMIT_DEFAULT_SALEPRICE4},
                            { "presaleprice5", pricename=="presaleprice5" && Limit.LIMIT_DEFAULT_SALEPRICE5},
                            { "presaleprice6", pricename=="presaleprice6" && Limit.LIMIT_DEFAULT_SALEPRICE6},
                            { "presaleprice7", pricename=="presaleprice7" && Limit.LIMIT_DEFAULT_SALEPRICE7},
                            { "presaleprice8", pricename=="presaleprice8" && Limit.LIMIT_DEFAULT_SALEPRICE8},
                            { "presaleprice9", pricename=="presaleprice9" && Limit.LIMIT_DEFAULT_SALEPRICE9},
                            { "presaleprice10", pricename=="presaleprice10" && Limit.LIMIT_DEFAULT_SALEPRICE10},
                            { "retailprice", pricename=="retailprice" && Limit.LIMIT_DEFAULT_RETAILPRICE},
                            { "topsaleprice", pricename=="topsaleprice" && Limit.LIMIT_DEFAULT_TOPSALEPRICE},
                            { "lowsaleprice", pricename=="lowsaleprice" && Limit.LIMIT_DEFAULT_LOWSALEPRICE},
                         };
                    if (CheckBool(IsBoolArray))
                    {
                        pricePermission = true;
                    }
                }
                // pricename is only read when permission is on, so it is never empty at that
                // point.
                foreach (DataRow row in dt.Rows)
                {
                    if (!pricePermission)
                    {
                        row["nprice"] = DBNull.Value;
                    }
                    else
                    {
                        // Convert.ToString of DBNull gives an empty string, so null or non-numeric
                        // prices become DBNull. Numeric ones are copied as the raw column value,
                        // not the parsed decimal.
                        row["nprice"] = (!decimal.TryParse(Convert.ToString(row[pricename]).Trim(), out pricetest)) ? DBNull.Value : row[pricename];
                    }
                }
                return dt;
            }
            /// <summary>
            /// Returns true as soon as any value is true; an empty dictionary gives false.
            /// </summary>
            private Boolean CheckBool(Dictionary<string, bool> isBoolItems)
            {
                foreach (KeyValuePair<string, bool> item in isBoolItems)
                {
                    if (item.Value)
                        return true;
                }
                return false;
            }
        }

        #endregion



        #region 重写方法

        public override void Initialize()
        {
            base.Initialize();
            // The data source receives PageParams itself, so the defaults it fills in also appear
            // in the page parameters.
            Context["dataSource"] = new ProductSelectorDataSource(base.PageParams);
            Context["sysCount"] = 5;
        }
        #endregion

    }
}
