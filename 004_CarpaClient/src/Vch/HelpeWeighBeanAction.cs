/*
 * Page action for the help weighing bill that ties HelpeWeighBeanForm to
 * HelpeWeighBeanServiceProxy through PageAction and builds the form from a GAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
	/// <summary>
	/// 帮助过斤单	/// </summary>
	public class HelpeWeighBeanAction : PageAction<HelpeWeighBeanForm, HelpeWeighBeanServiceProxy>
	{
	
		public override void Initialize()
		{
			base.Initialize();
		}

		#region 构造函数
		public HelpeWeighBeanAction(HelpeWeighBeanForm form)
			:base(form)
		{
		
		}

		public HelpeWeighBeanAction()
		{
		
		}
		#endregion
		/// <summary>
		/// As in the other actions here, the layout path is a literal tied to the file's location.
		/// </summary>
		protected override HelpeWeighBeanForm CreateForm()
		{
			return GamlReader.LoadForm<HelpeWeighBeanForm>("Vch/HelpeWeighBean.gaml");
		}
	}
}
