/*
 * Prepares the page context for a distributing report. Initialize reads pagerID, gridInfo and
 * layer from the page parameters, builds a DistributingQueryPager on the pager's connection
 * string, and lists the distributing filter fields with their captions. DistributingQueryParams is
 * a serializable holder of paging counters and per-column settings.
 */
namespace Galbenia.Web.UI {
    using System;
    using System.Collections;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using System.Data;
    using Galbenia.Web.Common;
    using Galbenia.XiWa.Script;
    using System.Collections.Generic;
    using Galbenia.XiWa.Script.Internal;
    using Galbenia.XiWa.Script.Internal.Expression.AST;

    public class DistributingReportService : DbPageService
    {
        public override void Initialize() {
            string pagerId = base.PageParams.GetValue<string>("pagerID");
            IHashObject gridInfo = base.PageParams.GetValue<HashObject>("gridInfo");
            int layer = base.PageParams.GetValue<int>("layer");
            // The source is cast twice, first to DbPagerDataSourceBase and then to
            // CustomDbPagerDataSource for its connection string, so any other source type throws
            // InvalidCastException.
            DbPagerDataSourceBase source = (DbPagerDataSourceBase)base.GetPagerDataSource(pagerId);

            DistributingQueryPager list = new DistributingQueryPager(pagerId, gridInfo, layer, ((CustomDbPagerDataSource)source).ConnectionString);

            base.Context["list"] = list;
            base.Context["distList"] = GetDistributingFields(pagerId, gridInfo, layer);
        }

        private ArrayList GetDistributingFields(string pagerId, IHashObject gridInfo, int layer) {
            ArrayList distList = new ArrayList();
            IList<string> filterScripts = DistributingQueryPagerBaseHelper.GetDistributingFilterSymobls(pagerId, gridInfo.GetValue<HashObject>("baseInfoKeyFields"), gridInfo.GetValue<string>("distributingTypeName"), layer);

            foreach (string script in filterScripts) {
                HashObject distField = new HashObject();
                // The type name is the part after the first '$' in distributingTypeName, e.g.
                // "A$B" gives "B"; a value without '$' throws IndexOutOfRangeException.
                string typeName = gridInfo.GetValue<string>("distributingTypeName").Split(new char[]{'$'})[1];
                object caption = DistributingQueryPagerBaseHelper.GetBaseInfoDisplayField(typeName, script);
                // Each entry pairs the filter symbol, as typeid, with its display caption for the
                // client.
                distField.Add("typeid", script);
                distField.Add("caption", caption);
                distList.Add(distField);
            }

            return distList;
        }
    }

    [Serializable]
    public class DistributingQueryParams {
        public int CustomerPageIndex;
        /// <summary>
        /// Defaults: CustomerCount starts at 6, CustomerPageSize at 5 and CustomerPageIndex at 0.
        /// </summary>
        public int CustomerCount = 6;
        public int CustomerPageSize = 5;
        public string distributingDataField;
        public IList distributingInfoList;
        public IList numberFields;
        public IHashObject numberFieldCaptions;
        public IHashObject baseInfoFields;
        public IHashObject baseInfoKeyFields;
        public IHashObject numerFieldExpressions;
        public IHashObject numerFieldAllowSummary;
        public IList otherColumnsFields;
        public IList dateColumnsFields;
    }
}
