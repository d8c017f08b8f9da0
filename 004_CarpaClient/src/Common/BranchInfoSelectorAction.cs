/*
 * Drives a branch selection dialog. A filter reloads the grid's pager, and a double-click or the
 * select button copies the highlighted row into ReturnRowData and closes the form with OK. A flag
 * records whether a search has been made, and HasSearched exposes it. onLoading sets the flag from
 * the FilterStr page parameter, and each filter sets it true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

/****************************************
*Create Date：2015/4/28 15:51:54
* 类名：BranchInfoSelectorAction
* 说明：分支机构

****************************************/
namespace CarpaClient.Common
{
    public class BranchInfoSelectorAction : ReportBasePager<BranchInfoSelectorForm, BranchInfoSelectorServiceProxy>
    {
        /// <summary>
        /// Backs HasSearched; onLoading sets it from FilterStr and doFilter sets it true.
        /// </summary>
        private bool flag;
        private IHashObject returnRowData;
        public IHashObject ReturnRowData
        {
            get { return returnRowData; }
            set { returnRowData = value; }
        }

        #region 方法
        public override void Initialize()
        {
            base.Initialize();
        }
        public bool HasSearched { get { return flag; } }
        #endregion
        #region 事件
        /// <summary>
        /// 选择分支机构列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">返回分支机构集合</param>
        public void doBtnSelectClick(object sender, System.EventArgs e)
        {
            doRowDblClick(sender, e);
        }

        public void onLoading(object sender, System.EventArgs e)
        {
            // Treats a non-empty FilterStr page parameter as a search already made, so HasSearched
            // reads true without a filter click.
            this.flag = !string.IsNullOrEmpty(this.PageParams.GetValue<string>("FilterStr"));
        }

        public void doFilter(object sender, System.EventArgs e)
        {
            string param = Convert.ToString(Form.filter.Value);
            IHashObject parameters = new HashObject();
            parameters["filter"] = param;
            // The filter box text, converted with Convert.ToString, is sent under the key filter;
            // the flag is set only after Refresh returns.
            this.Form.grid.Pager.Refresh(parameters);
            flag = true;
        }

        public void doRowDblClick(object sender, System.EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            // With no row highlighted the handler returns quietly and the dialog stays open, so
            // ReturnRowData keeps whatever value it had.
            if (data == null)
                return;
            ReturnRowData = data;
            Form.DoOk();
        }
        #endregion

        #region 构造器
        public BranchInfoSelectorAction(BranchInfoSelectorForm form) : base(form) { }
        public BranchInfoSelectorAction() { }

        protected override BranchInfoSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BranchInfoSelectorForm>("Common/BranchInfoSelector.gaml");
        }
        #endregion
    }
}
