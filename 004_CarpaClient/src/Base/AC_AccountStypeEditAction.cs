/*
 * Edits which accounting unit rows are linked to the employee given as "etypeid" in the page
 * parameters. doFilter reloads the grid with the trimmed filter text and that etypeid. doOk asks
 * for confirmation, then gqx collects the typeid of every row whose "selected" value is 1 and
 * sends the list to SaveAccountStype. On success it shows a message and closes the dialog.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    public class AC_AccountStypeEditAction : PageAction<AC_AccountStypeEditForm, AC_AccountStypeEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 检索科目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFilter(object sender, EventArgs e)
        {
            IHashObject search = new HashObject();
            // Convert.ToString turns a null filter into an empty string, so Trim always has a
            // string to work on.
            search["filter"] = Convert.ToString(Form.filter.Value).Trim();
            search["etypeid"] = PageParams["etypeid"];
            Form.grid.Pager.Refresh(search);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doOk(object sender, EventArgs e)
        {
            // gqx runs with the user's answer; a false answer does nothing.
            MessageBox.Confirm("确定保存？", gqx);
        }
        public AC_AccountStypeEditAction(AC_AccountStypeEditForm form) : base(form) { }

        public AC_AccountStypeEditAction() : base() { }

        protected override AC_AccountStypeEditForm CreateForm()
        {
            AC_AccountStypeEditForm form = GamlReader.LoadForm<AC_AccountStypeEditForm>("Base/AC_AccountStypeEdit.gaml");
            return form;
        }

        private void gqx(bool cresult)
        {
            if (cresult)
            {
                string ids = string.Empty;
                foreach (IHashObject data in Form.grid.DataSource)
                {
                    // Only rows whose "selected" converts to 1 are included.
                    if (Convert.ToInt32(data["selected"]) == 1)
                        ids += data["typeid"].ToString() + ",";
                }
                // Removes the trailing comma, e.g. "A,B," becomes "A,B". With no rows selected an
                // empty string is still sent to SaveAccountStype.
                ids = ids.Length > 0 ? ids.Substring(0, ids.Length - 1) : ids;
                // When the service reports false, no message is shown and the dialog stays open.
                Service.SaveAccountStype(PageParams["etypeid"].ToString(), ids, delegate(bool result)
                {
                    if (result)
                    {
                        MessageBox.Show("操作已完成！");
                        Form.DoOk();
                    }
                });
            }
        }
        private void gqy(bool result)
        {
            if (result)
            {
                MessageBox.Show("操作已完成！");
                Form.DoOk();
            }
        }
    }
}
