/*
 * Lists data for the VIP card note-sending page. The page service creates SendNoteTelBaseSource
 * over the page parameters, and its DoQuery hands the supplied DbHelper to
 * SendNoteTelDataSourceHelper, which runs QP_Web_VipCardSendNote.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class SendNoteTelInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["VipCardSendNoteDataSource"] = new SendNoteTelBaseSource(PageParams);
        }
    }

    [Serializable]
    class SendNoteTelBaseSource : XWDbPagerDataSource
    {
        public SendNoteTelBaseSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            SendNoteTelDataSourceHelper helper =
                new SendNoteTelDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    class SendNoteTelDataSourceHelper
    {
        /// <summary>
        /// Borrowed from the caller; the helper neither opens nor disposes it.
        /// </summary>
        DbHelper dbHelper;
        public SendNoteTelDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // Arguments are positional, in this order: current user id, then the tbname and btel
            // page values.
            return dbHelper.ExecuteProcedure("QP_Web_VipCardSendNote",
                UserInfo.UserID,
                queryParams["tbname"],
                queryParams["btel"]
                );
        }
    }
}
