/*
 * A page action that pairs WmsGoodsStocksForm with WmsGoodsStocksServiceProxy. CreateForm loads
 * the layout from WMS/BaseSync/WmsGoodsStocks.gaml, and Initialize adds nothing beyond the base
 * setup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using CarpaServer.WMS.BaseSync.Proxy;
using CarpaClient.Plug;
using Carpa.Net;

namespace CarpaClient.WMS.BaseSync
{
    public class WmsGoodsStocksAction : PageAction<WmsGoodsStocksForm, WmsGoodsStocksServiceProxy>
    {
        public WmsGoodsStocksAction(WmsGoodsStocksForm form)
            : base(form)
        {
        }

        public WmsGoodsStocksAction()
        {
        }

        protected override WmsGoodsStocksForm CreateForm()
        {
			return GamlReader.LoadForm<WmsGoodsStocksForm>(@"WMS/BaseSync/WmsGoodsStocks.gaml");
        }
		
        public override void Initialize()
        {
            
			base.Initialize();
            
        }
    }
}
