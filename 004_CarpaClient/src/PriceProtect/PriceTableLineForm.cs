/*
 * Binds a generated price-table window to PriceTableLineAction. InitializeAction fetches a hidden
 * PriceID field, two date labels, the stype label, the grid and eleven buttons into internal
 * fields, plus one grid text column as a local. It then sends the grid's row hover, the text
 * column's double-click and each named button's click to its own action method. All price
 * operations therefore live in the action, and this form only connects them.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
namespace CarpaClient.PriceProtect
{
    /// <summary>
    ///根据FormSchemaTemplate.tmpl模版文件产生窗体的基类
    /// </summary>
	public class PriceTableLineForm: Form 
	{

		/// <summary>
		/// 控件：编辑框            
		/// </summary>
        internal HiddenField PriceID;
        /// <summary>
        /// 控件：标签            
        /// </summary>
        internal Label startdate;
        /// <summary>
        /// 控件：标签            
        /// </summary>
        internal Label enddate;
        /// <summary>
        /// 控件：已格式化文本标签            
        /// </summary>
        internal TextLabel stype;
        /// <summary>
        /// 控件：表格            
        /// </summary>
        internal XWGrid grid;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button SelectAll;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button Search;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button PriceChange;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button PriceModify;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button GeneratePriceBill;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button Delete;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button Aduit;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button Stop;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button DeleteStop;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button ReverseAudit;
        /// <summary>
        /// 控件：按钮            
        /// </summary>
        internal Button BatchReverseAudit;

        /// <summary>
        /// 初始化窗体组件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // PriceID, the date labels and stype get no handlers. They are stored so that other
            // code in the same assembly can set or read them.
            PriceID = GetControl<HiddenField>("PriceID");
            startdate = GetControl<Label>("startdate");
            enddate = GetControl<Label>("enddate");
            stype = GetControl<TextLabel>("stype");
            grid = GetControl<XWGrid>("grid");
            // The text column is fetched by its generated name and kept local, because only its
            // DoubleClick subscription is needed.
            TextColumn __卍grid卍textColumn1 = GetControl<TextColumn>("__卍grid卍textColumn1");
            SelectAll = GetControl<Button>("SelectAll");
            Search = GetControl<Button>("Search");
            PriceChange = GetControl<Button>("PriceChange");
            PriceModify = GetControl<Button>("PriceModify");
            GeneratePriceBill = GetControl<Button>("GeneratePriceBill");
            Delete = GetControl<Button>("Delete");
            Aduit = GetControl<Button>("Aduit");
            Stop = GetControl<Button>("Stop");
            DeleteStop = GetControl<Button>("DeleteStop");
            ReverseAudit = GetControl<Button>("ReverseAudit");
            BatchReverseAudit = GetControl<Button>("BatchReverseAudit");
            // The explicit cast throws InvalidCastException if Action is not a
            // PriceTableLineAction. In that case none of the thirteen subscriptions below is made.
            PriceTableLineAction act = (PriceTableLineAction)Action;

            grid.RowMouseEnter += new System.EventHandler<DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
            // Only this column's double-click goes to doShowStype. No double-click handler is
            // attached to the rest of the grid in this method.
            __卍grid卍textColumn1.DoubleClick += new System.EventHandler(act.doShowStype);
            SelectAll.Click += new System.EventHandler(act.doSelectAll);
            Search.Click += new System.EventHandler(act.doQuery);
            // PriceChange maps to doPriceAdjust, and PriceModify maps to doPriceModify. The button
            // names and handler names differ, so trace a click by the handler name.
            PriceChange.Click += new System.EventHandler(act.doPriceAdjust);
            PriceModify.Click += new System.EventHandler(act.doPriceModify);
            GeneratePriceBill.Click += new System.EventHandler(act.doGeneratePriceBill);
            Delete.Click += new System.EventHandler(act.doDelete);
            Aduit.Click += new System.EventHandler(act.doAduit);
            Stop.Click += new System.EventHandler(act.doStop);
            DeleteStop.Click += new System.EventHandler(act.doDeleteStop);
            // The two reverse-audit handlers use the On prefix instead of do. The method name here
            // must match the action's method exactly, or the file does not compile.
            ReverseAudit.Click += new System.EventHandler(act.OnReverseAudit);
            BatchReverseAudit.Click += new System.EventHandler(act.OnBatchReverseAudit);
        }
        /// <summary>
        /// PriceTableLine的构造函数
        /// 创建PriceTableLineForm对象
        /// </summary>
        public PriceTableLineForm()
        {
        }
	}
}
