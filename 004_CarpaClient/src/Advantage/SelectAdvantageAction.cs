/*
 * Lets the user pick one row from a grid and keeps it in selecteddata, so the caller can read it
 * after the form closes with OK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Advantage.Proxy;


namespace CarpaClient.Advantage
{
	public class SelectAdvantageAction : PageAction<SelectAdvantageForm,SelectAdvantageServiceProxy>
    {
		/// <summary>
		/// 窗体初始化事件回调函数.
        /// 在执行完默认的初始化后被调用.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

		}

		/// <summary>
		/// Stays null until a row is confirmed, and holds the selected row's data object itself.
		/// </summary>
		public IHashObject selecteddata { get; set; }

		/// <summary>
        /// 确认
        /// </summary>
		public void doConfirm(Object sender, EventArgs e)
		{
			IHashObject data = (IHashObject)Form.grid.SelectedRowData;
			// With no row selected, confirming does nothing and the form stays open.
			if (data == null) return;
			this.selecteddata = data;
			Form.DoOk();
		}


        public SelectAdvantageAction(SelectAdvantageForm form)
            : base(form)
        {

        }

        public SelectAdvantageAction()
        { 

        }

		/// <summary>
		/// 子类必须实现的属性方法.
		/// 当需要显示窗体的时候就会调用此方法
		/// 如果怀疑是否有子类完成了此方法,
		/// 请在此方法中设置断点, 以在程序执行期间观察是否被使用.
		/// </summary>
		protected override SelectAdvantageForm CreateForm()
		{
            return GamlReader.LoadForm<SelectAdvantageForm>("Advantage/SelectAdvantage.gaml");
		}
		
	}

}
