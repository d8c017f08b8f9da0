/*
 * Wires a generated configuration window to MulStockConfigAction. The window holds a hidden
 * hBillTypes field, the lx dropdown and a grid with a multi-select column. InitializeAction stores
 * the three named controls, then hooks the form's Loaded event, lx changes, the grid's pre-bind
 * step, checkbox-column changes and the unnamed __button1 click. The class is partial, so other
 * declarations may add members to it.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
namespace CarpaClient.QP.Stat
{
    /// <summary>
    ///根据FormSchemaTemplate.tmpl模版文件产生窗体的基类
    /// </summary>
	public partial class MulStockConfigForm: Form 
	{

		/// <summary>
		/// 控件：编辑框            
		/// </summary>
        internal HiddenField hBillTypes;
        /// <summary>
        /// 控件：下拉编辑框            
        /// </summary>
        internal DropDownEdit lx;
        /// <summary>
        /// 控件：表格            
        /// </summary>
        internal XWGrid grid;

        /// <summary>
        /// 初始化窗体组件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            hBillTypes = GetControl<HiddenField>("hBillTypes");
            lx = GetControl<DropDownEdit>("lx");
            grid = GetControl<XWGrid>("grid");
            MultiSelectColumn __卍grid卍multiSelectColumn1 = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Button __button1 = GetControl<Button>("__button1");
            MulStockConfigAction act = (MulStockConfigAction)Action;

            // Loaded is subscribed on this form itself, not on a fetched control.
            this.Loaded += new System.EventHandler(act.doLoaded);
            lx.Change += new System.EventHandler(act.doBillChange);
            grid.BeforeDataBind += new System.EventHandler(act.doBindHistoryData);
            // Changes in the checkbox column carry ColumnChangeEventArgs, so doCheckBox receives
            // typed arguments rather than plain EventArgs.
            __卍grid卍multiSelectColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(act.doCheckBox);
            __button1.Click += new System.EventHandler(act.doConfirm);
        }
        /// <summary>
        /// MulStockConfig的构造函数
        /// 创建MulStockConfigForm对象
        /// </summary>
        public MulStockConfigForm()
        {
        }
	}
}
