/*
 * Lists operation (business) types for a chosen branch and opens the matching add or edit page for
 * the current operation kind. The kind comes from the page parameter "optype": InitialEditForm
 * picks one of five edit pages from it, and IntialParameters fills that page's parameters from
 * either blanks or the selected grid row. Branch changes call the service for the branch's child
 * count, write it into txtSonNum, and only then decide whether to search. That stored count is
 * what CheckBranchIsLeavf reads. Items whose syscode appears in the neverEdit or neverDelete
 * tables and that are flagged issysdefault are guarded with a message before editing or deleting.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class OperationListAction : PageAction<OperationListForm, CarpaServer.Base.Proxy.OperationListServiceProxy>
    {
        /// <summary>
        /// Kind of operation for this list, 1 by default; subclasses such as the outbound list set
        /// their own value in the constructor.
        /// </summary>
        protected int opType = 1;
        /// <summary>
        /// The edit page for the current optype; InitialEditForm replaces it, so each add or edit
        /// opens a fresh instance.
        /// </summary>
        protected PageAction editForm = null;
        /// <summary>
        /// Messages keyed by syscode for built-in items that may not be deleted; they are filled in
        /// Initialize.
        /// </summary>
        private Carpa.Collections.IHashObject neverDelete = new Carpa.Collections.HashObject();
        /// <summary>
        /// Messages keyed by syscode for built-in items whose edit is restricted; they are filled
        /// in Initialize.
        /// </summary>
        private Carpa.Collections.IHashObject neverEdit = new Carpa.Collections.HashObject();

        public OperationListAction(OperationListForm form)
            : base(form)
        {          
        }

        public OperationListAction()
        {
        }

        protected override OperationListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<OperationListForm>("Base/OperationList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // The edit page is built first because later handlers write into editForm.PageParams.
            InitialEditForm();
            // Loads the grid for the branch already selected when the page opens.
            ReflashGridByBranchInfo();

            neverDelete.Add("BH", "对不起，系统默认项“补货”无法删除。");
            neverDelete.Add("ZCTH", "对不起，系统默认项“正常退货”无法删除。");
            neverDelete.Add("CPTH", "对不起，系统默认项“次品退货”无法删除。");

            neverEdit.Add("BH", "对不起，系统默认项“补货”无法修改。");
        }

        internal virtual void doAdd(object sender, EventArgs e)
        {
            // New items can only be added under a branch that has no child branches; otherwise the
            // user is asked to pick a specific branch.
            if (CheckBranchIsLeavf() == true)
            {
                InitialEditForm();
                IntialParameters(false);
                Form form = new Form();

                editForm.ExecuteModal();
                // Gives the edit page a reference to this list's form under "parForm".
                editForm.PageParams["parForm"] = Form;

                form = editForm.Form;
                // Both OK and closing the dialog reload the grid, so cancelled dialogs also
                // refresh the list.
                form.Ok += delegate(object sender2, CancelEventArgs e2)
                {
                    Form.grid.Pager.Refresh();
                };

                form.Closed += delegate(object sender3, EventArgs e3)
                {
                    Form.grid.Pager.Refresh();
                };
            }
            else
            {
                Galbenia.Windows.Common.MessageBox.Show("请选择一个具体机构");
            }
        }

        internal virtual void doEdit(object sender, EventArgs e)
        {
            InitialEditForm();
            if (Form.grid.SelectedRowData != null)
            {
                IntialParameters(true);
                // The restriction applies only when all three conditions hold: the row has a
                // syscode, that syscode is in neverEdit ("notExsit" is the fallback for a missing
                // key), and the row is a system default. For example, syscode "BH" with
                // issysdefault true takes this branch, while "BH" with issysdefault false edits
                // normally.
                if (string.IsNullOrEmpty(Form.grid.SelectedRowData.GetValue<string>("syscode")) == false && neverEdit.GetValue<string>(Form.grid.SelectedRowData.GetValue<string>("syscode"), "notExsit") != "notExsit" && Form.grid.SelectedRowData.GetValue<bool>("issysdefault") == true)
                {
                    string info = neverEdit[Form.grid.SelectedRowData.GetValue<string>("syscode")].ToString();

                    // After the user dismisses the message, the edit page still opens, but only
                    // the isdefault field is left visible.
                    Galbenia.Windows.Common.MessageBox.Show(info, delegate()
                    {
                        editForm.PageParams["visibleusercode"] = false;
                        editForm.PageParams["visibleopername"] = false;
                        editForm.PageParams["visiblecfullname"] = false;
                        editForm.PageParams["visibleiscontrol"] = false;
                        editForm.PageParams["visibleisdefault"] = true;
                        editForm.PageParams["visibleiscomment"] = false;
                        editForm.PageParams["visiblebranch"] = false;
                        editForm.PageParams["visiblebfullname"] = false;
                        editForm.PageParams["branchid"] = Form.grid.SelectedRowData.GetValue<string>("branchid");
                        editForm.PageParams["jmtype"] = PageParams.GetValue<int>("jmtype");

                        Form form = new Form();

                        editForm.ExecuteModal();

                        form = editForm.Form;
                        form.Ok += delegate(object sender2, CancelEventArgs e2)
                        {
                            Form.grid.Pager.Refresh();
                        };
                    });
                }
                else
                {
                    editForm.PageParams["branchid"] = Form.grid.SelectedRowData.GetValue<string>("branchid");
                    editForm.PageParams["jmtype"] = PageParams.GetValue<int>("jmtype");

                    Form form = new Form();

                    editForm.ExecuteModal();

                    form = editForm.Form;
                    form.Ok += delegate(object sender2, CancelEventArgs e2)
                    {
                        Form.grid.Pager.Refresh();
                    };
                }
            }
        }

        internal virtual void doDelete(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData != null)
            {
                // The same three-part test as in doEdit, against neverDelete; a match shows the
                // stored message and stops before any confirmation.
                if (string.IsNullOrEmpty(Form.grid.SelectedRowData.GetValue<string>("syscode")) == false && neverDelete.GetValue<string>(Form.grid.SelectedRowData.GetValue<string>("syscode"), "notExsit") != "notExsit" && Form.grid.SelectedRowData.GetValue<bool>("issysdefault") == true)
                {
                    Galbenia.Windows.Common.MessageBox.Show(neverDelete[Form.grid.SelectedRowData.GetValue<string>("syscode")].ToString());
                    return;
                }

                string msg = "删除后无法恢复，确定要删除吗";
                Galbenia.Windows.Common.MessageBox.Confirm(msg, delegate(bool result)
                {
                    if (result)
                    {
                        // Result codes from the server: -3 means the record is missing (the grid
                        // reloads), -2 and -1 mean the type is still in use and cannot be deleted,
                        // 0 means success. Any other value does nothing.
                        Service.OperationRemove(Form.grid.SelectedRowData, delegate(int res)
                        {
                            switch (res)
                            {
                                case -3:
                                    Galbenia.Windows.Common.MessageBox.Show("记录不存在或已被删除。");
                                    Form.grid.Pager.Refresh();
                                    break;
                                case -2:
                                    Galbenia.Windows.Common.MessageBox.Show("对不起，【退换货率设置】中使用到的业务类型无法删除。");
                                    break;
                                case -1:
                                    Galbenia.Windows.Common.MessageBox.Show("对不起，表单使用到的业务类型无法删除。");
                                    break;
                                case 0:
                                    Form.grid.Pager.Refresh();
                                    break;
                            }
                        });
                    }
                });
            }
        }
                
        internal void GridRowDoubleClick(object sender, EventArgs e)
        {
            // A double-click edits only when the Edit button is enabled, so it follows the same
            // permission as the button.
            if (Form.btnEdit.IsEnabled == true)
            {
                doEdit(sender, e);
            }
        }

        internal void BtnSearchClick(object sender, EventArgs e)
        {
            // Operation kinds 1–3 may search any branch; kinds 4 and above need a branch with no
            // child branches, and otherwise the grid is cleared.
            if (PageParams.GetValue<int>("optype") < 4 || CheckBranchIsLeavf() == true)
            {
                SearchByBranchID();
            }
            else
            {
                Galbenia.Windows.Common.MessageBox.Show("请选择一个具体机构");
                Form.grid.Clear();
            }
        }

        internal void dochange(object sender, EventArgs e)
        {
            // The sender must be an XWSelectorEdit; an empty selection clears the grid instead of
            // querying with no branch.
            if (((XWSelectorEdit)sender).Text != string.Empty)
            {
                ReflashGridByBranchInfo();
            }
            else
            {
                Form.grid.Clear();
            }
        }

        protected void IntialParameters(bool hasValue)
        {
            // The kind, optype and branch always come from this page; the remaining fields come
            // from the selected row when editing or are blanked when adding.
            editForm.PageParams["jmtype"] = PageParams.GetValue<int>("jmtype");
            editForm.PageParams["optype"] = PageParams.GetValue<int>("optype");
            editForm.PageParams["branchid"] = Form.GetControl<XWSelectorEdit>("Branch").Value;
            if (hasValue)
            {
                // A missing opid reads as 0, the same value used for a new item.
                editForm.PageParams["opid"] = Form.grid.SelectedRowData.GetValue<int>("opid", 0);
                editForm.PageParams["issysdefault"] = Form.grid.SelectedRowData.GetValue<bool>("issysdefault");
                editForm.PageParams["isdefault"] = Form.grid.SelectedRowData.GetValue<bool>("isdefault");
                editForm.PageParams["usercode"] = Form.grid.SelectedRowData.GetValue<string>("usercode");
                editForm.PageParams["opername"] = Form.grid.SelectedRowData.GetValue<string>("opername");
                editForm.PageParams["comment"] = Form.grid.SelectedRowData.GetValue<string>("comment");
                editForm.PageParams["afullname"] = Form.grid.SelectedRowData.GetValue<string>("afullname");
                editForm.PageParams["atypeid"] = Form.grid.SelectedRowData.GetValue<string>("atypeid");
                editForm.PageParams["iscontrol"] = Form.grid.SelectedRowData.GetValue<bool>("iscontrol");
            }
            else
            {
                editForm.PageParams["opid"] = 0;
                editForm.PageParams["issysdefault"] = string.Empty;
                editForm.PageParams["isdefault"] = string.Empty;
                editForm.PageParams["usercode"] = string.Empty;
                editForm.PageParams["opername"] = string.Empty;
                editForm.PageParams["comment"] = string.Empty;
                editForm.PageParams["cfullname"] = string.Empty;
                editForm.PageParams["atypeid"] = string.Empty;
                editForm.PageParams["iscontrol"] = false;
            }
        }

        protected void InitialEditForm()
        {
            // Chooses the edit page by optype: 1 send, 2 receive, 3 return, 4 outbound, 5
            // in-stock. For any other value editForm keeps whatever it held before.
            switch (PageParams.GetValue<int>("optype"))
            {
                case 1://发货
                    editForm = new OperationSendEdit();
                    break;
                case 2://收货
                    editForm = new OperationReceiveEdit();
                    break;
                case 3://退货
                    editForm = new OperationReturnEdit();
                    break;
                case 4://报货
                    editForm = new OperationOutboundEdit();
                    break;
                case 5://进货
                    editForm = new OperationInStockEdit();
                    break;

            }

            // The edit page receives a clone of this page's parameters and is initialized before
            // any handler writes to them.
            editForm.PageParams = PageParams.Clone();
            editForm.Initialize();
        }

        private bool CheckBranchIsLeavf()
        {
            bool value = true;

            // Treats a branch as a leaf only when txtSonNum reads "0" and the branch value is
            // longer than five characters. For example, a child count of 0 with value "00001"
            // (length 5) still gives false.
            if (Form.GetControl<TextEdit>("txtSonNum").Text == "0" && Form.GetControl<XWSelectorEdit>("Branch").Value.ToString().Length > 5)
            {
                value = true;
            }
            else
            {
                value = false;
            }

            return value;
        }

        private void ReflashGridByBranchInfo()
        {
            Service.BranchSelect(Form.GetControl<XWSelectorEdit>("Branch").Value.ToString(), delegate(Carpa.Collections.IHashObject obj)
            {
                // The child count has to be written before the check below, because
                // CheckBranchIsLeavf reads it from this text box.
                Form.GetControl<TextEdit>("txtSonNum").Text = obj.GetValue<int>("sonnum").ToString();

                if (PageParams.GetValue<int>("optype") < 4 || CheckBranchIsLeavf() == true)
                {
                    SearchByBranchID();
                }
                else
                {
                    Form.grid.Clear();
                }
            });
        }

        private void SearchByBranchID()
        {
            string BrId = Form.GetControl<XWSelectorEdit>("Branch").Value.ToString();
            if (BrId!=String.Empty)
            {
                // The branch id is stored in the page parameters with "%" appended before the
                // pager reloads with them, so later parameter clones carry that value.
                base.PageParams["branchid"] = BrId + "%";
                Form.grid.Pager.Refresh(PageParams, delegate()
                {
                });
            }
            else
            {
                Form.grid.Clear();
                Galbenia.Windows.Common.MessageBox.Show("请选择一个机构进行搜索。");
            }
        }
      
    }
}
