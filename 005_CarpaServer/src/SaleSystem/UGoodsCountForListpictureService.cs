/*
 * Copies the typeid page parameter, without a default, into the info object in the page context.
 */
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.SaleSystem
{
	public class UGoodsCountForListpictureService : PageService
	{
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info = new HashObject();
            info["typeid"] = PageParams["typeid"];
            Context["info"] = info;
        }
	}
}
