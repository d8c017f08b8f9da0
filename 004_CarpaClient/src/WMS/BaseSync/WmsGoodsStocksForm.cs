/*
 * Only casts Action to WmsGoodsStocksAction on initialisation; no controls are looked up and no
 * events are subscribed.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.XiWa;

namespace CarpaClient.WMS.BaseSync
{
    public class WmsGoodsStocksForm : Form
    {
        protected override void InitializeAction()
        {
            WmsGoodsStocksAction action = (WmsGoodsStocksAction)Action;

        }
    }

}
