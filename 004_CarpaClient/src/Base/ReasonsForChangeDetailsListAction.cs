/*
 * Edits a grid of change reasons and saves it in one batch: doOk sends the whole grid data source
 * to Service.doSave and reports success or failure, while doFilter opens a condition dialog whose
 * OK reloads this form with the chosen filter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
    public class ReasonsForChangeDetailsListAction : PageAction<ReasonsForChangeDetailsListForm, ReasonsForChangeDetailsListServiceProxy>
    {
        #region Initialize

        public override void Initialize()
        {
            base.Initialize();

        }

        /// <summary>
        /// Reset to 0 after a successful save.
        /// </summary>
        private int isEdit = 0;

        #endregion 响应各种事件的方法

        internal void doClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        internal void doOk(object sender, EventArgs e)
        {
            IList data = Form.grid.DataSource;
            // Nothing is sent when the grid has no data source or no rows.
            if (data == null || (data as ICollection).Count <= 0) return;

            Service.doSave(data, result =>
            {
                // The callback result is a bool; isEdit is cleared only once the success message
                // is dismissed.
                if (result == true)
                    MessageBox.Show("信息修改成功！", () => { isEdit = 0; });
                else
                    MessageBox.Show("信息修改失败！");

            });
        }

        internal void doFilter(object sender, EventArgs e)
        {
            IHashObject pageParams1 = PageParams;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ReasonsForChangeConditionAction));
            // The condition dialog receives this page's PageParams object instead of a new one.
            action.PageParams = pageParams1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject filter = action.Form.SaveData();
                // Refresh reuses the current Url with the dialog's form data as parameters.
                Form.Refresh(Form.Url, filter);
            };
        }
        internal void doAtypeChange(object sender, ColumnChangeEventArgs e)
        {
        }
        #region constructor

        public ReasonsForChangeDetailsListAction(ReasonsForChangeDetailsListForm form)
            : base(form)
        {
        }

        public ReasonsForChangeDetailsListAction()
        {
        }

        #endregion

        protected override ReasonsForChangeDetailsListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ReasonsForChangeDetailsListForm>("Base/ReasonsForChangeDetailsList.gaml");
        }
    }
}
