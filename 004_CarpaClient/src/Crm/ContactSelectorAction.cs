/*
 * Runs a contact picker. doQuery opens a ContactQueryAction dialog, and when that dialog confirms
 * it reloads the grid using only the name from the dialog's "data" page parameter. doConfirm puts
 * the focused row into the form's DataSource and closes with OK. It does nothing when no row is
 * selected.
 */
using System;
using System.ComponentModel;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Crm
{
    /// <summary>
    /// 联系人选择交互
    /// </summary>
    public class ContactSelectorAction : PageAction<ContactSelectorForm, CarpaServer.Crm.Proxy.ContactSelectorServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 查询联系人
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQuery(object sender, System.EventArgs e)
        {
            PageAction frmQuery = ObjectFactory.Create<PageAction>(typeof(ContactQueryAction));
            // The Ok handler is attached before ExecuteModal, so it is in place before the dialog
            // opens.
            frmQuery.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject param = new HashObject();

                // The "data" parameter is cast to IHashObject, and only its name is used; every
                // refresh starts from a fresh parameter object.
                param["name"] = ((IHashObject)frmQuery.Form.PageParams["data"])["name"];

                Form.grid.Pager.RefreshPage(param);
            };
            frmQuery.ExecuteModal();
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            else
            {
                // The selected row is stored as the form's DataSource before DoOk, so it is on the
                // form when the page closes.
                Form.DataSource = data;
                Form.DoOk();
            }
        }

        #region 构造函数

        public ContactSelectorAction(ContactSelectorForm form)
            : base(form)
        {
        }

        public ContactSelectorAction()
        {
        }

        /// <summary>
        /// 创建界面
        /// </summary>
        /// <returns></returns>
        protected override ContactSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<ContactSelectorForm>("Crm/ContactSelector.gaml");
        }

        #endregion
    }
}
