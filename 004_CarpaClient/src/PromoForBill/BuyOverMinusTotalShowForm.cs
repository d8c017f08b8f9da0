/*
 * Connects a generated window of text labels, an AccumulatedProfits checkbox and a grid to
 * BuyOverMinusTotalShowAction. InitializeAction stores all eight controls as fields and attaches
 * only two handlers, one for Enter pressed on a grid row and one for the BtnOk click. The five
 * text labels are only stored.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
namespace CarpaClient.PromoForBill
{
    /// <summary>
    ///根据FormSchemaNoPanelTemplate.tmpl模版文件产生窗体的基类
    /// </summary>
	public class BuyOverMinusTotalShowForm: Form 
	{

		/// <summary>
		/// 控件：已格式化文本标签            
		/// </summary>
        internal TextLabel BillCode;
        /// <summary>
        /// 控件：已格式化文本标签            
        /// </summary>
        internal TextLabel FullName;
        /// <summary>
        /// 控件：已格式化文本标签            
        /// </summary>
        internal TextLabel CalculateStyle;
        /// <summary>
        /// 控件：复选框            
        /// </summary>
        internal CheckBox AccumulatedProfits;
        /// <summary>
        /// 控件：表格            
        /// </summary>
        internal XWGrid grid;
        /// <summary>
        /// 控件：已格式化文本标签            
        /// </summary>
        internal TextLabel TotalMoney;
        /// <summary>
        /// 控件：已格式化文本标签            
        /// </summary>
        internal TextLabel ReduceMoney;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button BtnOk;

        /// <summary>
        /// 初始化窗体组件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            BillCode = GetControl<TextLabel>("BillCode");
            FullName = GetControl<TextLabel>("FullName");
            CalculateStyle = GetControl<TextLabel>("CalculateStyle");
            // AccumulatedProfits has no Change handler, so ticking it triggers nothing in this
            // file.
            AccumulatedProfits = GetControl<CheckBox>("AccumulatedProfits");
            grid = GetControl<XWGrid>("grid");
            TotalMoney = GetControl<TextLabel>("TotalMoney");
            ReduceMoney = GetControl<TextLabel>("ReduceMoney");
            BtnOk = GetControl<Button>("BtnOk");
            BuyOverMinusTotalShowAction act = (BuyOverMinusTotalShowAction)Action;

            // RowEnterPress passes a System.ComponentModel.CancelEventArgs, so doRowEnterPress
            // gets a Cancel flag it can set. What the grid does with that flag is up to the grid.
            grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(act.doRowEnterPress);
            // BtnOk is the only button in this window, and doConfirm is its only click handler.
            BtnOk.Click += new System.EventHandler(act.doConfirm);
        }
        /// <summary>
        /// BuyOverMinusTotalShow的构造函数
        /// 创建BuyOverMinusTotalShowForm对象
        /// </summary>
        public BuyOverMinusTotalShowForm()
        {
        }
	}
}
