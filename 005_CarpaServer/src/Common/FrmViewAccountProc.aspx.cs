/*
 * Serves an account view for one bill. Initialize reads the bill number id and bill type from the
 * page parameters and runs two stored-procedure queries through the helper classes. It stores
 * their tables in the context as "atypeDetails" and "atypeIndex".
 */
using System;
using System.Data;
using Carpa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Common
{
    [NeedLogin]
    public class ViewAcountServiceEx : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string billnumberID = PageParams.GetValue<string>("billnumberid");
            string billType = PageParams.GetValue<string>("billType");

            // Both parameters must be numeric text, since Convert throws on anything else. A null
            // string converts to 0.
            int i = Convert.ToInt32(billnumberID);
            short s = Convert.ToInt16(billType);
            FillViewAcountDataSourceEx fillViewAcountDataSource = new FillViewAcountDataSourceEx();
            DataTable dataTable1 = fillViewAcountDataSource.DoQuery(i, s);
            Context["atypeDetails"] = dataTable1;
            FillViewAcountIndexDataSourceEx indexAcountDataSource = new FillViewAcountIndexDataSourceEx();
            DataTable dataTable2 = indexAcountDataSource.DoQuery(i, s);
            Context["atypeIndex"] = dataTable2;
        }
    }
}
