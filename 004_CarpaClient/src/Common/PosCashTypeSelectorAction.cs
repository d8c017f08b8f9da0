/*
 * Runs a single-choice picker of POS cash types. doFilter reloads the grid with the typed filter.
 * A double-click or the select button stores the highlighted row in ReturnRowData and closes the
 * dialog through Form.DoOk, and does nothing when no row is highlighted.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using Carpa.Net;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Common
{
    public class PosCashTypeSelectorAction : PageAction<PosCashTypeSelectorForm, PosCashTypeSelectorServiceProxy>
    {
        public PosCashTypeSelectorAction(PosCashTypeSelectorForm form) : base(form)
        {
        }
        public PosCashTypeSelectorAction()
            : base()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
        }

         
        /// <summary>
        /// 回传的结果
        /// </summary>
        public IHashObject ReturnRowData
        { 
            get;
            set;
        }

        /// <summary>
        /// 过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFilter(object sender, EventArgs e)
        {
            // Form.filter.Value is converted with Convert.ToString, so an empty filter box that
            // yields null becomes an empty string.
            string filter=Convert.ToString(Form.filter.Value);
            // The parameter set is built from scratch and holds only the filter key, so nothing
            // from earlier queries is put into it here.
            IHashObject pageParams = new HashObject();
            pageParams["filter"] = filter;
            Form.grid.Pager.Refresh(pageParams);

        }
        /// <summary>
        /// 双击行事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowDblClick(object sender,EventArgs e)
        {
            IHashObject returnValue = Form.grid.SelectedRowData;
            if (returnValue == null)
                return;
            // ReturnRowData is set only here, so it keeps its previous value (null at first) when
            // the dialog is cancelled or no row is picked.
            ReturnRowData = returnValue;
            Form.DoOk();
        }
        /// <summary>
        /// 选择按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBtnSelectClick(object sender,EventArgs e)
        {
            // The select button shares the double-click path, so both return the same row in the
            // same way.
            doRowDblClick(sender, e);
        }
        protected override PosCashTypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<PosCashTypeSelectorForm>("Common/PosCashTypeSelector.gaml");
        }
    }
}
