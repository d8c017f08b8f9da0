/*
 * Shows the list of goods whose e-shop update failed. It loads the form from a GAML layout and
 * sets the title from a page parameter passed by the caller.
 */
using CarpaServer.Other.EShop.Proxy;
using System.Windows.Controls;
using SelneFen;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using SelneFen.Common;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Other.EShop;

namespace SelneFen.Other.EShop
{
    public class GoodsBaseInfoErrorListAction : PageAction<GoodsBaseInfoErrorListForm, GoodsBaseInfoErrorListServiceProxy>
    {
        public GoodsBaseInfoErrorListAction(GoodsBaseInfoErrorListForm form)
            : base(form)
        {
        }

        public GoodsBaseInfoErrorListAction()
        {
        }

        protected override GoodsBaseInfoErrorListForm CreateForm()
        {
            return GamlReader.LoadForm<GoodsBaseInfoErrorListForm>("Other/EShop/GoodsBaseInfoErrorList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // A missing "type" parameter becomes an empty string. Only exactly "b" picks the
            // code-update-failure title, and every other value, including empty, picks the
            // quantity-update-failure title.
            string type = this.PageParams.GetValue<string>("type", string.Empty);
            Form.FormTitle.Text = type == "b" ? "商品编码更新失败的商品" : "商品数量更新失败的商品";
        }
    }
}
