/*
 * Decides, for an order-type choice page, which of the buy and sale order options are disabled and
 * which are pre-checked. The decision uses the page's type parameter and three Limit flags. The
 * results go into Context both as separate values and together in one object under obj.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;
namespace CarpaServer.Vch
{
	[NeedLogin]
	public class OrderTypeService:PageService
	{
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            String type = String.Empty;
            // Without a type parameter, type stays empty and takes the non-sale branch, the same
            // as any value other than "sale".
            if (PageParams.ContainsKey("type")) type = PageParams["type"].ToString();
            bool buyOrderDisabled = false;
            bool saleOrderDisabled = false;
            bool buyOrderCheck = false;
            bool saleOrderCheck = false;
            bool LIMIT_SALEORDER = Limit.LIMIT_SALEORDER;
            bool LIMIT_BUYORDER = Limit.LIMIT_BUYORDER;
            bool LIMIT_COPYDRAFT_TO_ANOTHERBILL = Limit.LIMIT_COPYDRAFT_TO_ANOTHERBILL;
            // For "sale", the sale option follows LIMIT_SALEORDER and is checked whenever it is
            // disabled, while the buy option needs both LIMIT_BUYORDER and the copy-draft limit.
            // For example, only LIMIT_SALEORDER and LIMIT_BUYORDER set gives saleDisabled and
            // saleCheck true and buyDisabled false. The else branch mirrors this with buy and sale
            // swapped.
            if (type == "sale")
            {
                buyOrderDisabled = LIMIT_BUYORDER && LIMIT_COPYDRAFT_TO_ANOTHERBILL;
                saleOrderDisabled = LIMIT_SALEORDER;

                if (saleOrderDisabled)
                {
                    saleOrderCheck = true;
                }
            }
            else
            {
                buyOrderDisabled = LIMIT_BUYORDER;
                saleOrderDisabled = LIMIT_SALEORDER && LIMIT_COPYDRAFT_TO_ANOTHERBILL;

                if (buyOrderDisabled)
                {
                    buyOrderCheck = true;
                }
            }

            Context["buyDisabled"] = buyOrderDisabled;
            Context["saleDisabled"] = saleOrderDisabled;
            Context["buyCheck"] = buyOrderCheck;
            Context["saleCheck"] = saleOrderCheck;
            Context["billType"] = "";

            // The same four values and an empty billType are repeated in one object stored under
            // obj.
            IHashObject dic = new HashObject();
            dic["buyDisabled"] = buyOrderDisabled;
            dic["saleDisabled"] = saleOrderDisabled;
            dic["buyCheck"] = buyOrderCheck;
            dic["saleCheck"] = saleOrderCheck;
            dic["billType"] = "";
            Context["obj"] = dic;
        }
        #endregion
    }
}
