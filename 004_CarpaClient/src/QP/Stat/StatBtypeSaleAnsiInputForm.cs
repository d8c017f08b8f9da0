/*
 * Binds a generated input window to StatBtypeSaleAnsiInputAction. The window holds a hidden pcid
 * field, scheme controls (a panel, a grid and the saveAsScheme, delectScheme, showScheme and
 * defaultScheme buttons), start and end DateEdits, and three XWSelectorEdits. InitializeAction
 * stores all twelve as internal fields, then attaches a single handler that sends the unnamed
 * __button1 click to doConfirm. Among these controls, only __button1 reaches the action from this
 * file.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
namespace CarpaClient.QP.Stat
{
    /// <summary>
    ///根据FormSchemaNoPanelTemplate.tmpl模版文件产生窗体的基类
    /// </summary>
	public class StatBtypeSaleAnsiInputForm: Form 
	{

		/// <summary>
		/// 控件：编辑框            
		/// </summary>
        internal HiddenField pcid;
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
        /// 控件：日期编辑框            
        /// </summary>
        internal DateEdit startdate;
        /// <summary>
        /// 控件：日期编辑框            
        /// </summary>
        internal DateEdit enddate;
        /// <summary>
        /// 控件：选择编辑框            
        /// </summary>
        internal XWSelectorEdit selectptypecategory;
        /// <summary>
        /// 控件：选择编辑框            
        /// </summary>
        internal XWSelectorEdit ptype;
        /// <summary>
        /// 控件：选择编辑框            
        /// </summary>
        internal XWSelectorEdit btype;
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
            // pcid is fetched first, but the order of lookups has no effect because nothing is
            // subscribed until after the cast.
            pcid = GetControl<HiddenField>("pcid");
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            // The date edits have no Change handler, so editing a date triggers nothing in this
            // file.
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            // The three selector edits are only stored. No selection event is wired in this
            // method.
            selectptypecategory = GetControl<XWSelectorEdit>("selectptypecategory");
            ptype = GetControl<XWSelectorEdit>("ptype");
            btype = GetControl<XWSelectorEdit>("btype");
            defaultScheme = GetControl<Button>("defaultScheme");
            // __button1 is the only control kept as a local. It is fetched last, just before the
            // cast.
            Button __button1 = GetControl<Button>("__button1");
            // The explicit cast throws InvalidCastException if Action is not a
            // StatBtypeSaleAnsiInputAction, and then doConfirm is never attached.
            StatBtypeSaleAnsiInputAction act = (StatBtypeSaleAnsiInputAction)Action;

            __button1.Click += new System.EventHandler(act.doConfirm);
        }
        /// <summary>
        /// StatBtypeSaleAnsiInput的构造函数
        /// 创建StatBtypeSaleAnsiInputForm对象
        /// </summary>
        public StatBtypeSaleAnsiInputForm()
        {
        }
	}
}
