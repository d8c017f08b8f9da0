/*
 * Code-behind for the key management page loaded from GAML; the constructor only runs the
 * generated InitializeComponent.
 */
using Carpa.Silverlight;
using CarpaClient.Framework.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

namespace CarpaClient.DoubleCheck
{
	public partial class SecurityKeyManagementForm : Form
	{
		/// <summary>
        /// 初始化界面
		/// </summary>
		public SecurityKeyManagementForm()
		{
			InitializeComponent();
		}
	}
}
