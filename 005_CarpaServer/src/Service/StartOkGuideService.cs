/*
 * Answers setup-state questions for the page: HasCreated opens a connection, passes it to a helper
 * that checks the sysdata table and disposes it, while stypeCreated forwards an id to
 * ServiceUtils.GetIniSflag.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Repair;
using Galbenia.XiWa.Script;
namespace CarpaServer.Service
{
    [NeedLogin]
    public class StartOkGuideService : PageService
    {
        override public void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        public bool HasCreated()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                StartOkGuideServiceHelper helper = new StartOkGuideServiceHelper(dbHelper);
                return helper.HasCreated();
            }
        }
        [WebMethod]
        public bool stypeCreated(string stypeId)
        {
            return ServiceUtils.GetIniSflag(stypeId);
        }
       
    }

    public class StartOkGuideServiceHelper
    {
        /// <summary>
        /// The connection is owned by the caller, which disposes it, so the helper must not be used
        /// after the caller's using block ends.
        /// </summary>
        private DbHelper dbHelper = null;
        public StartOkGuideServiceHelper(DbHelper obj)
		{
            dbHelper = obj;
		}

        public bool HasCreated()
        {
            IHashObjectList sysdata = dbHelper.Select("select * from sysdata WHERE SubName='inicanmodify' AND SubValue='T'");
            // True only when no sysdata row has SubName 'inicanmodify' and SubValue 'T'.
            return (sysdata.Count == 0);
        }


    }
}
