/*
 * Manages a tree of categories shown as flat grid rows, where each row has typeid, its parent's id
 * in parid, a child count in sonnum and a selected check box. Checking or unchecking a parent
 * cascades to its descendants through SelectModify, and parent rows cannot have their status cell
 * edited. doSave sends every leaf row to Service.Save, while doEdit passes only checked rows to an
 * edit dialog; both collect rows through GetData, which stamps each with the form's inventoryid.
 * DoQuery and doDropDownChange reload the grid with new filter values.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class OM_PtypeClassManageAction : PageAction<OM_PtypeClassManageForm, OM_PtypeClassManageServiceProxy>
    {
        #region Initialize

        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region binding

        public void doCheckItems(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // Rows without a typeid are skipped, and childless rows need no cascade, so only
            // changes on parents reach SelectModify.
            if (row.GetValue<string>("typeid", string.Empty).Equals("")) return;
            string AtypeId = row["typeid"].ToString();
            int sonum = row.GetValue<int>("sonnum");
            if (row.GetValue<bool>("selected"))
            {
                if (sonum > 0)
                {
                    SelectModify(true, AtypeId);
                }
            }
            else
            {
                if (sonum > 0)
                    SelectModify(false, AtypeId);
            }
        }
        /// <summary>
        /// Finds children by scanning every grid row for a parid equal to AtypeId and recurses into
        /// any child that has children itself, so the whole subtree takes the parent's state; for
        /// example a parent with one child holding two leaves updates all three rows.
        /// </summary>
        private void SelectModify(bool select, string AtypeId)
        {
            XWGrid grid = Form.grid;
            for (int i = 0; i < grid.RowCount; i++)
            {
                IHashObject data = grid.GetRowData(i);
                if (data["parid"].ToString() == AtypeId)
                {
                    if (data.GetValue<int>("sonnum") > 0)
                        SelectModify(select, data["typeid"].ToString());
                    data["selected"] = select;
                    grid.ModifyRowData(i, data, true);
                }
            }
        }
        public void doSave(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            HashObjectList querytParams = GetData(data, 1);
            // Flag 1 takes leaf rows whatever their check box, so this message appears only when
            // the grid has no leaf rows with a typeid.
            if (querytParams.Count == 0) UIUtils.CheckError(true, "没有任何需要保存的信息!");
            doSaveData(querytParams, data.GetValue<int>("inventoryid", 1));
        }
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            HashObjectList Params = GetData(data, 2);
            UIUtils.CheckError(Params.Count == 0, "请勾选要批量修改的商品");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(OM_PtypeClassManageEditAction));
            action.PageParams["list"] = Params;
            action.ExecuteModal();
            Form popup = action.Form;
            PopupClosed(Form.grid, popup);
        }
        private void PopupClosed(DataGrid grid, Form popup)
        {
            // The current page is refreshed when the edit dialog closes, so changes made there
            // show up in this grid.
            popup.Closed += (sender, e) => { grid.Pager.RefreshPage(); };
        }
        /// <summary>
        /// Flag 1 returns rows with sonnum 0 and any other flag returns checked rows; rows with an
        /// empty typeid are left out either way, and inventoryid falls back to 1 when the form has
        /// none.
        /// </summary>
        private HashObjectList GetData(IHashObject data, int flag)
        {
            HashObjectList querytParams = new HashObjectList();
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                if (flag == 1)
                {
                    IHashObject item = Form.grid.GetRowData(i);
                    if (item.GetValue<string>("typeid", string.Empty).Equals("")) continue;
                    if (item.GetValue<int>("sonnum") == 0)
                    {
                        item["inventoryid"] = data.GetValue<int>("inventoryid", 1);
                        querytParams.Add(item);
                    }
                }
                else
                {
                    IHashObject item = Form.grid.GetRowData(i);
                    if (item.GetValue<string>("typeid", string.Empty).Equals("")) continue;
                    if (item.GetValue<bool>("selected"))
                    {
                        item["inventoryid"] = data.GetValue<int>("inventoryid", 1);
                        querytParams.Add(item);
                    }
                }
            }
            return querytParams;
        }
        private void doSaveData(HashObjectList queryParams, int inventoryid)
        {
            Service.Save(queryParams, inventoryid, result =>
            {
                if (result)
                    MessageBox.Show("保存成功！", () =>
                    {
                        Form.grid.Pager.Refresh();
                    });
            });
        }
        public void doDropDownChange(object sender, EventArgs e)
        {
            IHashObject filter = Form.SaveData();
            Form.grid.Pager.Refresh(filter);
        }
        public void doDisableCell(object sender, DataGridCellBeginEditEventArgs e)
        {
            IHashObject asset = e.RowData as IHashObject;
            if (asset == null) return;
            // Parent rows (sonnum above 0) cannot have their status cell edited; other columns
            // stay editable.
            if (asset.GetValue<int>("sonnum", 0) > 0
                && e.Column.ColumnName.Equals("status"))
            {
                e.Cancel = true;
            }
        }
        internal void doDelete(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every delete request on this grid is cancelled.
            e.Cancel = true;
        }

        internal void DoQuery(object sender, EventArgs e)
        {
            PageAction action = ObjFty.New<OM_PtypeClassManageSeletorAction>();
            // The selector opens with notre set to 1, and its OK reloads this form at its current
            // Url with the selector's form data.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject filter = action.Form.SaveData();
                Form.Refresh(Form.Url, filter);
            };


        }
        #endregion

        #region constructor

        public OM_PtypeClassManageAction(OM_PtypeClassManageForm form)
            : base(form)
        {
        }

        public OM_PtypeClassManageAction()
        {
        }

        #endregion

        protected override OM_PtypeClassManageForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<OM_PtypeClassManageForm>("Base/OM_PtypeClassManage.gaml");
        }

    }
}
