/*
 * Shows serial counts for one product: its full name, resolved from ptypeid, becomes the heading.
 * The pager source runs the Web_QueryStdxSerialCount procedure with the page parameters plus the
 * operator id.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Commission
{
    [NeedLogin]
    public class ShowStSerialCountBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // ptypeid is used for the heading and also reaches the procedure through PageParams.
            String ptypeid = PageParams["ptypeid"].ToString();
            String fullName = AppUtils.GetBaseFullName("ptype", ptypeid);
            Context["fullName"] = fullName;
            Context["DataSource"] = new ShowStSerialPagerSource(PageParams);
        }
    }
   [Serializable]
    class ShowStSerialPagerSource : XWDbPagerDataSource
    {
       public ShowStSerialPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // The operator id is written into PageParams itself, because queryParams is the same
            // object.
            this.queryParams["OperatorId"] = UserInfo.UserID;
        }

       protected override DataTable DoQuery(DbHelper dbHelper)
       {
           return AppUtilsFunction.ExecuteProcedure("Web_QueryStdxSerialCount",queryParams);
       }
    }
}
