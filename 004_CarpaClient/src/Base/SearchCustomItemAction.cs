/*
 * Runs a selection dialog that hands back the list row chosen by the user. On OK, the selected row
 * of the form's list is copied into the public selectRow field, and the form is closed through
 * DoOk only when that row is non-null and non-empty; otherwise a prompt is shown and the dialog
 * stays open. Cancel closes the form without touching selectRow.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Utils;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    /// <summary>
    /// 自定义项回查Action
    /// </summary>
    public class SearchCustomItemAction : PageAction<SearchCustomItemForm, CarpaServer.Base.Proxy.SearchCustomItemServiceProxy>
    {
        #region Override Method

        /// <summary>
        /// 选中行记录
        /// </summary>
        public IHashObject selectRow;
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region 事件
        /// <summary>
        /// selectRow is overwritten on every OK click, even when the click fails, so after a failed
        /// attempt it holds null or an empty row until the next click.
        /// </summary>
        public void doOK(object sender, EventArgs e)
        {
            selectRow = Form.BaseItemList.SelectedRowData;
            if (selectRow == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择一项数据!");
            }
            else if (selectRow.Count == 0)
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择一项数据!");
            }
            else
                Form.DoOk();
        }

        /// <summary>
        /// Closing through Close rather than DoOk leaves selectRow as it was: null by default, or
        /// whatever the last OK click stored.
        /// </summary>
        public void doCannel(object sender, EventArgs e)
        {
            Form.Close();
        }
        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        public SearchCustomItemAction(SearchCustomItemForm form)
            : base(form)
        {
        }
        /// <summary>
        /// 构造
        /// </summary>
        public SearchCustomItemAction()
        {
        }

        /// <summary>
        /// 创建视图
        /// </summary>
        /// <returns></returns>
        protected override SearchCustomItemForm CreateForm()
        {
            // The view is built from the gaml layout at this resource path each time a form is
            // created.
            return GamlReader.LoadForm<SearchCustomItemForm>("Base/SearchCustomItem.gaml");
        }
    }
}
