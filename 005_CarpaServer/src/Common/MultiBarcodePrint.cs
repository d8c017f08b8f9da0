/*
 * Runs the Qp_Web_QueryMultiBarCode procedure and adjusts the quantity on each returned row. A
 * "qty" map keyed by typeid sets the quantity of each listed product, and unlisted rows with
 * quantity "0" are set to 1. The pager source and the helper share this rule. The helper, used
 * directly by the page, also adds four unit and barcode columns and fills them for listed rows.
 */
using System;
using System.Data;
using CarpaServer.Base;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    [Serializable]
    public class MultiBarcodePrintDataSource : XWDbPagerDataSource
    {
        public MultiBarcodePrintDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // stypeid defaults to the empty string so the procedure always gets the key.
            this.queryParams["stypeid"] = pageParams.GetValue<string>("stypeid", "");
            this.queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return GetResultTable(dbHelper.ExecuteProcedure("Qp_Web_QueryMultiBarCode", queryParams), queryParams);
        }

        public DataTable GetResultTable(DataTable dt, IHashObject queryParams)
        {
            IHashObject qty = null;
            if (queryParams.ContainsKey("qty"))
            {
                // qty must be a HashObject keyed by typeid; any other type leaves qty null.
                qty = queryParams["qty"] as HashObject;
            }
            else
                qty = new HashObject();
            foreach (DataRow row in dt.Rows)
            {
                // For example, with qty {A:5}, a row A with qty 0 becomes 5, a row B with qty 0
                // becomes 1, and a row C with qty 3 stays 3.
                if (qty.ContainsKey(row["typeid"].ToString()))
                {
                    row.BeginEdit();
                    row["qty"] = qty[row["typeid"].ToString()];
                    // AcceptChanges commits the edit, so the row reports Unchanged and the
                    // following EndEdit has nothing pending.
                    row.AcceptChanges();
                    row.EndEdit();
                }
                else
                    if (row["qty"].ToString() == "0")
                    {
                        row.BeginEdit();
                        row["qty"] = 1;
                        row.AcceptChanges();
                        row.EndEdit();
                    }
            }
            return dt;

        }
    }

    public class MultiBarcodePrintDataSourceHelper
    {
        private DbHelper dbHelper;
        public MultiBarcodePrintDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // The defaults match the pager source constructor and are written into the caller's
            // dictionary.
            queryParams["stypeid"] = queryParams.GetValue<string>("stypeid", "");
            queryParams["OperatorId"] = UserInfo.UserID;
            return GetResultTable(dbHelper.ExecuteProcedure("Qp_Web_QueryMultiBarCode", queryParams), queryParams);
        }

        public DataTable GetResultTable(DataTable dt, IHashObject queryParams)
        {
            IHashObject qty = null;
            if (queryParams.ContainsKey("qty"))
            {
                qty = queryParams["qty"] as HashObject;
            }
            else
                qty = new HashObject();
            // Adding the four columns makes Columns.Add throw if the procedure already returns a
            // column of the same name.
            dt.Columns.Add("prickle");
            dt.Columns.Add("pricklename");
            dt.Columns.Add("printbarcode");
            dt.Columns.Add("prickleusercode");

            foreach (DataRow row in dt.Rows)
            {
                if (qty.ContainsKey(row["typeid"].ToString()))
                {
                    row.BeginEdit();
                    row["qty"] = qty[row["typeid"].ToString()];
                    // With IfUseEntryCodeEXT on, printbarcode is empty and the unit user code is
                    // filled; with it off, the entry code is printed and the unit code is empty.
                    // Only rows listed in qty get unit columns, and the rest keep them null.
                    row["printbarcode"] = SysData.IfUseEntryCodeEXT ? "" : row["entrycode"];
                    row["prickle"] = row["baseunitid"];
                    row["prickleusercode"] = SysData.IfUseEntryCodeEXT ? row["baseunitusercode"] : "";
                    row["pricklename"] = row["baseunitfullname"];
                    row.AcceptChanges();
                    row.EndEdit();
                }
                else
                    if (row["qty"].ToString() == "0")
                    {
                        row.BeginEdit();
                        row["qty"] = 1;
                        row.AcceptChanges();
                        row.EndEdit();
                    }
            }
            return dt;

        }
    }
}
