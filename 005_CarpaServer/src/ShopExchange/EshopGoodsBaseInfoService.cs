/*
 * Feeds a logged-in page with two lookup lists and answers one client call. Initialize asks the
 * shop API for the platform's shops and builds a fixed pair of goods states, storing both in
 * Context. GetSaleType forwards the caller's hash object to the same API and returns the seller
 * category list it gets back.
 */
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer;
using System.Collections;

namespace CarpaServer.ShopExchange
{
    /// <summary>
    /// 列表初始化
    /// </summary>
    [NeedLogin]
    public class EshopGoodsBaseInfoService : PageService
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            #region 获取平台下的店铺
            // An empty hash object is sent, so no filter is passed; a response code of 0 marks
            // success.
            HashObject resobj = EshopAppUtils.EshopMethodAPI(new HashObject(), EshopAppUtils.MethodName.GetEshopName);
            IHashObjectList shoplist = new HashObjectList();
            // On a non-zero code, or when the eshops key is absent, ShopNameDataSource is still
            // set, to an empty list.
            if (resobj.GetValue<int>("code") == 0)
            {
                if (resobj.ContainsKey("eshops"))
                {
                    ArrayList AreaRowsList = resobj.GetValue<ArrayList>("eshops");
                    foreach (var item in AreaRowsList)
                    {
                        // Each array element is cast to HashObject; an element of any other type
                        // throws InvalidCastException.
                        shoplist.Add((HashObject)item);
                    }
                }
 
            }
            Context["ShopNameDataSource"] = shoplist;
            #region 获取货品状态
            IHashObjectList goodstate = new HashObjectList();
            HashObject state1 = new HashObject();
            // Each state row pairs a display text under state with the status code under status.
            state1.Add("state", "出售中");
            state1.Add("status", "onsale");
            HashObject state2 = new HashObject();
            state2.Add("state", "仓库中");
            state2.Add("status", "instock");
            goodstate.Add(state1);
            goodstate.Add(state2);
            Context["GoodStateDataSource"] = goodstate;
            #endregion
            #endregion
        }
        [WebMethod]
        public IHashObjectList GetSaleType(HashObject eshopid)
        {
            IHashObjectList sellcatlist = new HashObjectList();
            HashObject iteminfo = EshopAppUtils.EshopMethodAPI(eshopid, EshopAppUtils.MethodName.GetSaleType);
            if (iteminfo.GetValue<int>("code") == 0)
            {
               ArrayList SellerCats= iteminfo.GetValue<ArrayList>("sellercids");
               foreach (var item in SellerCats)
               {
                   sellcatlist.Add((HashObject)item);
               }
            }
            else
                throw new MessageException("获取卖家类目失败！");
            return sellcatlist;
        }
    }
}
