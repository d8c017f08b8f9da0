/*
 * Page service for the succor-type list. Initialize exposes a SuccorType paged data source built
 * from the page parameters, and DelData removes an entry by its name and pycode.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Base
{
    [NeedLogin]
    public partial class SuccorTypeService : PageService
    {
        override public void Initialize()
        {
            base.Initialize();

            Context["succortype"] = new SuccorType(PageParams);
        }

        [WebMethod]
        public void DelData(string typename,string pycode)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@fullname", typename);
                dbHelper.AddParameter("@pycode", pycode);
                // The procedure receives only the name and pycode, not an id.
                dbHelper.ExecuteNonQueryProcedure("Qp_Gp_DelSuccorType");
            }
        }
    }
}
