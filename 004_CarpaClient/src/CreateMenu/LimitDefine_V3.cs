/*
 * Holds two menu entries, each building a page action with ObjFty.New and opening it in an MDI
 * window rather than as a modal dialog. LIMIT_MULSTOCK_SET opens QP.Stat.MulStockConfigAction, and
 * LIMIT_PRINT_RECORD_SET opens BillPrintConfigAction. Neither passes page parameters.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using Carpa.Collections;
using System.Windows.Browser;
using System.Windows;
using CarpaServer;
using CarpaServer.Base;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;
using System.Windows.Browser;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Common;
using CarpaClient.Service;

namespace CarpaClient.CreateMenu
{
	public class LIMIT_MULSTOCK_SET:BaseMenu
	{
		public override void ExecuteCreatPage()
		{

            PageAction action = ObjFty.New<QP.Stat.MulStockConfigAction>();
            action.ExecuteMDI();
		}
	}
	public class LIMIT_PRINT_RECORD_SET:BaseMenu
	{
		public override void ExecuteCreatPage()
		{

            PageAction action = ObjFty.New<BillPrintConfigAction>();
            action.ExecuteMDI();
		}
	}

}
