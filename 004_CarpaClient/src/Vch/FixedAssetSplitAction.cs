/*
 * Lists fixed asset split records in a paged grid. doDel deletes the selected record after the
 * user confirms. doShowStypeSelect opens a condition dialog whose confirmed conditions reload the
 * page.
 */
namespace CarpaClient.Vch
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer.Vch.Proxy;
    using System;
    using System.ComponentModel;

    public class FixedAssetSplitAction : PageAction<FixedAssetSplitForm, FixedAssetSplitServiceProxy>
    {
        public FixedAssetSplitAction()
        {
        }

        public FixedAssetSplitAction(FixedAssetSplitForm form) : base(form)
        {
        }

        protected override FixedAssetSplitForm CreateForm()
        {
            return GamlReader.LoadForm<FixedAssetSplitForm>("Vch/FixedAssetSplit.gaml");
        }

        internal void doAdd(object sender, EventArgs e)
        {
        }

        internal void doDel(object sender, EventArgs e)
        {
            IHashObject data = ((DataGrid) base.Form.grid).SelectedRowData;
            // Nothing happens when no row is selected.
            if (data != null)
            {
                // The index is captured before the confirmation dialog, so the row removed later
                // is the one selected when delete was pressed, even though the service call and
                // messages run in callbacks.
                int index = ((DataGrid) base.Form.grid).SelectedRowIndex;
                MessageBoxConfirm.ConfirmOk("请慎重确认是否删除此基本信息\n\n[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息", delegate {
                    // The record is deleted on the server by its "nid" value. The grid row is
                    // removed only after the server reports success and the user closes the
                    // message.
                    base.Service.doDeleted(data.GetValue<int>("nid"), delegate (bool result) {
                        if (result)
                        {
                            MessageBox.Show("信息删除成功！", delegate {
                                ((DataGrid) base.Form.grid).DeleteRow(index, delegate {
                                    // When the last row on the page is removed, the pager reloads
                                    // the page.
                                    if (((DataGrid) base.Form.grid).RecordCount == 0)
                                    {
                                        ((DataGrid) base.Form.grid).Pager.RefreshPage();
                                    }
                                });
                            });
                        }
                        else
                        {
                            MessageBox.Show("信息删除失败!");
                        }
                    });
                });
            }
        }

        internal void doEdit(object sender, EventArgs e)
        {
        }

        internal void doShowStypeSelect(object sender, EventArgs e)
        {
            IHashObject hash = new HashObject();
            // "notre" is set to 1 in the dialog's page params before it opens.
            hash["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(FixedAssetSplitSelectConditionAction), new object[0]);
            action.PageParams = hash;
            action.ExecuteModal();
            // The Ok handler reads the dialog's saved data and reloads this form's URL with it as
            // the condition.
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                IHashObject condition = action.Form.SaveData();
                base.Form.Refresh(base.Form.Url, condition);
            };
        }

        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
