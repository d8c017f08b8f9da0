/*
 * Backs a CRM picker dialog that lists customers, contacts or customer types depending on the
 * "FCrmType" page parameter. InitPage builds the grid columns for that type and wires Enter and
 * double-click to the same path that the Select button uses. Each of those paths fills dataList
 * through DoSelect and then closes the form with DoOk. The Add button opens the matching input
 * page, and its Closed handler reloads the grid through the service proxy. The "FMultiSel" flag
 * switches DoSelect between taking the focused row and collecting every checked row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Crm.Proxy;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Crm
{
    public  class CrmSelectAction:PageAction<CrmSelectForm,CrmSelectServiceProxy>
    {
        /// <summary>
        /// Holds the rows chosen by the last DoSelect call. It is replaced with a new list on each
        /// call, so it is empty when nothing was focused or checked.
        /// </summary>
        public IList<IHashObject> dataList;

        public override void Initialize()
        {
            base.Initialize();
            InitPage();
        }

        /// <summary>
        /// Returns false for an empty operator. Otherwise it returns true when the right checked
        /// under id 412 with OperatorLimit.Save passes, or when the operator is "00000". The
        /// conditional binds after the ||, so it reads as (A || B) ? true : false.
        /// </summary>
        public    bool CheckLimit(string Operator)
        {
            if (Operator.Equals("")) return false;
            return LimitUtils.Limit(412, OperatorLimit.Save, 0) ||
                   Operator == "00000"
                       ? true
                       : false;
        }


        private void InitPage()
        {
            // An FCrmType outside these three cases adds no columns and leaves the caption
            // unchanged, but the grid handlers below are still attached.
            switch (PageParams.GetValue<string>("FCrmType"))
            {
                case "btnCrmGuest":
                    Form.Caption.Text = "客户选择";
                    Form.Title = Form.Caption.Text;
                    // In each layout the leading id column is added with the third flag false,
                    // unlike the display columns that follow it.
                    Form.MainGrid.Columns.Add(HHColumn.TextColumn("ClientID", "clientid", false, true));
                    Form.MainGrid.Columns.Add(HHColumn.TextColumn("单位编号", "usercode", true, true));
                    Form.MainGrid.Columns.Add(HHColumn.TextColumn("单位全名", "fullname", true, true));
                    Form.MainGrid.Columns.Add(HHColumn.TextColumn("客户类别", "typename", true, true));
                    Form.MainGrid.Columns.Add(HHColumn.TextColumn("联系人", "linkname", true, true));
                    break;

                case "btnCrmLinkMan":
                    Form.Caption.Text = "联系人选择";
                    Form.Title = Form.Caption.Text;
                    if (PageParams.GetValue<int>("FMultiSel", 0) == 1)
                    {
                        // The "selected" checkbox column is looked up by name, so it must already
                        // exist in the grid defined in Crm/CrmSelect.gaml.
                        Form.MainGrid.Columns["selected"].IsVisible = true;
                    }
                    Form.MainGrid.Columns.Add(HHColumn.TextColumn("LinkID", "linkid", false, true));
                    Form.MainGrid.Columns.Add(HHColumn.TextColumn("编号", "id", true, true));
                    Form.MainGrid.Columns.Add(HHColumn.TextColumn("姓名", "name", true, true));
                    Form.MainGrid.Columns.Add(HHColumn.TextColumn("性别", "sex", true, true));
                    Form.MainGrid.Columns.Add(HHColumn.TextColumn("职务", "duty", true, true));
                    Form.MainGrid.Columns.Add(HHColumn.TextColumn("联系电话", "telphone", true, true));
                    break;

                case "btnCrmGuestType":
                    Form.Caption.Text = "客户类别选择";
                    Form.Title = Form.Caption.Text;
                    Form.MainGrid.Columns.Add(HHColumn.TextColumn("ClientTypeID", "clienttypeid", false, true));
                    Form.MainGrid.Columns.Add(HHColumn.TextColumn("客户类别", "typename", true, true));
                    break;
            }
            Form.MainGrid.RowEnterPress += DoRowEnterPress;
            Form.MainGrid.RowDoubleClick += OnMainGridDBClick;
        }

        #region 事件

        internal void DoAddClick(object sender, EventArgs e)
        {
            switch (PageParams.GetValue<string>("FCrmType"))
            {
                case "btnCrmGuest":
                    {
                        GuestInputAction action = new GuestInputAction();
                        IHashObject hash = new HashObject();
                        // The input page reads this hash from its "managerinput" parameter. Here
                        // clientid is 0, while the contact branch below uses linkid -1.
                        hash["clientid"] = 0;
                        hash["red"] = 0;
                        action.PageParams["managerinput"] = hash;
                        action.ExecuteModal();
                        // The handler is attached after ExecuteModal returns, and it refreshes the
                        // list once the input form closes.
                        action.Form.Closed += (sender1, e1) => RefeshGrid();
                        break;
                    }
                case "btnCrmLinkMan":
                    {
                        LinkManagerInputAction linkManagerInputAction = new LinkManagerInputAction();
                        IHashObject hash = new HashObject();
                        hash["linkid"] = -1;
                        hash["red"] = 0;
                        linkManagerInputAction.PageParams["managerinput"] = hash;
                        linkManagerInputAction.ExecuteModal();
                        linkManagerInputAction.Form.Closed += (sender1, e1) => RefeshGrid();

                        break;
                    }
                case "btnCrmGuestType":
                    {
                        FrmGuestTypeAction action = new FrmGuestTypeAction();
                        action.ExecuteModal();
                        action.Form.Closed += (sender1, e1) => RefeshGrid();

                        break;
                    }

            }
        }

        internal void DoSelectClick(object sender, EventArgs e)
        {
            // Does nothing when the grid has no rows. The Enter and double-click handlers below
            // check only for a null data source.
            if (Form.MainGrid.DataSource.Count == 0) return;
            DoSelect();
            Form.DoOk();
        }

        internal void DoRowEnterPress(object sender, EventArgs e)
        {
            if (Form.MainGrid.DataSource == null) return;
            DoSelect();
            Form.DoOk();
        }

        internal void OnMainGridDBClick(object sender, EventArgs e)
        {
            if (Form.MainGrid.DataSource == null) return;
            DoSelect();
            Form.DoOk();
        }

        public void DoMainGridCellClick(object sender, DataGridCellClickEventArgs e)
        {
            // Leaves early if the grid is empty or the clicked row isn't an IHashObject. Only
            // clicks in the "selected" column toggle anything.
            IList gridData = Form.MainGrid.SaveData();
            if (gridData == null || gridData.Count == 0) return;
            IHashObject hash = e.RowData as IHashObject;

            if (hash == null) return;
            if (e.Column.DataField == "selected")
            {
                // Flips the selection state of the grid's current row index. For example, a row
                // that was selected becomes unselected and the method returns before the second
                // call.
                int index = Form.MainGrid.SelectedRowIndex;
                if (Form.MainGrid.GetRowSelected(index))
                {
                    Form.MainGrid.SetRowSelected(index, false);
                    return;
                }
                Form.MainGrid.SetRowSelected(index, true);
            }
        }
        #endregion

        public CrmSelectAction(CrmSelectForm form)
            : base(form)
        {
        }

        public CrmSelectAction() { }

        private void DoSelect()
        {
            int j = 0;
            dataList = new List<IHashObject>();

            // In multi-select mode, a first pass counts the checked rows. For example, with 5 rows
            // and rows 1 and 3 checked, j is 2 and the second pass adds exactly those two. When j
            // is 0, the focused row is used instead, if there is one.
            if (PageParams.GetValue<int>("FMultiSel") == 1)
            {
                IList save = Form.MainGrid.SaveData();
                bool isSelected = false;
                foreach (IHashObject data in save)
                {
                    isSelected = data.GetValue("selected", false);
                    if (isSelected)
                    {
                        j++;
                    }
                }
                if (j == 0)
                {
                    if (Form.MainGrid.SelectedRowData != null)
                    {
                        dataList.Add(Form.MainGrid.SelectedRowData);
                    }
                }
                else
                {
                    foreach (IHashObject data in save)
                    {
                        isSelected = data.GetValue<bool>("selected", false);
                        if (data != null)
                        {
                            if (isSelected)
                            {
                                dataList.Add(data);
                            }
                        }
                    }
                }
            }
            else
            {
                // In single-select mode, only the focused row is taken, and none if no row is
                // focused.
                if (Form.MainGrid.SelectedRowData != null)
                {
                    dataList.Add(Form.MainGrid.SelectedRowData);
                }
            }
        }

        private void RefeshGrid()
        {
            // Reloads the grid from GetGuestList with the current page parameters, whichever
            // FCrmType is active.
            Form.MainGrid.Refresh(Service.GetGuestList(PageParams));
        }

        protected override CrmSelectForm CreateForm()
        {
            // Builds the form from the GAML layout at this path. That layout has to provide
            // MainGrid and its "selected" column.
            return GamlReader.LoadForm<CrmSelectForm>("Crm/CrmSelect.gaml");
        }
    }
}
