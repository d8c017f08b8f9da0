/*
 * Serves a paged report whose rows come from AllPowerChangeStatDetailDataSourceHelper and whose
 * summary row totals a fixed list of columns. The constructor binds the base pager to the current
 * user's connection string and keeps the page parameters in queryParams. DoQuery later passes
 * those same parameters, along with the DbHelper it receives, to a new helper and returns that
 * helper's table as is. AddSummaryItems names the columns to be totalled, in three blocks of
 * quantity, TOTAL and RetailTOTAL triples.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data.Common;
using System.Xml.Serialization;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 全能进销存变动表
    /// </summary>
    [Serializable]
    public class AllPowerChangeStatDetailDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Only stores the parameters; no query runs here, so the filters are read only when
        /// DoQuery is called.
        /// </summary>
        public AllPowerChangeStatDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // A new helper is built around each DbHelper passed in, so no helper state is kept
            // between queries.
            AllPowerChangeStatDetailDataSourceHelper h = new AllPowerChangeStatDetailDataSourceHelper(dbHelper);
            return h.DoQuery(queryParams);
        }

        /// <summary>
        /// Every code in this list adds three summary names in a fixed order: QTY, then TOTAL, then
        /// RetailTOTAL with the code as a suffix. For example, code 105 adds QTY105, TOTAL105 and
        /// RetailTOTAL105.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // The first block starts with code 301, then runs 101 through 109, skips 110 and 111,
            // and goes on through 121. It skips 114, 117, 118 and 119.
            items.Add("QTY301");
            items.Add("TOTAL301");
            items.Add("RetailTOTAL301");
            items.Add("QTY101");
            items.Add("TOTAL101");
            items.Add("RetailTOTAL101");
            items.Add("QTY102");
            items.Add("TOTAL102");
            items.Add("RetailTOTAL102");
            items.Add("QTY103");
            items.Add("TOTAL103");
            items.Add("RetailTOTAL103");
            items.Add("QTY104");
            items.Add("TOTAL104");
            items.Add("RetailTOTAL104");
            items.Add("QTY105");
            items.Add("TOTAL105");
            items.Add("RetailTOTAL105");
            items.Add("QTY106");
            items.Add("TOTAL106");
            items.Add("RetailTOTAL106");
            items.Add("QTY107");
            items.Add("TOTAL107");
            items.Add("RetailTOTAL107");
            items.Add("QTY108");
            items.Add("TOTAL108");
            items.Add("RetailTOTAL108");
            items.Add("QTY109");
            items.Add("TOTAL109");
            items.Add("RetailTOTAL109");
            items.Add("QTY112");
            items.Add("TOTAL112");
            items.Add("RetailTOTAL112");
            items.Add("QTY113");
            items.Add("TOTAL113");
            items.Add("RetailTOTAL113");
            items.Add("QTY115");
            items.Add("TOTAL115");
            items.Add("RetailTOTAL115");
            items.Add("QTY116");
            items.Add("TOTAL116");
            items.Add("RetailTOTAL116");
            items.Add("QTY120");
            items.Add("TOTAL120");
            items.Add("RetailTOTAL120");
            items.Add("QTY121");
            items.Add("TOTAL121");
            items.Add("RetailTOTAL121");
            // These three close the first block. They break the QTY/TOTAL pattern, so a renamed or
            // added column must be entered here by hand.
            items.Add("RKHJSL");
            items.Add("TOTALRKHJ");
            items.Add("RetailTOTALRKHJ");

            // The second block covers the 2xx codes with the same gaps as the first block, except
            // that 118 and 218 are placed at the end, just before its closing triple.
            items.Add("QTY201");
            items.Add("TOTAL201");
            items.Add("RetailTOTAL201");
            items.Add("QTY202");
            items.Add("TOTAL202");
            items.Add("RetailTOTAL202");
            items.Add("QTY203");
            items.Add("TOTAL203");
            items.Add("RetailTOTAL203");
            items.Add("QTY204");
            items.Add("TOTAL204");
            items.Add("RetailTOTAL204");
            items.Add("QTY205");
            items.Add("TOTAL205");
            items.Add("RetailTOTAL205");
            items.Add("QTY206");
            items.Add("TOTAL206");
            items.Add("RetailTOTAL206");
            items.Add("QTY207");
            items.Add("TOTAL207");
            items.Add("RetailTOTAL207");
            items.Add("QTY208");
            items.Add("TOTAL208");
            items.Add("RetailTOTAL208");
            items.Add("QTY209");
            items.Add("TOTAL209");
            items.Add("RetailTOTAL209");
            items.Add("QTY212");
            items.Add("TOTAL212");
            items.Add("RetailTOTAL212");
            items.Add("QTY213");
            items.Add("TOTAL213");
            items.Add("RetailTOTAL213");
            items.Add("QTY215");
            items.Add("TOTAL215");
            items.Add("RetailTOTAL215");
            items.Add("QTY216");
            items.Add("TOTAL216");
            items.Add("RetailTOTAL216");
            items.Add("QTY220");
            items.Add("TOTAL220");
            items.Add("RetailTOTAL220");
            items.Add("QTY221");
            items.Add("TOTAL221");
            items.Add("RetailTOTAL221");
            // Code 118 is added here and not in the first block, so it is totalled among the 2xx
            // entries.
            items.Add("QTY118");
            items.Add("TOTAL118");
            items.Add("RetailTOTAL118");
            items.Add("QTY218");
            items.Add("TOTAL218");
            items.Add("RetailTOTAL218");
            // These three close the second block, the counterpart of the RKHJ triple above.
            items.Add("CKHJSL");
            items.Add("TOTALCKHJ");
            items.Add("RetailTOTALCKHJ");

            // The last block has code 401 only, once plain and once with a new prefix. It has no
            // closing triple of its own.
            items.Add("QTY401");
            items.Add("TOTAL401");
            items.Add("RetailTOTAL401");
            items.Add("newQTY401");
            items.Add("newTOTAL401");
            items.Add("newRetailTOTAL401");
        }
    }
}
