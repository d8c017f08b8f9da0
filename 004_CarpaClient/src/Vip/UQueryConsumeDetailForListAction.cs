/*
 * Handles the VIP consumption statistics page. It wires the card-number selector at startup and,
 * on doStat, refreshes the grid with the form's data.
 */
using System;
using System.Windows.Controls;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaServer.Vip;
using CarpaServer.Vip.Proxy;
using Galbenia.Common;
using Galbenia.Windows;

namespace CarpaClient.Vip
{
	/// <summary>
	/// 会员消费来往明细统计事件处理
	/// </summary>
	public class UQueryConsumeDetailForListAction : PageAction<UQueryConsumeDetailForListForm, CarpaServer.Vip.Proxy.UQueryConsumeDetailForListServiceProxy>
	{
		#region Fields
		#endregion

		#region Constructors
		public UQueryConsumeDetailForListAction(UQueryConsumeDetailForListForm form) :base(form)
		{	
		}

		public UQueryConsumeDetailForListAction()
		{
		}
		#endregion

		#region Public Methods
		
		/// <summary>
		/// 初始化窗体
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

            // The card-number selector is set to use the cardno field of the selected record.
            SelectorUtils.SetSelectorReturnField(Form.vipcardno, "cardno", "cardno");
			
		}
		#endregion

		#region Protected Methods
        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns></returns>
        protected override UQueryConsumeDetailForListForm CreateForm()
		{
			return GamlReader.LoadForm<UQueryConsumeDetailForListForm>("Vip/UQueryConsumeDetailForList.gaml");
		}
		#endregion

        #region Internal Methods
        /// <summary>
        /// 统计
        /// </summary>
        internal void doStat(Object sender, EventArgs e)
        {
            // The form data goes to the pager as is, with no checks before the query.
            IHashObject data = Form.SaveData();
            Form.grid.Pager.Refresh(data);
        }
        #endregion
	}
}
