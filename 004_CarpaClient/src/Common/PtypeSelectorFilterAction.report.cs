/*
 * Backs a selection dialog whose grid lets the user pick one row and confirm it. Double-click,
 * Enter and the OK button all lead to doBtnOkClick. That method stores the selected row in
 * ReturnRowData and then calls the form's DoOk, so the row is already in place when the form's
 * confirmation runs. With no row selected nothing happens.
 */
namespace CarpaClient.Common
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Animation;
    using System.ComponentModel;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Common;
    using Carpa.Collections;
    using Carpa.Net;
    using CarpaClient.Plug;
    using table = CarpaClient.Common.PtypeSelectorFilterForm;
    using CarpaServer.Common.Proxy;
    
    
    /// <summary>
    /// 表 PtypeSelectorFilterForm 的模型。
    /// </summary>
    public class PtypeSelectorFilterAction : PageAction<PtypeSelectorFilterForm, PtypeSelectorFilterServiceProxy>
    {

        /// <summary>
        /// Holds the row taken from the grid on confirmation. It stays null until a row has been
        /// confirmed, and each later confirmation overwrites it.
        /// </summary>
        private IHashObject _ReturnRowData;
        public IHashObject ReturnRowData
        {
            get { return _ReturnRowData; }
            set { _ReturnRowData = value; }
        }
        /// <summary>
        /// 初始化动作。
        /// </summary>
        public override void Initialize()
        {
            // 设置初始化代码
            base.Initialize();
        }

        public void doRowDblClick(object sender, EventArgs e)
        {
            doBtnOkClick(sender, e);
        }

        public void doRowEnterPress(object sender, CancelEventArgs e)
        {
            // Enter confirms the same way as OK. The CancelEventArgs is passed on as a plain
            // EventArgs and is never set to cancel here.
            doBtnOkClick(sender, e);
        }

        public void doBtnOkClick(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            // No selection means a silent return: ReturnRowData keeps its previous value and DoOk
            // is not called.
            if (row == null) return;

            // Assigned before DoOk so that anything reacting to the form's confirmation can
            // already read the chosen row.
            ReturnRowData = row;
            this.Form.DoOk();
        }
        /// <summary>
        /// 创作 PtypeSelectorFilterAction  的新实例。
        /// </summary>
        /// <param name="form">要使用的 PtypeSelectorFilterForm  窗体。</param>
        public PtypeSelectorFilterAction(PtypeSelectorFilterForm form) : 
                base(form)
        {
        }
        
        /// <summary>
        /// 创作 PtypeSelectorFilterAction  的新实例。
        /// </summary>
        public PtypeSelectorFilterAction()
        {
        }
        
        /// <summary>
        /// 创作窗体 PtypeSelectorFilterForm。
        /// </summary>
        /// <returns>已创作的窗体。</returns>
        protected override PtypeSelectorFilterForm CreateForm()
        {
            // The form layout is loaded from this relative GAML path under the Common folder.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PtypeSelectorFilterForm>("Common/PtypeSelectorFilter.gaml");
        }
    }
}
