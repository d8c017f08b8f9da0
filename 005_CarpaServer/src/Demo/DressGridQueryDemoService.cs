/*
 * Exposes a dress-grid pager data source under the "list" context key, and that source returns a
 * fixed in-memory table instead of reading the database. The data source's constructor maps the
 * base class's product, color, size, quantity, total and bargain-total settings onto column names.
 * It also registers the subtotal columns and one price field. DoQuery returns the table built by
 * CreateDemoDataTable, so the names set in the constructor have to match the columns created
 * there.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Demo
{
    public class DressGridQueryDemoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The empty HashObject becomes queryParams, so no filter values reach the data source;
            // DoQuery does not read them anyway.
            this.Context["list"] = new TestDressGridDataSource(new HashObject());
        }

        [Serializable]
        internal class TestDressGridDataSource : DressDbPagerDataSource
        {
            public TestDressGridDataSource(IHashObject pageParams)
                : base(AppUtils.ConnectionString)
            {
                this.queryParams = pageParams;

                // These settings tell the base class which columns hold the product, color and
                // size ids, which are the first three columns added in CreateDemoDataTable.
                FieldSettings.PtypeIdField = "ptypeid";
                FieldSettings.ColorIdField = "pctypeid";
                FieldSettings.SizeIdField = "pstypeid";
                FieldSettings.QtyField = "qty";
                FieldSettings.TotalField = "total";
                FieldSettings.BargainTotalField = "retailtotal";

                // Four of the table's decimal columns are subtotalled; retailprice is left out and
                // is instead tied to retailtotal by AddPriceField.
                this.NeedSubtotalFields.Add("qty");
                this.NeedSubtotalFields.Add("retailtotal");
                this.NeedSubtotalFields.Add("taxtotal");
                this.NeedSubtotalFields.Add("total");
                this.AddPriceField("retailprice", "retailtotal");
            }

            /// <summary>
            /// The DbHelper supplied by the base class is ignored, and each call builds a new copy
            /// of the same table.
            /// </summary>
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                return CreateDemoDataTable();
            }

            private static DataTable CreateDemoDataTable()
            {
                // Rows.Add matches values to columns by position and converts each value to its
                // column type, so the integer color and size ids are stored as strings such as
                // "1".
                var table = new DataTable();
                table.Columns.Add("ptypeid", typeof(string));
                table.Columns.Add("pctypeid", typeof(string));
                table.Columns.Add("pstypeid", typeof(string));
                table.Columns.Add("qty", typeof(decimal));
                table.Columns.Add("taxtotal", typeof(decimal));
                table.Columns.Add("total", typeof(decimal));
                table.Columns.Add("retailtotal", typeof(decimal));
                table.Columns.Add("retailprice", typeof(decimal));

                // Product/color/size combinations repeat, so the table holds several rows per key:
                // for 00001, color 1, size 1 there are four rows of qty 10, 40 in all, and
                // retailprice is 0 on every row.
                table.Rows.Add("00001", 1, 1, 10, 10, 100, 100, 0);
                table.Rows.Add("00001", 1, 7, 10, 10, 100, 100, 0);
                table.Rows.Add("00001", 1, 8, 10, 10, 100, 100, 0);
                table.Rows.Add("00001", 1, 9, 10, 10, 100, 100, 0);
                table.Rows.Add("00001", 2, 8, 10, 10, 100, 100, 0);
                table.Rows.Add("00001", 2, 9, 10, 10, 100, 100, 0);
                table.Rows.Add("00001", 2, 10, 10, 10, 100, 100, 0);
                table.Rows.Add("00001", 2, 1, 10, 10, 100, 100, 0);
                table.Rows.Add("00001", 1, 1, 10, 10, 100, 100, 0);
                table.Rows.Add("00001", 1, 1, 10, 10, 100, 100, 0);
                table.Rows.Add("00001", 1, 1, 10, 10, 100, 100, 0);

                // Product 00002 adds 16 rows over colors 1, 2 and 3, for 27 rows in the whole
                // table.
                table.Rows.Add("00002", 1, 1, 10, 10, 100, 100, 0);
                table.Rows.Add("00002", 1, 2, 10, 10, 100, 100, 0);
                table.Rows.Add("00002", 1, 5, 10, 10, 100, 100, 0);
                table.Rows.Add("00002", 1, 6, 10, 10, 100, 100, 0);
                table.Rows.Add("00002", 1, 7, 10, 10, 100, 100, 0);
                table.Rows.Add("00002", 1, 8, 10, 10, 100, 100, 0);
                table.Rows.Add("00002", 1, 9, 10, 10, 100, 100, 0);
                table.Rows.Add("00002", 1, 10, 10, 10, 100, 100, 0);
                table.Rows.Add("00002", 3, 1, 10, 10, 100, 100, 0);
                table.Rows.Add("00002", 1, 2, 10, 10, 100, 100, 0);
                table.Rows.Add("00002", 1, 5, 10, 10, 100, 100, 0);
                table.Rows.Add("00002", 2, 6, 10, 10, 100, 100, 0);
                table.Rows.Add("00002", 1, 7, 10, 10, 100, 100, 0);
                table.Rows.Add("00002", 1, 8, 10, 10, 100, 100, 0);
                table.Rows.Add("00002", 2, 9, 10, 10, 100, 100, 0);
                table.Rows.Add("00002", 1, 10, 10, 10, 100, 100, 0);
                return table;
            }
        }
    }
}
