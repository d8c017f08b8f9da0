/*
 * Code-behind for the advanced rule page loaded from GAML; the constructor only runs
 * InitializeComponent.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.NewOA
{
	public partial class BBS_SetupAdvancedForm : Form
	{
		/// <summary>
        /// 初始化界面
		/// </summary>
		public BBS_SetupAdvancedForm()
		{
			InitializeComponent();
		}
	}
}
