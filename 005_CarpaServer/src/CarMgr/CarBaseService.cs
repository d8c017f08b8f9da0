/*
 * Serves the car list page: Initialize puts a CarBaseDataSource built on the page parameters into
 * Context, and Delete runs the GP_DeleteCarInfo procedure.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.CarMgr
{
    [NeedLogin]
    public class CarBaseService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();

            Context["CarBaseDataSource"] = new CarBaseDataSource(PageParams);
        }

        [WebMethod]
        public bool Delete(HashObject obj)
        {
            // Only a procedure return value of 0 counts as success; any other code gives false.
            int rc = AppUtilsFunction.ExecuteReturnValueProcedure("GP_DeleteCarInfo",obj);

            if (rc == 0)
            {
                return true;
            }
            return false;
        }

    }

    [Serializable]
    public class CarBaseDataSource : XWDbPagerDataSource
    {
        public CarBaseDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams refers to the same object as pageParams, so clearing filter also clears
            // it in the caller's page parameters.
            queryParams = pageParams;
            queryParams["filter"] = "";
        }

        protected override  System.Data.DataTable DoQuery(DbHelper dbHelper)
{
            return AppUtilsFunction.ExecuteProcedure("Web_GetCarInfo",queryParams);
        }

    }
}
