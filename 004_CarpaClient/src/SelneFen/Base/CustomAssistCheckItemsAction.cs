/*
 * Drives a two-grid maintenance page for custom assist check types and their tree of detail items.
 * The upper grid lists types and the lower grid pages through one level of the selected type's
 * details, keyed by "ascids" and "parid", with "root" as the top level. Button handlers open modal
 * edit actions with a "type" or "tid" value that tells each caller apart. They then refresh the
 * affected grid when the edit form closes. Drilling down and back up shares the layerParents
 * stack, which is cleared whenever a different type is picked.
 */
using CarpaClient;
using CarpaClient.Base;
namespace SelneFen.Base
{
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using SelneFen;
    using CarpaClient.Plug;
    using CarpaServer.Base.Proxy;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Windows.Controls;

    public class CustomAssistCheckItemsAction : PageAction<CustomAssistCheckItemsForm, CustomAssistCheckItemsServiceProxy>
    {
        // Holds the "parid" of each level passed through while drilling down, so going up can
        // return to the parent's level.
        private Stack<object> layerParents = new Stack<object>();
        /// <summary>
        /// Runs the base setup first, then applies the permission flags to the page's blocks and
        /// buttons.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.ButtonLimit();
        }

        /// <summary>
        /// Reloads the full type list and empties the details grid, since no type row stays
        /// selected after the reload.
        /// </summary>
        private void OnAddClosed(object sender1, EventArgs e1)
        {
            base.Form.ItemGrid.DataSource = base.Service.GetCheckItems();
            base.Form.DetailsGrid.DataSource = null;
        }

        private void OnEditClosed(object sender1, EventArgs e1)
        {
            base.Form.ItemGrid.DataSource = base.Service.GetCheckItems();
            base.Form.DetailsGrid.DataSource = null;
        }

        /// <summary>
        /// Shows or hides each grid block and enables each button from the matching permission
        /// flag; copy-add shares the add-new flag of the details.
        /// </summary>
        private void ButtonLimit()
        {
            base.Form.ItemVBlock.IsVisible = CarpaClient.Limit.LIMIT_ASSISTCHECKITEMS_BASE;
            base.Form.btnAdd.IsEnabled = CarpaClient.Limit.LIMIT_ASSISTCHECKITEMS_BASE_ADDNEW;
            base.Form.btnEdit.IsEnabled = CarpaClient.Limit.LIMIT_ASSISTCHECKITEMS_BASE_EDIT;
            base.Form.btnDeleted.IsEnabled = CarpaClient.Limit.LIMIT_ASSISTCHECKITEMS_BASE_DELETE;
            base.Form.DetailsVBlock.IsVisible = CarpaClient.Limit.LIMIT_ASSISTCHECKITEMSDETAIL_BASE;
            base.Form.btnDetailsAdd.IsEnabled = CarpaClient.Limit.LIMIT_ASSISTCHECKITEMSDETAIL_ADDNEW;
            base.Form.btnDetailsCopyAdd.IsEnabled = CarpaClient.Limit.LIMIT_ASSISTCHECKITEMSDETAIL_ADDNEW;
            base.Form.btnDetailsEdit.IsEnabled = CarpaClient.Limit.LIMIT_ASSISTCHECKITEMSDETAIL_EDIT;
            base.Form.btnDetailsSort.IsEnabled = CarpaClient.Limit.LIMIT_ASSISTCHECKITEMSDETAIL_ADDSORT;
            base.Form.btnDetailsDeleted.IsEnabled = CarpaClient.Limit.LIMIT_ASSISTCHECKITEMSDETAIL_DELETE;
        }

        /// <summary>
        /// Selecting a type resets navigation: the row itself is tagged with parid "root" and used
        /// as the query, so the details grid opens at the type's top level. The drill stack is
        /// cleared because its entries belong to the previous type.
        /// </summary>
        internal void doItemChange(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject selectedRowData = base.Form.ItemGrid.SelectedRowData;
            if (selectedRowData != null)
            {
                selectedRowData["parid"] = "root";
                this.layerParents.Clear();
                base.Form.DetailsGrid.Pager.RefreshPage(selectedRowData);
            }
        }

        internal void doAdd(object sender, EventArgs e)
        {
            // Adding is checked against the type grid holding exactly 5 rows; the message names
            // five as the limit.
            UIUtils.CheckError(base.Form.ItemGrid.RowCount == 5, "自定义辅助核算类型控制仅能增加5个！");
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(AssistCheckItemsEditAction), new object[0]);
            // A "type" value of 1 marks a new record for the edit action; doEdit passes 2 instead.
            pageAction.PageParams["type"] = 1;
            pageAction.ExecuteModal();
            pageAction.Form.Closed += new EventHandler(this.OnAddClosed);
        }

        internal void doEdit(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject selectedRowData = base.Form.ItemGrid.SelectedRowData;
            if (selectedRowData != null)
            {
                PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(AssistCheckItemsEditAction), new object[0]);
                // The selected row is changed in place and handed over whole as the page
                // parameters, so the edit form starts from the existing values.
                selectedRowData["type"] = 2;
                pageAction.PageParams = selectedRowData;
                pageAction.ExecuteModal();
                pageAction.Form.Closed += new EventHandler(this.OnEditClosed);
            }
        }

        internal void doDeleted(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject selectedRowData = base.Form.ItemGrid.SelectedRowData;
            if (selectedRowData != null)
            {
                // Deletion goes through a confirmation, then an asynchronous service call whose
                // boolean result picks the success or failure message.
                MessageBoxConfirm.ConfirmOk("请慎重确认是否删除此类型信息\n\n[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息", new MessageBoxConfirm.MessageBoxConfirmOkHandler(delegate
                {
                    // The index is read when the user confirms, so the row removed later is the
                    // one selected at that moment.
                    int index = base.Form.ItemGrid.SelectedRowIndex;
                    base.Service.Deleted(selectedRowData, new WebServiceSucceedEventHandler<bool>(delegate (bool result)
                    {
                        if (result)
                        {
                            MessageBox.Show("删除成功！", new MessageBoxShowClosedHandler(delegate
                            {
                                base.Form.ItemGrid.DeleteRow(index, new Action(delegate
                                {
                                    // Once the last type row is gone, the list is reloaded from
                                    // the service and the details grid is emptied.
                                    if (base.Form.ItemGrid.RecordCount == 0)
                                    {
                                        base.Form.ItemGrid.DataSource = base.Service.GetCheckItems();
                                        base.Form.DetailsGrid.DataSource = null;
                                    }
                                }));
                            }));
                        }
                        else
                        {
                            MessageBox.Show("删除失败！");
                        }
                    }));
                }));
            }
        }

        /// <summary>
        /// Opening a detail row branches on its child count. A leaf (sonnum 0) opens the edit form.
        /// A row with children drills into them exactly as doNextLayer does, pushing the current
        /// level's parid so going back up returns here.
        /// </summary>
        internal void doShowDetails(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject selectedRowData = base.Form.DetailsGrid.SelectedRowData;
            if (selectedRowData != null)
            {
                if (selectedRowData.GetValue<int>("sonnum") == 0)
                {
                    this.doDetailsEdit(sender, e);
                }
                else
                {
                    Carpa.Collections.IHashObject item = new Carpa.Collections.HashObject();
                    item["ascids"] = selectedRowData["ascids"];
                    item["parid"] = selectedRowData["typeid"];
                    this.layerParents.Push(selectedRowData["parid"]);
                    base.Form.DetailsGrid.Pager.RefreshPage(item);
                }
            }
        }

        internal void doDetailsAdd(object sender, EventArgs e)
        {
            // Each detail command needs a selected type, because its "ascids" and "fullname" feed
            // the edit form and the refresh query.
            Carpa.Collections.IHashObject par = base.Form.ItemGrid.SelectedRowData;
            UIUtils.CheckError(par == null, "请先选择辅助核算类型!");
            Carpa.Collections.IHashObject item = base.Form.DetailsGrid.SelectedRowData;
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(AssistCheckItemsDetailEditAction), new object[0]);
            pageAction.PageParams["tid"] = 1;
            // With a detail row selected, the new code comes from BaseUtilsClient.AutoNumber
            // applied to that row's code, and the new item gets the row's parid, making it a
            // sibling at the current level. With none selected, the code and parid are empty
            // strings.
            pageAction.PageParams["usercode"] = (item == null) ? "" : BaseUtilsClient.AutoNumber(item["usercode"].ToString());
            pageAction.PageParams["ascids"] = par["ascids"];
            pageAction.PageParams["parid"] = (item == null) ? "" : item["parid"];
            pageAction.PageParams["ascfullname"] = par["fullname"];
            pageAction.ExecuteModal();
            pageAction.Form.Closed += new EventHandler(delegate (object sender1, EventArgs e1)
            {
                Carpa.Collections.IHashObject query = new Carpa.Collections.HashObject();
                query["ascids"] = par["ascids"];
                // After the form closes, the level that was showing is reloaded: the selected
                // row's parid, or the top level when nothing was selected.
                query["parid"] = (item == null) ? "root" : item["parid"];
                base.Form.DetailsGrid.Pager.RefreshPage(query);
            });
        }

        /// <summary>
        /// Copy-add reuses the selected detail row as the page parameters. That row object itself
        /// gets the current user as creator and an AutoNumber code. With no row selected, a fresh
        /// item holding only the type keys and an empty code is built instead.
        /// </summary>
        internal void doDetailsCopyAdd(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject par = base.Form.ItemGrid.SelectedRowData;
            UIUtils.CheckError(par == null, "请先选择辅助核算类型!");
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(AssistCheckItemsDetailEditAction), new object[0]);
            Carpa.Collections.IHashObject item = base.Form.DetailsGrid.SelectedRowData;
            if (item != null)
            {
                item["createdby"] = UserInfo.UserID;
                item["createdbyfullname"] = UserInfo.UserName;
                item["usercode"] = BaseUtilsClient.AutoNumber(item["usercode"].ToString());
            }
            else
            {
                item = new Carpa.Collections.HashObject();
                item["ascids"] = par["ascids"];
                item["ascfullname"] = par["fullname"];
                item["usercode"] = "";
            }
            // tid separates the detail edit modes used on this page: 1 add, 2 copy-add, 3 sort, 4
            // edit.
            item["tid"] = 2;
            pageAction.PageParams = item;
            pageAction.ExecuteModal();
            pageAction.Form.Closed += new EventHandler(delegate (object sender1, EventArgs e1)
            {
                Carpa.Collections.IHashObject query = new Carpa.Collections.HashObject();
                query["ascids"] = par["ascids"];
                // A fresh item has no parid key, so the refresh falls back to the top level in
                // that case.
                query["parid"] = ((item != null) && item.ContainsKey("parid")) ? item["parid"] : "root";
                base.Form.DetailsGrid.Pager.RefreshPage(query);
            });
        }

        /// <summary>
        /// Sort creates a child category under the selected detail row. It is refused when the row
        /// is already at level 9 ("leveal") or when GetAssistDetailsUsed reports 1 for its typeid,
        /// meaning the row is already linked in assist check data.
        /// </summary>
        internal void doDetailsSort(object sender, EventArgs e)
        {
            int num;
            Carpa.Collections.IHashObject par = base.Form.ItemGrid.SelectedRowData;
            UIUtils.CheckError(par == null, "请先选择辅助核算类型!");
            Carpa.Collections.IHashObject item = base.Form.DetailsGrid.SelectedRowData;
            if (item != null)
            {
                UIUtils.CheckError(item.GetValue<int>("leveal") == 9, "系统最大的子项目级别为9级！");
                num = base.Service.GetAssistDetailsUsed(item.GetValue<string>("typeid"));
                UIUtils.CheckError(num == 1, "当前信息已在辅助核算信息中关联，不可以分类！");
                PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(AssistCheckItemsDetailEditAction), new object[0]);
                pageAction.PageParams["tid"] = 3;
                // The child code extends the parent's code by "01". For example, parent "0102"
                // proposes "010201".
                pageAction.PageParams["usercode"] = item["usercode"] + "01";
                // The new item's parent is the selected row's typeid, so the new entry sits one
                // level below it.
                pageAction.PageParams["parid"] = item["typeid"];
                pageAction.PageParams["ascids"] = par["ascids"];
                pageAction.PageParams["ascfullname"] = par["fullname"];
                pageAction.ExecuteModal();
                pageAction.Form.Closed += new EventHandler(delegate (object sender1, EventArgs e1)
                {
                    Carpa.Collections.IHashObject query = new Carpa.Collections.HashObject();
                    query["ascids"] = par["ascids"];
                    // The refresh reloads the level that holds the selected row, not the new
                    // child's level.
                    query["parid"] = (item == null) ? "root" : item["parid"];
                    base.Form.DetailsGrid.Pager.RefreshPage(query);
                });
            }
        }

        internal void doDetailsEdit(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject par = base.Form.ItemGrid.SelectedRowData;
            UIUtils.CheckError(par == null, "请先选择辅助核算类型!");
            Carpa.Collections.IHashObject item = base.Form.DetailsGrid.SelectedRowData;
            if (item != null)
            {
                PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(AssistCheckItemsDetailEditAction), new object[0]);
                // Edit hands the selected row over in place with tid 4, so the form starts from
                // its current values.
                item["tid"] = 4;
                pageAction.PageParams = item;
                pageAction.ExecuteModal();
                pageAction.Form.Closed += new EventHandler(delegate (object sender1, EventArgs e1)
                {
                    Carpa.Collections.IHashObject query = new Carpa.Collections.HashObject();
                    query["ascids"] = par["ascids"];
                    query["parid"] = (item == null) ? "root" : item["parid"];
                    base.Form.DetailsGrid.Pager.RefreshPage(query);
                });
            }
        }

        /// <summary>
        /// Confirmation text warns that deletion fails if the detail is in use or still has
        /// children; the service result decides which message is shown.
        /// </summary>
        internal void doDetailsDeleted(object sender, EventArgs e)
        {
            string msg;
            Carpa.Collections.IHashObject par = base.Form.ItemGrid.SelectedRowData;
            UIUtils.CheckError(par == null, "请先选择辅助核算类型!");
            Carpa.Collections.IHashObject item = base.Form.DetailsGrid.SelectedRowData;
            if (item != null)
            {
                msg = "如果存在下列情况将删除失败！\r\n1.该明细正在使用.\r\n2.该明细存在下级明细，请先删除下级明细.\r\n点击『确定』删除该明细，否则请点击『取消』";
                MessageBoxConfirm.ConfirmOk(msg, new MessageBoxConfirm.MessageBoxConfirmOkHandler(delegate
                {
                    // The index is captured at confirmation, before the asynchronous call, so
                    // DeleteRow removes the row that was selected then.
                    int index = base.Form.DetailsGrid.SelectedRowIndex;
                    base.Service.DeletedDetails(item, new WebServiceSucceedEventHandler<bool>(delegate (bool result)
                    {
                        if (result)
                        {
                            MessageBox.Show("删除成功！", new MessageBoxShowClosedHandler(delegate
                            {
                                base.Form.DetailsGrid.DeleteRow(index, new Action(delegate
                                {
                                    // When the page becomes empty after the removal, the same
                                    // level is queried again by the deleted row's parid, so the
                                    // pager reloads that level.
                                    if (base.Form.DetailsGrid.RecordCount == 0)
                                    {
                                        Carpa.Collections.IHashObject query = new Carpa.Collections.HashObject();
                                        query["ascids"] = par["ascids"];
                                        query["parid"] = (item == null) ? "root" : item["parid"];
                                        base.Form.DetailsGrid.Pager.RefreshPage(query);
                                    }
                                }));
                            }));
                        }
                        else
                        {
                            MessageBox.Show("删除失败！");
                        }
                    }));
                }));
            }
        }

        /// <summary>
        /// Going up works only when the selected row is below the top level. Example: starting at
        /// "root", drilling into X pushes "root", then drilling into Y pushes X. The first
        /// doPrevLayer pops X and shows X's children; the next pops "root".
        /// </summary>
        internal void doPrevLayer(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject selectedRowData = base.Form.DetailsGrid.SelectedRowData;
            if ((selectedRowData != null) && (selectedRowData.GetValue<string>("parid") != "root"))
            {
                Carpa.Collections.IHashObject item = new Carpa.Collections.HashObject();
                item["ascids"] = selectedRowData["ascids"];
                // The level holding the selected row's parent is the one recorded when drilling
                // down; the top level is used when none was recorded.
                item["parid"] = (this.layerParents.Count > 0) ? this.layerParents.Pop() : "root";
                base.Form.DetailsGrid.Pager.RefreshPage(item);
            }
        }

        /// <summary>
        /// Going down works only on a row with children. It pushes the current level's parid and
        /// then lists the rows whose parid is this row's typeid.
        /// </summary>
        internal void doNextLayer(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject selectedRowData = base.Form.DetailsGrid.SelectedRowData;
            if ((selectedRowData != null) && (selectedRowData.GetValue<int>("sonnum") != 0))
            {
                Carpa.Collections.IHashObject item = new Carpa.Collections.HashObject();
                item["ascids"] = selectedRowData["ascids"];
                item["parid"] = selectedRowData["typeid"];
                this.layerParents.Push(selectedRowData["parid"]);
                base.Form.DetailsGrid.Pager.RefreshPage(item);
            }
        }

        public CustomAssistCheckItemsAction()
        {
        }

        /// <summary>
        /// Builds the action around a form that already exists, instead of loading one through
        /// CreateForm.
        /// </summary>
        public CustomAssistCheckItemsAction(CustomAssistCheckItemsForm form) : base(form)
        {
        }

        /// <summary>
        /// Loads the page layout from the GAML resource at the given relative path, typed as the
        /// form class this action drives.
        /// </summary>
        protected override CustomAssistCheckItemsForm CreateForm()
        {
            return GamlReader.LoadForm<CustomAssistCheckItemsForm>("Base/CustomAssistCheckItems.gaml");
        }
    }
}
