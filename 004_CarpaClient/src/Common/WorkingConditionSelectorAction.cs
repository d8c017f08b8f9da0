/*
 * Lets the user search for a working condition, pick one, or add a new one. doFilter re-queries
 * the grid with the search text. doConfirm returns the selected row. doAdd opens an edit page and
 * refreshes the grid after it closes. The add button is enabled only when
 * Limit.LIMIT_FIXED_USED_ADD is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.Base;

namespace CarpaClient.Common
{
    public class WorkingConditionSelectorAction : PageAction<WorkingConditionSelectorForm, CarpaServer.Common.Proxy.WorkingConditionSelectorServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            Form.btnAdd.IsEnabled = Limit.LIMIT_FIXED_USED_ADD;
        }
        /// <summary>
        /// Only doConfirm sets this, so it stays null when the dialog closes any other way.
        /// </summary>
        private IHashObject returnData;
        public IHashObject ReturnData
        {
            get { return returnData; }
            private set { returnData = value; }
        }

        #region 过滤

        public void doFilter(object sender, EventArgs e)
        {
            IHashObject query = new HashObject();

            query["search"] = Convert.ToString(Form.search.Value);//输入的值
            Form.grid.Pager.Refresh(query);
        }

        #endregion

        #region 确定、新建

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject currentRow = Form.grid.SelectedRowData;

            // A null row, or a row with no entries, is ignored and the dialog stays open.
            if (currentRow != null && currentRow.Count > 0)
            {
                ReturnData = currentRow;
                Form.DoOk();
            }
        }

        public void doAdd(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AssetWorkingConditionEditAction));
            // The edit page receives type 1. The grid refresh below runs only after the modal call
            // returns.
            action.PageParams["type"] = 1;

            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
        }
        #endregion

        #region Constengries, 构造函数
        public WorkingConditionSelectorAction(WorkingConditionSelectorForm form)
            : base(form)
        {

        }

        public WorkingConditionSelectorAction()
        {
            
        }

        protected override WorkingConditionSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<WorkingConditionSelectorForm>("Common/WorkingConditionSelector.gaml");
        }

        #endregion
    }
}
