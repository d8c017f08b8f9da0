/*
 * Supplies a card picker. The service puts a VipCzKhDataSource and a single- or multi-select flag
 * (default single) into the context. The data source lists cards whose code matches a like
 * pattern, with their card-type name joined from nVipCardSet, keeps only stored-value or
 * wash-times cards, and orders them by code.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;
using System.Data;
using Galbenia.XiWa.Script;
using System.Data.SqlClient;


namespace CarpaServer.QP.Nvip
{
    [NeedLogin]
    public class VipSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["VipCzKhDataSource"] = new VipCzKhDataSource(base.PageParams);

            //选择器类型：单选 或多选
            Context["isMore"] = base.PageParams.GetValue<bool>("isMore", false);

        }
    }

    [Serializable()]
    public class VipCzKhDataSource : XWDbPagerDataSource
    {
        public VipCzKhDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {         
            // The pattern for the typed code comes from AppUtils.GetDoubleLikeStr. A card is kept
            // when either isCz or iswashtimes is '1'.
            dbHelper.AddParameter("@vipcardcode", AppUtils.GetDoubleLikeStr(queryParams["vipcardcode"]));
            return dbHelper.ExecuteSQL(@"SELECT s.vipcardid ,s.vipcardcode,s.bname,n.typename 
	                FROM nVipCardSign s,nVipCardSet n
 	                WHERE s.vipcardtypeid = n.vipcardtypeid and s.vipcardcode like @vipcardcode and (isCz='1' or iswashtimes='1') ORDER BY s.vipcardcode");
         
        }
    }
}
