/*
 * Prepares a logged-in page: Initialize puts a list data source built from the page parameters
 * into the context and keeps itemids in id, and GetCustomPlusInfo returns the custom plus info for
 * pid through a helper on its own database connection, which is disposed after the call.
 */
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class UpdateCustomPlusItemService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["List"] = new UpdateCustom_PlusItemDataSource(PageParams);

            id = PageParams["itemids"].ToString();
        }

        [WebMethod]
        public IHashObjectList GetCustomPlusInfo(string pid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                UpdateCustom_PlusItemDataSourceHelper CustomPlus =   new UpdateCustom_PlusItemDataSourceHelper(dbHelper);
                return CustomPlus.GetCustomPlusInfo(pid);
            }
        }

        public string id = "";
    }
}
