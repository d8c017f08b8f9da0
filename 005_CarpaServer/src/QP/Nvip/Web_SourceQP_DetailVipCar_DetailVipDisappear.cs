/*
 * Supplies a paged VIP attrition detail grid. The data source keeps the page parameters as given
 * and, on each page request, calls QP_Web_VipDisappearDetail with the current user id and the
 * intday page parameter. It returns the result table unchanged.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using CarpaServer;

using CarpaServer.Utils;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Nvip
{    
    [NeedLogin]
    public class VipDisappearDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            
            Context["DetailDataSource"] = new VipDisappearDetailDataSource(this.PageParams);
        }
    }

    #region 会员流失明细数据源

    [Serializable]
    public class VipDisappearDetailDataSource : XWDbPagerDataSource
    {
        public VipDisappearDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;     

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // intday is read without a key check, so the page must always pass it.
            return GetResultDataTable(dbHelper.ExecuteProcedure("QP_Web_VipDisappearDetail",
                UserInfo.UserID,queryParams["intday"]));
        }

        private DataTable GetResultDataTable(DataTable dataTable)
        {
	    return dataTable;
        }
        
    }
    #endregion
}
