/*
 * Shows a paged delete-log grid whose conditions come from a modal filter page. doFilter merges
 * the filter page's values over a clone of the grid's current query parameters, so keys that the
 * filter sets replace the old ones and all other keys are kept. It then refreshes the grid with
 * the result.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using Carpa.Collections;

namespace CarpaClient.Common
{
    /// <summary>
    /// 删除日志查询
    /// </summary>
    public class DeleteLogAction
        : PageAction<DeleteLogForm, DeleteLogServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// <para>页面初始化的时候要做的业务可以写在这个方法里（可选）</para>
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 业务行为


        /// <summary>
        /// 单击查询过滤按钮
        /// </summary>
        public void doFilter(object sender, EventArgs e)
        {
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(DeleteLogFilterAction));
            action.ExecuteModal();
            // The merged clone is passed to Refresh instead of being written into the pager's
            // QueryParams in place.
            action.Form.Ok += (sender1, e1) => {
                IHashObject param = action.Form.SaveData(false, true);

                #region 保存页面输入参数
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                param.CopyTo(queryParams);
                #endregion

                Form.grid.Pager.Refresh(queryParams);
            };
        }
        #endregion

        public DeleteLogAction(DeleteLogForm form)
            : base(form)
        {
        }

        public DeleteLogAction()
        {
        }

        #region 重写CreateForm方法
        /// <summary>
        /// 重写CreateForm方法
        /// <para>创建当前页面实例并返回</para>
        /// </summary>
        /// <returns>返回当前页面实例</returns>
        protected override DeleteLogForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DeleteLogForm>("Common/DeleteLog.gaml");
        }
        #endregion

    }
}
