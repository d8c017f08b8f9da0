/*
 * Code-behind for the bill type config page loaded from GAML; the constructor only runs the
 * generated InitializeComponent.
 */
using Carpa.Silverlight;
using CarpaClient.Framework.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using Carpa.Collections;


namespace CarpaClient.QP.Stat 
{
	public partial class MulStockConfigForm : Form
	{
		/// <summary>
		/// 初始化界面
		/// </summary>
		public MulStockConfigForm()
		{
			InitializeComponent();
		}
	}
}
