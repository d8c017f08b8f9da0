/*
 * Page action that pairs the GoodsBaseInfoErrorList form with its service proxy. It adds no
 * behaviour of its own: Initialize only runs the base setup, and the framework builds the form
 * from the layout file named in CreateForm, using the parameterless constructor or one that takes
 * an existing form.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.ShopExchange;
using CarpaServer.ShopExchange.Proxy;
using CarpaServer.Other.EShop.Proxy;
using SelneFen.ShopExchange;

namespace CarpaClient.ShopExchange
{
    public class GoodsBaseInfoErrorListAction : PageAction<GoodsBaseInfoErrorListForm, GoodsBaseInfoErrorListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public GoodsBaseInfoErrorListAction(GoodsBaseInfoErrorListForm form) : base(form) { }
        
        public GoodsBaseInfoErrorListAction() { }


        protected override GoodsBaseInfoErrorListForm CreateForm()
        {
            return GamlReader.LoadForm<GoodsBaseInfoErrorListForm>("ShopExchange/GoodsBaseInfoErrorList.gaml");
        }	

        
    }
}
