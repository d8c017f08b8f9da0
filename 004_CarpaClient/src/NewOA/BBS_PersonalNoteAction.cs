// Written after BBS_PersonalInboxAction and BBS_PersonalMessageAction (the lists beside it), for BBS_PersonalNoteForm; notes open in BBS_PersonalNoteAddAction, the search is BBS_NoteSearchAction.
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.NewOA.Proxy;
using CarpaClient.Plug;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.NewOA
{
    /// <summary>
    /// 便笺列表: a double click opens the note (type "check"), add opens an empty one (type "add"),
    /// the row's delete column deletes it through DelNote, search reloads the grid with the
    /// conditions of BBS_NoteSearch, and the personal button opens the personal view.
    /// </summary>
    public class BBS_PersonalNoteAction : PageAction<BBS_PersonalNoteForm, BBS_PersonalNoteServiceProxy>
    {
        public BBS_PersonalNoteAction(BBS_PersonalNoteForm form)
            : base(form)
        {
        }

        public BBS_PersonalNoteAction()
        {
        }

        protected override BBS_PersonalNoteForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_PersonalNoteForm>("NewOA/BBS_PersonalNote.gaml");
        }

        /// <summary>
        /// 个人办公
        /// </summary>
        public void doPersonal(object sender, EventArgs e)
        {
            PageAction frmAction = ObjectFactory.Create<PageAction>(typeof(BBS_PersonalViewFrameAction));
            frmAction.ExecuteMDI();
        }

        /// <summary>
        /// 查看便笺
        /// </summary>
        public void DoShow(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null)
            {
                return;
            }
            OpenNote("check", rowData["id"], rowData["attachmentid"]);
        }

        /// <summary>
        /// 新增便笺
        /// </summary>
        public void doAdd(object sender, EventArgs e)
        {
            OpenNote("add", 0, string.Empty);
        }

        private void OpenNote(string type, object id, object attachmentid)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BBS_PersonalNoteAddAction));
            action.PageParams["type"] = type;
            action.PageParams["id"] = id;
            action.PageParams["attachmentid"] = attachmentid;
            action.Form.Closed += delegate
            {
                Form.grid.Pager.Refresh(PageParams);
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 行数据提示信息: the note's content.
        /// </summary>
        public void doDisplay(object sender, DataGridRowMouseEnterEventArgs e)
        {
            if (e.RowData == null)
            {
                return;
            }
            new SetTipCustomerTraveler(e.RowData.GetValue<string>("content", string.Empty)).SetTipCustomer(sender, e);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void DoDelete(object sender, RowDeleteColumnClickEventArgs e)
        {
            IHashObject data = (IHashObject)e.RowData;
            e.Cancel = true;
            MessageBox.Confirm("您确定删除吗？", delegate(bool result)
            {
                if (result == true)
                {
                    Service.DelNote(data, delegate(int result1)
                    {
                        // The server returns 1 on success.
                        if (result1 == 1)
                        {
                            MessageBox.Show("删除便笺成功！", delegate
                            {
                                Form.grid.Pager.Refresh(PageParams);
                            });
                        }
                        else
                        {
                            MessageBox.Show("删除失败！");
                        }
                    });
                }
            });
        }

        /// <summary>
        /// 搜索: the search page leaves its conditions in its searchparams.
        /// </summary>
        public void doSearch(object sender, EventArgs e)
        {
            BBS_NoteSearchAction frmAction = ObjectFactory.Create<BBS_NoteSearchAction>(typeof(BBS_NoteSearchAction));
            frmAction.AfterResult += delegate
            {
                IHashObject searchparams = frmAction.Form.searchparams.Value as IHashObject;
                if (searchparams != null)
                {
                    Form.grid.Pager.Refresh(searchparams);
                }
            };
            frmAction.ExecuteModal();
        }
    }
}
