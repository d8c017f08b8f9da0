/*
 * Connects a generated window to BorrowLendDetailedinputAction. The window holds scheme controls,
 * a dropdown, a panel and two selector edits. InitializeAction fetches each control by name into
 * an internal field and then attaches a single handler: the click of the unnamed __button1 goes to
 * doConfirm. None of the other controls gets a handler here, so nothing in this file responds to
 * them.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
namespace CarpaClient.LendBorrow
{
    /// <summary>
    ///根据FormSchemaNoPanelTemplate.tmpl模版文件产生窗体的基类
    /// </summary>
	public class BorrowLendDetailedinputForm: Form 
	{

		/// <summary>
		/// 控件：纵向容器，即一个纵向排列组信的容器。            
		/// </summary>
        internal VPanel schemePanel;
        /// <summary>
        /// 控件：表格            
        /// </summary>
        internal DataGrid SchemeGrid;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button saveAsScheme;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button delectScheme;
        /// <summary>
        /// 控件：速按钮            
        /// </summary>
        internal SpeedButton showScheme;
        /// <summary>
        /// 控件：下拉编辑框            
        /// </summary>
        internal DropDownEdit listItem1;
        /// <summary>
        /// 控件：横向容器，即一个横向排列组信的容器。            
        /// </summary>
        internal HPanel stypePanel;
        /// <summary>
        /// 控件：选择编辑框            
        /// </summary>
        internal XWSelectorEdit stypeFullName;
        /// <summary>
        /// 控件：选择编辑框            
        /// </summary>
        internal XWSelectorEdit stptype;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button defaultScheme;

        /// <summary>
        /// 初始化窗体组件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // The ten named controls become internal fields that code in the same assembly can
            // read or set. saveAsScheme, delectScheme, showScheme and defaultScheme are among
            // them, but no click handler is attached to any of them in this method.
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            listItem1 = GetControl<DropDownEdit>("listItem1");
            stypePanel = GetControl<HPanel>("stypePanel");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            stptype = GetControl<XWSelectorEdit>("stptype");
            defaultScheme = GetControl<Button>("defaultScheme");
            // __button1 stays a local because it is needed only long enough to attach doConfirm.
            Button __button1 = GetControl<Button>("__button1");
            // The explicit cast means a mismatched Action type throws InvalidCastException here,
            // before the subscription below.
            BorrowLendDetailedinputAction act = (BorrowLendDetailedinputAction)Action;

            __button1.Click += new System.EventHandler(act.doConfirm);
        }
        /// <summary>
        /// BorrowLendDetailedinput的构造函数
        /// 创建BorrowLendDetailedinputForm对象
        /// </summary>
        public BorrowLendDetailedinputForm()
        {
        }
	}
}
