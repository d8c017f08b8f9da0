using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaServer.WebShop.Proxy;
using Carpa.Net;
using System.Collections;

namespace CarpaClient.WebShop
{
    /// <summary>
    ///This class is intended to contain the implementation logic about the form UploadPtypeForm.
    ///在这里实现表单 UploadPtypeForm 的逻辑。
    /// </summary>
    public partial class UploadPtypeAction : PageAction<UploadPtypeForm, UploadPtypeServiceProxy>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UploadPtypeAction"/> class.
        /// </summary>
        /// <param name="form">The form.</param>
        public UploadPtypeAction(UploadPtypeForm form)
            : base(form)
        {
        }

        public UploadPtypeAction()
            : base()
        {
        }

        /// <summary>
        /// Creates the form.
        /// </summary>
        /// <returns>UploadPtypeForm.</returns>
        protected override UploadPtypeForm CreateForm()
        {
            return GamlReader.LoadForm<UploadPtypeForm>("WebShop/UploadPtype.gaml");
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        #region Handles

        internal void btnSearchClick(object sender, EventArgs e)
        {
            IHashObject paras = Form.SaveData();
            Form.GetControl<DataGrid>("Grid").Pager.Refresh(paras);
        }

        /// <summary>
        /// Caps the grid selection at twenty rows; cancelling the change keeps the selection at its
        /// previous count, so the upload never receives more than twenty items.
        /// </summary>
        internal void selChange(object sender, ColumnChangeEventArgs e)
        {
            if (Form.Grid.SelectedItems.Count > 20)
            {
                MessageBox.Show("最多只能选择20个商品!");
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Sends the currently selected rows as they stand; with nothing selected, or with more than
        /// twenty selected, no service call is made.
        /// </summary>
        internal void btnUpdate_Click(object sender, EventArgs e)
        {
            IList list = Form.Grid.SelectedItems;
            if (list == null || list.Count == 0)
            {
                MessageBox.Show("没有选中的行");
                return;
            }
            if (list.Count > 20)
            {
                MessageBox.Show("最多只能选择20个商品!");
                return;
            }

            Service.UpdatePtype(list, delegate(IHashObject ret)
            { 
                // A missing "code" counts as 0, so a reply without a code is treated as success
                // and clears the selection.
                if (ret.GetValue<int>("code", 0) == 0)
                {
                    Form.Grid.DeselectAll();
                    MessageBox.Show("上传成功");
                }
                else
                {
                    MessageBox.Show("上传失败!" + ret.GetValue<string>("msg", ""));
                }
            });
        }

        /// <summary>
        /// Select-all ignores the twenty-row cap enforced in selChange.
        /// </summary>
        internal void SelectedAll(object sender, EventArgs e)
        {
            Form.Grid.SelectAll();
        }

        internal void DeSelectedAll(object sender, EventArgs e)
        {
            Form.Grid.DeselectAll();
        }
        #endregion
    }
}
