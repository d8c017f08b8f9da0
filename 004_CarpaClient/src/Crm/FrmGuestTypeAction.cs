/*
 * Edits the list of customer categories in one grid and writes changes to the server only when
 * saved. Row 0 is locked against editing and deletion, and one blank row, with typename and
 * ClientTypeID both empty, is kept at the end for entry. Each row's state comes from those two
 * fields: a name with no ID is new, a name with an ID is existing, and a blank name with an ID
 * marks a category for deletion. Delete and the grid handlers change rows only in the grid;
 * SaveData checks every row first, then deletes or saves each one through the service.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using GraspControls;
using CarpaServer.Crm.Proxy;




namespace CarpaClient.Crm
{
    
    
    public class FrmGuestTypeAction : PageAction<FrmGuestTypeForm, FrmGuestTypeServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
            this.Form.MainGrid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(this.MainGrid_CellBeginEdit);
            this.Form.MainGrid.CellClick += new EventHandler<DataGridCellClickEventArgs>(this.MainGrid_CellClick);
            this.Form.MainGrid.SelectionChanged += new EventHandler(this.MainGrid_SelectionChanged);
            // Locks row 0 for editing; the CellBeginEdit check and the delete checks keep that row
            // from being changed or removed.
            this.Form.MainGrid.SetRowEnabled(0, false);
            this.Form.MainGrid.RowEnterPress += new EventHandler<CancelEventArgs>(this.DoRowEnterPress);
        }
        
        
        public void MainGrid_CellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Uses the selected row rather than the cell in e, so any edit begun while row 0 is
            // selected is cancelled.
            if ((this.Form.MainGrid.SelectedRowIndex == 0))
            {
                e.Cancel = true;
            }
        }
        
        
        public void MainGrid_CellClick(object sender, DataGridCellClickEventArgs e)
        {
            // Delete is enabled only for a named row other than row 0; blank rows, such as the
            // trailing entry row or rows already marked for deletion, have nothing to delete.
            if (((this.Form.MainGrid.FindRowData(this.Form.MainGrid.SelectedRowIndex).GetValue<string>("typename", string.Empty) == "") 
                        || (this.Form.MainGrid.SelectedRowIndex == 0)))
            {
                this.Form.BtnDel.IsEnabled = false;
            }
            else
            {
                this.Form.BtnDel.IsEnabled = true;
            }
        }
        
        
        public void DoRowEnterPress(object sender, CancelEventArgs e)
        {
            // SaveData returns the grid rows as a list, and its last item is the trailing row
            // checked below.
            IList datarow = this.Form.MainGrid.SaveData();
            IHashObject curRow = ((IHashObject)(datarow[(datarow.Count - 1)]));
            int maxRow = (this.Form.MainGrid.RowCount - 1);
            if ((this.Form.MainGrid.SelectedRowIndex == maxRow))
            {
                if ((curRow.GetValue<string>("typename", string.Empty).Trim() == ""))
                {
                    // Leaving here keeps at most one trailing blank row: Enter on an empty last
                    // row does nothing.
                    return;
                }
                IHashObject buf = new HashObject();
                buf["typename"] = "";
                buf["ClientTypeID"] = "";
                this.Form.MainGrid.AppendRowData(buf);
                this.Form.MainGrid.FocusSelectedRowColumn("typename");
            }
            else
            {
                this.Form.MainGrid.FocusNextRowColumn("typename");
            }
        }
        
        
        /// <summary>
        /// Keeps the delete button in step with the selection and makes sure a blank row remains at
        /// the end.
        /// </summary>
        public void MainGrid_SelectionChanged(object sender, EventArgs e)
        {
            IHashObject hashTemp;
            hashTemp = this.Form.MainGrid.SelectedRowData;
            if ((hashTemp == null))
            {
                // With no selected row, neither the button nor the trailing row is touched.
                return;
            }
            if ((String.IsNullOrEmpty(hashTemp.GetValue<string>("typename", string.Empty)) 
                        || (this.Form.MainGrid.SelectedRowIndex == 0)))
            {
                this.Form.BtnDel.IsEnabled = false;
            }
            else
            {
                this.Form.BtnDel.IsEnabled = true;
            }
            int index;
            index = this.Form.MainGrid.SelectedRowIndex;
            // Once a name is typed into the trailing row it is no longer blank, so a fresh blank
            // row is appended.
            if ((this.Form.MainGrid.FindRowData((this.Form.MainGrid.RowCount - 1)).GetValue<string>("typename", string.Empty) != ""))
            {
                hashTemp = new HashObject();
                hashTemp["typename"] = "";
                hashTemp["ClientTypeID"] = "";
                this.Form.MainGrid.AppendRowData(hashTemp);
                // Selection goes back to the index saved before the append; BeginInvoke queues
                // this on the grid's dispatcher, so it runs after this handler returns.
                this.Form.MainGrid.Dispatcher.BeginInvoke(delegate()
                {
                    this.Form.MainGrid.SelectedRowIndex = index;
                });
            }
        }
        
        
        /// <summary>
        /// Appends the starting blank entry row and queues selecting row 0; FormLoaded calls this.
        /// </summary>
        public void IniForm()
        {
            IHashObject tmpData = new HashObject();
            tmpData["typename"] = "";
            tmpData["ClientTypeID"] = "";
            this.Form.MainGrid.AppendRowData(tmpData);
            this.Form.MainGrid.Dispatcher.BeginInvoke(new Action(() => {
                this.Form.MainGrid.SelectedRowIndex = 0;
            }));
        }
        
        
        /// <summary>
        /// The form closes only when SaveData returns true; after a failed check it stays open with
        /// the offending row selected.
        /// </summary>
        internal void doSaveClick(object sender, EventArgs e)
        {
            if (this.SaveData())
            {
                this.Form.Close();
            }
        }
        
        
        /// <summary>
        /// All checks run before the writing loop, so a false result comes before any DelGuestType
        /// or SaveGuestType call.
        /// </summary>
        public Boolean SaveData()
        {
            string strT3 = "";
            // Checks rows 1 to RowCount-2, so only the trailing blank row is not checked as a starting row.
            for (int i = 1; (i < (this.Form.MainGrid.RowCount - 1)); i = (i + 1))
            {
                IHashObject hashBuf;
                hashBuf = this.Form.MainGrid.FindRowData(i);
                // Rows with no name and no ID hold nothing to check and are skipped.
                if (!((hashBuf.GetValue<string>("typename", string.Empty).Trim() == "") 
                            && ((hashBuf.GetValue<string>("ClientTypeID") == null) 
                            || (hashBuf.GetValue<string>("ClientTypeID") == ""))))
                {
                    // A blank name with an ID marks a row for deletion; if the server reports the
                    // category in use, save stops with that row selected.
                    if (((hashBuf.GetValue<string>("typename", string.Empty).Trim() == "") 
                                && !String.IsNullOrEmpty(hashBuf.GetValue<string>("ClientTypeID"))))
                    {
                        if ((this.Service.ClientTypeIsInUse(hashBuf.GetValue<string>("ClientTypeID")) > 0))
                        {
                            GraspMessageBox.Show("被使用的类别不能删除");
                            this.Form.MainGrid.SetSelectedRowIndex(i, true);
                            this.Form.BtnDel.IsEnabled = true;
                            return false;
                        }
                    }
                    // Compares trimmed names with each later row except the trailing one, e.g.
                    // rows 1 "A", 2 "B", 3 " A" and trailing row 4 (RowCount 5): i=1 matches j=3,
                    // so the message names [A], row 3 is selected and false is returned.
                    for (int j = (i + 1); (j < (this.Form.MainGrid.RowCount - 1)); j = (j + 1))
                    {
                        if ((hashBuf.GetValue<string>("typename", string.Empty).Trim() == this.Form.MainGrid.FindRowData(j).GetValue<string>("typename", string.Empty).Trim()))
                        {
                            GraspMessageBox.Show(("客户类别[" 
                                            + (hashBuf.GetValue<string>("typename", string.Empty) + "]重复!")));
                            this.Form.MainGrid.SetSelectedRowIndex(j, true);
                            this.Form.BtnDel.IsEnabled = true;
                            return false;
                        }
                    }
                }
            }
            // Writes rows 1 through the last; the trailing row is included but skipped while it is
            // blank.
            for (int j = 1; (j <= (this.Form.MainGrid.RowCount - 1)); j = (j + 1))
            {
                IHashObject hashBuf;
                hashBuf = this.Form.MainGrid.FindRowData(j);
                if (!((hashBuf.GetValue<string>("typename", string.Empty) == "") 
                            && (hashBuf.GetValue<string>("ClientTypeID", string.Empty) == "")))
                {
                    // A blank name with an ID is a row marked for deletion, so the category is
                    // removed on the server.
                    if ((hashBuf.GetValue<string>("typename", string.Empty) == ""))
                    {
                        this.Service.DelGuestType(hashBuf.GetValue<string>("ClientTypeID"));
                    }
                    else
                    {
                        // A new row has no ID and is sent with ClientTypeID "0", while an existing
                        // row keeps its own; e.g. new row "VIP" goes out as flag 0, ClientTypeID
                        // "0", typename "VIP".
                        if ((String.IsNullOrEmpty(hashBuf.GetValue<string>("ClientTypeID")) == true))
                        {
                            strT3 = "0";
                        }
                        else
                        {
                            strT3 = hashBuf.GetValue<string>("ClientTypeID");
                        }
                        IHashObject hashParam = new HashObject();
                        hashParam["flag"] = 0;
                        hashParam["ClientTypeID"] = strT3;
                        hashParam["typename"] = hashBuf.GetValue<string>("typename");
                        this.Service.SaveGuestType(hashParam);
                    }
                }
            }
            return true;
        }
        
        
        /// <summary>
        /// Delete changes only the grid; the server sees the removal at save time through the
        /// blank-name marker.
        /// </summary>
        internal void doDelClick(object sender, EventArgs e)
        {
            int index;
            index = this.Form.MainGrid.SelectedRowIndex;
            // Row 0 can't be deleted.
            if ((index == 0))
            {
                return;
            }
            IHashObject data;
            data = this.Form.MainGrid.FindRowData(index);
            // For a saved category, with both name and ID present, the server is asked first, and
            // an in-use category is left unmarked.
            if ((data.GetValue<string>("typename", string.Empty).Trim() != "") 
                        && ((data.GetValue<string>("ClientTypeID") != null) 
                        && (data.GetValue<string>("ClientTypeID") != "")))
            {
                if ((this.Service.ClientTypeIsInUse(data.GetValue<string>("ClientTypeID")) > 0))
                {
                    GraspMessageBox.Show("被使用的类别不能删除");
                    return;
                }
            }
            if ((data.GetValue<string>("typename", string.Empty).Trim() != ""))
            {
                data["typename"] = "";
                // An existing category keeps its row with a blank name so SaveData calls
                // DelGuestType for it; a row never saved is simply cleared, since the server has
                // nothing to remove.
                if (!((data.GetValue<string>("ClientTypeID") == null) 
                            || (data.GetValue<string>("ClientTypeID") == "")))
                {
                    this.Form.MainGrid.ModifyRowData(index, data, true);
                }
                else
                {
                    this.Form.MainGrid.ClearSelectedRowData();
                }
                this.Form.BtnDel.IsEnabled = false;
            }
        }
        
        
        /// <summary>
        /// Appends a blank row when focus leaves a named cell and the last row already has a name,
        /// so an empty entry row stays at the end.
        /// </summary>
        internal void doCellLostFocus(object sender, EventArgs e)
        {
            int index;
            index = this.Form.MainGrid.SelectedRowIndex;
            IHashObject data;
            data = this.Form.MainGrid.FindRowData(this.Form.MainGrid.SelectedRowIndex);
            IHashObject lastRow;
            lastRow = this.Form.MainGrid.FindRowData(this.Form.MainGrid.RowCount - 1);
            if ((data.GetValue<string>("typename", string.Empty).Trim() == ""))
            {
                return;
            }
            if ((lastRow.GetValue<string>("typename", string.Empty).Trim() == ""))
            {
                return;
            }
            IHashObject buf = new HashObject();
            buf["typename"] = "";
            buf["ClientTypeID"] = "";
            this.Form.MainGrid.AppendRowData(buf);
        }
        
        
        /// <summary>
        /// Enables delete from whether the selected row has a name after a column value changes.
        /// </summary>
        internal void doCellChange(object sender, ColumnChangeEventArgs e)
        {
            if ((this.Form.MainGrid.FindRowData(this.Form.MainGrid.SelectedRowIndex).GetValue<string>("typename", string.Empty) == ""))
            {
                this.Form.BtnDel.IsEnabled = false;
            }
            else
            {
                this.Form.BtnDel.IsEnabled = true;
            }
        }
        
        
        internal void FormLoaded(object sender, EventArgs e)
        {
            this.IniForm();
        }
        
        
        public FrmGuestTypeAction(FrmGuestTypeForm form) : 
                base(form)
        {
        }
        
        public FrmGuestTypeAction()
        {
        }
        
        protected override FrmGuestTypeForm CreateForm()
        {
            return GamlReader.LoadForm<FrmGuestTypeForm>("Crm/FrmGuestType.gaml");
        }
    }
}
