/*
 * Controller for the StartOkGuide8 page, adding nothing beyond the base class's initialization.
 * The base class gets its form through CreateForm, which loads the layout from
 * Service/StartOkGuide8.gaml. The constructor that takes a form wraps an existing one.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Service;
using CarpaServer.Service.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using SelneFen.Service;


namespace CarpaClient.Service
{
	/// <summary>
	/// GAML页面<see cref="StartOkGuide8Form"/>的控制器。
	/// </summary>
	public class StartOkGuide8Action: PageAction<StartOkGuide8Form, StartOkGuide8ServiceProxy>
	{


		#region Action 事件处理

		/// <summary>
		/// 初始化 GamlAction。
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
		}
		#endregion
		#region Construction 构造函数
		public StartOkGuide8Action(StartOkGuide8Form form)
				:base(form)
		{

		}

		public StartOkGuide8Action()
		{

		}
		#endregion

		protected override StartOkGuide8Form CreateForm()
		{
			return GamlReader.LoadForm<StartOkGuide8Form>("Service/StartOkGuide8.gaml");
		}
	}
}
