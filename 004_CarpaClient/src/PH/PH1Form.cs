/*
 * Binds the grid control named "dd" into an internal field and wires no events, which leaves all
 * behaviour to other code.
 */
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.PH
{
	public class PH1Form : Form
    {
        internal XWGrid dd;

		protected override void InitializeAction()
		{

			#region 获取界面的控件

            this.dd = this.GetControl<XWGrid>("dd");
            #endregion
		}
    }
}
