/*
 * Registers one dress pager data source under "PdCountDS", and that source gets its rows from a
 * stored procedure through the DbHelper passed to DoQuery. Its constructor maps the product, color
 * and size columns and adds three quantity fields, each with an expand name. It also adds a cost
 * price field tied to qty and total, plus two subtotal columns.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Demo
{
    public class DressMultiDbPageService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // Passing null is harmless here because the constructor never reads pageParams, so
            // queryParams is left unset.
            Context["PdCountDS"] = new DressQueryDemoPageDataSource(null);
        }

        [Serializable]
        internal class DressQueryDemoPageDataSource : DressDbPagerDataSource
        {
            public DressQueryDemoPageDataSource(IHashObject pageParams)
                : base(AppUtils.ConnectionString)
            {
                FieldSettings.PtypeIdField = "ptypeid";
                FieldSettings.ColorIdField = "pctypeid";
                FieldSettings.SizeIdField = "pstypeid";

                this.AddQtyField("qty", "qtyExpand");
                this.AddQtyField("tqty", "tqtyExpand");
                this.AddQtyField("sqty", "sqtyExpand");
                this.AddPriceField("costprice", "qty", "total");

                this.NeedSubtotalFields.Add("ttotal");
                this.NeedSubtotalFields.Add("stotal");
            }

            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                // Every procedure argument is a literal, so the rows returned never depend on page
                // parameters.
                return dbHelper.ExecuteSQL("exec FZQueryRetailSaleListCS_BS @szPtypeId = N'', @szKtypeid = N'', @szBtypeid = N'', @szBeginData = N'2005-01-01', @szEndData = N'2010-08-25', @ifstop = N'0', @attrib1 = -1, @attrib2 = -1, @attrib3 = -1, @attrib4 = -1, @Assist1TypeID = N'1', @Assist2TypeID = N'2', @Assist3TypeID = N'3', @Assist4TypeID = N'4', @Sizeid = N'', @Colorid = N'', @CustValue1name = N'全部'");
            }
        }
    }
}
