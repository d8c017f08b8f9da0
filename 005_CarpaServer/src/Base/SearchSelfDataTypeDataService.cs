/*
 * Page service that puts a SearchSelfDataTypeData built from the page parameters into the context
 * at start-up and answers grid searches by data type id and filter.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    [NeedLogin()]
    public class SearchSelfDataTypeDataService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["selfdata"] = new SearchSelfDataTypeData(PageParams);
        }

        [WebMethod()]
        [NeedSyncProxy]
        public IHashObjectList SearchData(string datatypeid, string filter)
        {
            // A helper and its DbHelper are created per call and disposed as soon as the grid data
            // is returned.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                SearchDataHelper helper = new SearchDataHelper(dbHelper);
                return helper.GetGridDataByID(datatypeid, filter);
            }
        }
    }
}
