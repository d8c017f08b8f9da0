/*
 * Deletes e-shop goods records linked to products, matched by user code or product full name.
 */
using System;
using System.Web;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Common;
using System.Data.SqlClient;
using CarpaServer.Service;

namespace CarpaServer.ShopExchange
{
    /// <summary>
    /// 清除对商品设置品牌的记录 
    /// </summary>
    [NeedLogin]
    public class EshopDeleteGoodsSetteingService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();
          


        }

        [WebMethod]
        public int DeleteGoodsSetting(String usercode)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A null code is sent as an empty string.
                dbHelper.AddParameter("@usercode", usercode ?? string.Empty);
                // Only EshopGoodsInfo rows whose OuterId matches some ptype UserCode can be
                // deleted. A row matches when OuterId equals the text, or when the joined
                // product's FullName equals it. The method returns the result of
                // ExecuteNonQuerySQL.
                return dbHelper.ExecuteNonQuerySQL(" DELETE EshopGoodsInfo FROM EshopGoodsInfo JOIN ptype ON OuterId=UserCode  WHERE OuterId=@usercode OR FullName=@usercode");
            }
        }
    
    
    
    
    }
}
