/*
 * Handles a product-unit picker grid. doCheckBox clears the other checked rows whenever the
 * isselect column changes. doMod and doDel act on rows whose isselect is true, while doConfirm
 * uses the grid's own selection instead. Results reach the caller through ReturnObject and
 * OwnerActionExecutedEventHandler.
 */
using System;
using System.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.CarpaServer;
using System.Collections.ObjectModel;
using Galbenia.Windows.Controls.XiWa;
using Galbenia.Windows.Controls.Primitives;
using Carpa.Orm;
using System.Windows;
using Galbenia.Windows.Controls.Extensions;

namespace CarpaClient.Base
{
    public class PtypeUnitsSelectAction : CarpaClient.Base.ptypeunitSelectorActionBase
    {
        /// <summary>
        /// Recreated on each successful confirm and holds only the first selected unit's id.
        /// </summary>
        private ObservableCollection<int> typeList;
        public void doConfirm(object sender, System.EventArgs e)
        {
            // Both failure paths leave the form open with a status message, yet the owner handler
            // below still runs with null arguments on every path.
            if (this.XiWaGrid.Rows.Count > 0)
            {
                if (this.XiWaGrid.SelectedObjects.Count > 0)
                {
                    typeList = new ObservableCollection<int>();
                    // Only SelectedObjects[0] is used, so with two rows selected the returned
                    // collection holds a single id.
                    typeList.Add(((ptypeunit)((DataRow)this.XiWaGrid.SelectedObjects[0]).DataSource).id);
                    this.ReturnObject = typeList;
                    this.Close();
                }
                else
                {
                    this.Status = "请选择记录！";
                }
            }
            else
            {
                this.Status = "没有记录可被确认";
            }
            if (OwnerActionExecutedEventHandler != null)
            {
                OwnerActionExecutedEventHandler(null, null);
            }
        }

        public void doMod(object sender, EventArgs e)
        {
            if (XiWaGrid.Rows.Count == 0)
            {
                Status = "无记录可被操作";
                return;
            }
            else
            {
                // The first row whose isselect is true wins, and a null isselect counts as
                // unchecked. With no checked row, the selector form is closed instead of
                // navigating to the revision form.
                foreach (DataRow dr in XiWaGrid.Rows)
                {
                    if (dr["isselect"] != null && (bool)dr["isselect"])
                    {
                        ptypeunit selectlist = (ptypeunit)dr.DataSource;
                        ReturnObject = selectlist;
                        NavigateActionByName("PtypeUnitsRvsForm");
                        return;
                    }  
                }
                CloseSelectorForm();    
            }
        }

        public void doDel(object sender, EventArgs e)
        {
            if (XiWaGrid.Rows.Count == 0)
            {
                Status = "无记录可被操作";
                return;
            }
            else
            {
                // Every checked row is marked Deleted and a single SaveChanges call sends them
                // together; ReturnObject is then cleared whatever was deleted.
                foreach (DataRow dr in this.XiWaGrid.Rows)
                {
                    if (dr["isselect"] != null && (bool)dr["isselect"])
                    {
                        dr.EntityState = EntityState.Deleted;
                    }
                }
                SaveChanges();
                 ReturnObject = null;
            }

        }

        public void doCheckBox(System.Object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            if (this.XiWaGrid.Rows.Count > 0)
            {
                // Changes in other columns are ignored. Every row other than the changed one whose
                // isselect is true is set false. For example, if rows 0 and 2 are checked and the
                // user checks row 2, row 0 is cleared and row 2 stays.
                if (e.Column.DataMember == "isselect")
                {
                    for (int i = 0; i < this.XiWaGrid.Rows.Count; i++)
                    {
                        if (this.XiWaGrid.Rows[i]["isselect"] != null)
                        {
                            if ((bool)this.XiWaGrid.Rows[i]["isselect"])
                            {

                                if (i != e.Column.DataRow.Index.Row)
                                {
                                    this.XiWaGrid.Rows[i]["isselect"] = false;
                                }
                            }
                        }

                    }

                }
            }
        }

        public void doSelectorFormClose(System.Object sender, System.EventArgs e)
        {
            // The owner is notified before the action navigates to PtypeUnitsSelectorForm.
            if (OwnerActionExecutedEventHandler != null)
            {
                OwnerActionExecutedEventHandler(this, e);
            }
            NavigateActionByName("PtypeUnitsSelectorForm");
        }
    }
}
