/*
 * Code-behind of the stock-age detail page form. Its constructor only runs InitializeComponent,
 * which builds the controls that the action class reaches through members such as grid, branchid,
 * ktypeid and assist1 to assist8.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Resources;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Data;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Server;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Commission;
using SecurityInterface = CarpaClient.View.SecurityInterface;
using AppUtils = DalreMex.AppUtils.AppUtils;
namespace CarpaClient.Report
{
	/// <summary>
	/// StockAgeDetailForm
	/// </summary>
    public partial class StockAgeDetailForm : PageForm
    {
        /// <summary>
        /// 构造函数
        /// </summary>
		public StockAgeDetailForm()
		{
			InitializeComponent();
		}
    }
}
