/*
 * Grid-column selectors that turn a record picked in a selector page into row data for the owning
 * grid. Each class names its single-select page, and its MergeRowData and MergeRowDataByOne
 * overrides build the outgoing row. A merge starts from a clone of the grid's selected row or from
 * a new HashObject, lays the picked record's keys over it (the salesman selector renames some of
 * them), and refreshes XWClientBaseInfoCache for the picked id. The etype and salesman selectors
 * also read a hidden "flag" control on the form. It decides which existing row seeds the merge
 * when nothing is selected, and whether amount fields are stripped. ETypeColumnSelector fills the
 * grid itself on the form titled "业绩分配" instead of using the base fill.
 */
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.QP.Base;
using CarpaClient.Plug;
using SelneFen.QP.QP_Bill_Selector;

namespace CarpaClient.QP.QP_Bill_Selector
{
    /// <summary>
    /// Selector for etype columns; besides the merge overrides, it has its own FillData path for
    /// the form titled "业绩分配".
    /// </summary>
    public class ETypeColumnSelector : QPBaseSelector
    {
        protected override string GetSingleSelectorPage()
        {
            return "~/QP/Base/ETypeSelectorColumn.gaml";
        }

        protected override void FillData(QPSelectorNotifyEventArgs e)
        {
            // Only the form titled "业绩分配" takes the custom path; every other form falls back to
            // base.FillData.
            if (this.OwningEdit.Form.Title == "业绩分配")
            {
                // Multi-select appends one new row for each call, while single-select overwrites
                // the grid's selected row.
                if (e.Selector.ifMult)
                {
                    if (this.OwningGrid != null)
                    {
                         //增行前检查此Grid是否可增行
                        try
                        {
                            // CheckCanAppend signals refusal by throwing; the exception is
                            // swallowed and the method returns, so nothing is appended and no
                            // message is raised here.
                            this.OwningGrid.CheckCanAppend();
                        }
                        catch
                        {
                            return;
                        }

                        var row = new HashObject();
                        var etypeid = e.Data.GetValue<string>("typeid");
                        var usercode = e.Data.GetValue<string>("usercode");
                        var fullname = e.Data.GetValue<string>("fullname");
                        row["etypeid"] = etypeid;
                        row["usercode"] = usercode;
                        row["fullname"] = fullname;
                        row["typeid"] = etypeid;
                        // The appended row comes from MergeRowData applied to e.Data, so it
                        // follows that method's seeding, cache and flag rules; for example, with
                        // flag true, total and the other amount fields are not carried over from
                        // the seed row.
                        this.OwningGrid.AppendRowData(MergeRowData(e.Data));
                    }
                }
                else
                {
                    // With no selected row, a fresh HashObject is filled instead, so only the four
                    // fields below are passed on.
                    var oldRow = OwningGrid.SelectedRowData;
                    if (oldRow == null)
                    {
                        oldRow = new HashObject();
                    }
                    var etypeid = e.Data.GetValue<string>("typeid");
                    var usercode = e.Data.GetValue<string>("usercode");
                    var fullname = e.Data.GetValue<string>("fullname");
                    // The picked typeid is stored under both etypeid and typeid; other keys of
                    // e.Data are not copied in this branch, unlike the multi-select path.
                    oldRow["etypeid"] = etypeid;
                    oldRow["usercode"] = usercode;
                    oldRow["fullname"] = fullname;
                    oldRow["typeid"] = etypeid;
                    
                    
                    this.OwningGrid.ModifySelectedRowData(oldRow);
                }
            }
            else
            { base.FillData(e); }
        }
        protected override string GetMultSelectorPage()
        {
            return "";
        }

        /// <summary>
        /// Builds the row for a pick in four steps: choose a seed row, lay every key of To over it,
        /// refresh the cache, then drop amount fields depending on flag. Returns null when there is
        /// no owning grid.
        /// </summary>
        protected override IHashObject MergeRowData(IHashObject To)
        {
            if (this.OwningGrid != null)
            {
                var row = (this.OwningGrid.SelectedRowData != null) ? this.OwningGrid.SelectedRowData.Clone() : new HashObject();
                // The hidden field "flag" is optional; when it is missing, no seeding scan and no
                // amount removal happen, only the overlay and the cache refresh.
                var flag = (HiddenField)this.OwningGrid.Form.FindControl("flag");
                if (flag != null)
                {
                    if (flag.Value != null)
                    {
                        // The cast expects a bool. True means an unselected grid is seeded from a
                        // row with a ptypeid; false leaves the seed as it is.
                        if ((bool)(flag.Value))
                        {
                            if (this.OwningGrid.SelectedRowData == null)
                            {
                                // Scanning from the last index down to 0 and overwriting on each
                                // match leaves the lowest-index matching row. For example, with
                                // ptypeid set on rows 0 and 2, row 2 is cloned first and then
                                // replaced by row 0. If no row matches, the new HashObject stays.
                                for (int i = this.OwningGrid.DataSource.Count - 1; i >= 0; i--)
                                {
                                    var rows = this.OwningGrid.GetRowData(i);
                                    if (rows != null)
                                        if (rows.GetValue<string>("ptypeid", "") != "")
                                            row = rows.Clone();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when flag exists but its Value is null: the same scan runs,
                        // matching on a non-empty typeid instead of ptypeid.
                        if (this.OwningGrid.SelectedRowData == null)
                        {
                            for (int i = this.OwningGrid.DataSource.Count - 1; i >= 0; i--)
                            {
                                var rows = this.OwningGrid.GetRowData(i);
                                if (rows != null)
                                    if (rows.GetValue<string>("typeid", "") != "")
                                        row = rows.Clone();
                            }
                        }
                    }
                }

                //  copy the new row to the selected row
                foreach (var x in To)
                {
                    // Every key of To overwrites the seed row's value, so the picked record wins
                    // over anything copied from the grid.
                    row[x.Key] = To.GetValue<object>(x.Key);
                }
                
                // Only one cache update runs, with the id taken in the order typeid,
                // repairmantypeid, etypeid; a To with none of these leaves the cache untouched.
                if (To.ContainsKey("typeid"))
                    XWClientBaseInfoCache.UpdateCache("etype", "typeid", To["typeid"]);
                else if (To.ContainsKey("repairmantypeid"))
                    XWClientBaseInfoCache.UpdateCache("etype", "typeid", To["repairmantypeid"]);
                else if (To.ContainsKey("etypeid"))
                    XWClientBaseInfoCache.UpdateCache("etype", "typeid", To["etypeid"]);

                
                // proportion, total, discounttotal and costtotal are dropped when flag is true or
                // its Value is null, so the seed row's amounts do not travel with the pick; a
                // false or missing flag keeps them.
                if (flag != null)
                {
                    if (flag.Value != null)
                    {
                        if ((bool)(flag.Value))
                        {
                            if (row.ContainsKey("proportion"))
                                row.Remove("proportion");
                            if (row.ContainsKey("total"))
                                row.Remove("total");
                            if (row.ContainsKey("discounttotal"))
                                row.Remove("discounttotal");
                            if (row.ContainsKey("costtotal"))
                                row.Remove("costtotal");
                        }
                    }
                    else
                    {
                        if (row.ContainsKey("proportion"))
                            row.Remove("proportion");
                        if (row.ContainsKey("total"))
                            row.Remove("total");
                        if (row.ContainsKey("discounttotal"))
                            row.Remove("discounttotal");
                        if (row.ContainsKey("costtotal"))
                            row.Remove("costtotal");
                    }
                }
                return row;
            }
            return null;
        }

        /// <summary>
        /// Uses the same seeding and cache refresh as MergeRowData, but amount fields are never
        /// removed here. On the form titled "業績分配" the comment key of To is skipped, so the row
        /// keeps its own comment.
        /// </summary>
        protected override IHashObject MergeRowDataByOne(IHashObject To)
        {
            if (this.OwningGrid != null)
            {
                var row = (this.OwningGrid.SelectedRowData != null) ? this.OwningGrid.SelectedRowData.Clone() : new HashObject();
                var flag = (HiddenField)this.OwningGrid.Form.FindControl("flag");
                if (flag != null)
                {
                    if (flag.Value != null)
                    {
                        if ((bool)(flag.Value))
                        {
                            if (this.OwningGrid.SelectedRowData == null)
                            {
                                for (int i = this.OwningGrid.DataSource.Count - 1; i >= 0; i--)
                                {
                                    var rows = this.OwningGrid.GetRowData(i);
                                    if (rows != null)
                                        if (rows.GetValue<string>("ptypeid", "") != "")
                                            row = rows.Clone();
                                }
                            }
                        }
                    }
                    else
                    {
                        if (this.OwningGrid.SelectedRowData == null)
                        {
                            for (int i = this.OwningGrid.DataSource.Count - 1; i >= 0; i--)
                            {
                                var rows = this.OwningGrid.GetRowData(i);
                                if (rows != null)
                                    if (rows.GetValue<string>("typeid", "") != "")
                                        row = rows.Clone();
                            }
                        }
                    }
                }

                //  copy the new row to the selected row
                foreach (var x in To)
                {
                    //在录入业绩分配时，如果选择了备注自动填写
                    if (OwningGrid != null && OwningGrid.Form.Title == "业绩分配")
                    {
                        if (x.Key == "comment")
                            continue;
                    }

                    row[x.Key] = To.GetValue<object>(x.Key);
                }
                
                if (To.ContainsKey("typeid"))
                    XWClientBaseInfoCache.UpdateCache("etype", "typeid", To["typeid"]);
                else if (To.ContainsKey("repairmantypeid"))
                    XWClientBaseInfoCache.UpdateCache("etype", "typeid", To["repairmantypeid"]);
                else if (To.ContainsKey("etypeid"))
                    XWClientBaseInfoCache.UpdateCache("etype", "typeid", To["etypeid"]);

                return row;
            }
            return null;
        }

        protected override PageAction GetPageAction()
        {
            return ObjectFactory.Create<PageAction>(typeof(ETypeSelectorColumnAction));
        }
    }


    /// <summary>
    /// Salesman column selector: the picked typeid, usercode and fullname go to e-prefixed row
    /// fields, so the row's own typeid, usercode and fullname are left alone.
    /// </summary>
    public class SaleManColumnSelector : QPBaseSelector
    {
        protected override string GetSingleSelectorPage()
        {
            return "~/QP/Base/SaleManSelectorColumn.gaml";
        }

        protected override string GetMultSelectorPage()
        {
            return "";
        }

        /// <summary>
        /// Seeding and amount removal follow the same flag rules as
        /// ETypeColumnSelector.MergeRowData; only the overlay step differs.
        /// </summary>
        protected override IHashObject MergeRowData(IHashObject To)
        {
            if (this.OwningGrid != null)
            {
                var row = (this.OwningGrid.SelectedRowData != null) ? this.OwningGrid.SelectedRowData.Clone() : new HashObject();
                var flag = (HiddenField)this.OwningGrid.Form.FindControl("flag");
                if (flag != null)
                {
                    if (flag.Value != null)
                    {
                        if ((bool)(flag.Value))
                        {
                            if (this.OwningGrid.SelectedRowData == null)
                            {
                                for (int i = this.OwningGrid.DataSource.Count - 1; i >= 0; i--)
                                {
                                    var rows = this.OwningGrid.GetRowData(i);
                                    if (rows != null)
                                        if (rows.GetValue<string>("ptypeid", "") != "")
                                            row = rows.Clone();
                                }
                            }
                        }
                    }
                    else
                    {
                        if (this.OwningGrid.SelectedRowData == null)
                        {
                            for (int i = this.OwningGrid.DataSource.Count - 1; i >= 0; i--)
                            {
                                var rows = this.OwningGrid.GetRowData(i);
                                if (rows != null)
                                    if (rows.GetValue<string>("typeid", "") != "")
                                        row = rows.Clone();
                            }
                        }
                    }
                }

                foreach (var x in To)
                {
                    
                    // Example: To {typeid "7", usercode "A1", fullname "N", comment "x"} gives
                    // etypeid "7", eusercode "A1", efullname "N" and comment "x" on the row, while
                    // the row's typeid, usercode and fullname keep their seed values.
                    if (x.Key != "usercode" && x.Key != "fullname" && x.Key != "typeid")
                    {
                        row[x.Key] = To.GetValue<object>(x.Key);
                    }
                    else if (x.Key == "typeid")
                    {
                        row["etypeid"] = To.GetValue<object>("typeid");
                    }
                    else if (x.Key == "usercode")
                    {
                        row["eusercode"] = To.GetValue<object>("usercode");
                    }
                    else if (x.Key == "fullname")
                    {
                        row["efullname"] = To.GetValue<object>(x.Key);
                    }
                    
                }
                // The cache is keyed on To's typeid even though the row stores that id as etypeid.
                if (To.ContainsKey("typeid"))
                    XWClientBaseInfoCache.UpdateCache("etype", "typeid", To["typeid"]);
                else if (To.ContainsKey("repairmantypeid"))
                    XWClientBaseInfoCache.UpdateCache("etype", "typeid", To["repairmantypeid"]);
                else if (To.ContainsKey("etypeid"))
                    XWClientBaseInfoCache.UpdateCache("etype", "typeid", To["etypeid"]);
                if (flag != null)
                {
                    if (flag.Value != null)
                    {
                        if ((bool)(flag.Value))
                        {
                            if (row.ContainsKey("proportion"))
                                row.Remove("proportion");
                            if (row.ContainsKey("total"))
                                row.Remove("total");
                            if (row.ContainsKey("discounttotal"))
                                row.Remove("discounttotal");
                            if (row.ContainsKey("costtotal"))
                                row.Remove("costtotal");
                        }
                    }
                    else
                    {
                        if (row.ContainsKey("proportion"))
                            row.Remove("proportion");
                        if (row.ContainsKey("total"))
                            row.Remove("total");
                        if (row.ContainsKey("discounttotal"))
                            row.Remove("discounttotal");
                        if (row.ContainsKey("costtotal"))
                            row.Remove("costtotal");
                    }
                }
                return row;
            }
            return null;
        }

        /// <summary>
        /// Like MergeRowData, this writes typeid, usercode and fullname to the e-prefixed fields,
        /// but it keeps the amount fields.
        /// </summary>
        protected override IHashObject MergeRowDataByOne(IHashObject To)
        {
            // Seed selection uses the same flag and scan rules as MergeRowData, so when nothing is
            // selected the lowest-index matching row still seeds the result.
            if (this.OwningGrid != null)
            {
                var row = (this.OwningGrid.SelectedRowData != null) ? this.OwningGrid.SelectedRowData.Clone() : new HashObject();
                var flag = (HiddenField)this.OwningGrid.Form.FindControl("flag");
                if (flag != null)
                {
                    if (flag.Value != null)
                    {
                        if ((bool)(flag.Value))
                        {
                            if (this.OwningGrid.SelectedRowData == null)
                            {
                                for (int i = this.OwningGrid.DataSource.Count - 1; i >= 0; i--)
                                {
                                    var rows = this.OwningGrid.GetRowData(i);
                                    if (rows != null)
                                        if (rows.GetValue<string>("ptypeid", "") != "")
                                            row = rows.Clone();
                                }
                            }
                        }
                    }
                    else
                    {
                        if (this.OwningGrid.SelectedRowData == null)
                        {
                            for (int i = this.OwningGrid.DataSource.Count - 1; i >= 0; i--)
                            {
                                var rows = this.OwningGrid.GetRowData(i);
                                if (rows != null)
                                    if (rows.GetValue<string>("typeid", "") != "")
                                        row = rows.Clone();
                            }
                        }
                    }
                }

                foreach (var x in To)
                {
                    if (x.Key == "typeid")
                        row["etypeid"] = To.GetValue<object>(x.Key);
                    else if (x.Key == "usercode")
                        row["eusercode"] = To.GetValue<object>(x.Key);
                    else if (x.Key == "fullname")
                        row["efullname"] = To.GetValue<object>(x.Key);
                    else
                        row[x.Key] = To.GetValue<object>(x.Key);
                }
                if (To.ContainsKey("typeid"))
                    XWClientBaseInfoCache.UpdateCache("etype", "typeid", To["typeid"]);
                else if (To.ContainsKey("repairmantypeid"))
                    XWClientBaseInfoCache.UpdateCache("etype", "typeid", To["repairmantypeid"]);
                else if (To.ContainsKey("etypeid"))
                    XWClientBaseInfoCache.UpdateCache("etype", "typeid", To["etypeid"]);
                return row;
            }
            return null;
        }

        protected override void FillData(QPSelectorNotifyEventArgs e)
        {
            // Plain delegation to the base fill, with no form-specific path as in
            // ETypeColumnSelector.
            base.FillData(e);
        }

        protected override PageAction GetPageAction()
        {
            return ObjectFactory.Create<PageAction>(typeof(SaleManSelectorColumnAction));
        }

    }


    /// <summary>
    /// Simple selector: the picked record is copied key for key onto the seed row, with no
    /// renaming, no flag handling and no page action.
    /// </summary>
    public class DTypeColumnSelector : QPBaseSelector
    {
        protected override string GetSingleSelectorPage()
        {
            return "~/QP/Base/DTypeSelectorColumn.gaml";
        }

        protected override string GetMultSelectorPage()
        {
            return "";
        }

        protected override IHashObject MergeRowData(IHashObject To)
        {
            if (this.OwningGrid != null)
            {
                // Without a selected row the merge starts from an empty row; existing rows are not
                // scanned, unlike the flag-driven selectors.
                var row = (this.OwningGrid.SelectedRowData != null) ? this.OwningGrid.SelectedRowData.Clone() : new HashObject();
                foreach (var x in To)
                {
                    row[x.Key] = To.GetValue<object>(x.Key);
                }
                // The dtype cache is refreshed from typeid if present, otherwise from dtypeid;
                // with neither key present, no refresh happens.
                if (To.ContainsKey("typeid"))
                    XWClientBaseInfoCache.UpdateCache("dtype", "typeid", To["typeid"]);
                else if (To.ContainsKey("dtypeid"))
                    XWClientBaseInfoCache.UpdateCache("dtype", "typeid", To["dtypeid"]);
                return row;
            }
            return null;
        }

        protected override PageAction GetPageAction()
        {
            return null;
        }
    }


    /// <summary>
    /// Same shape as DTypeColumnSelector but for stype, with stypeid as the fallback cache key.
    /// </summary>
    public class STypeColumnSelector : QPBaseSelector
    {
        protected override string GetSingleSelectorPage()
        {
            return "~/QP/Base/STypeSelectorColumn.gaml";
        }

        protected override string GetMultSelectorPage()
        {
            return "";
        }

        protected override IHashObject MergeRowData(IHashObject To)
        {
            if (this.OwningGrid != null)
            {
                var row = (this.OwningGrid.SelectedRowData != null) ? this.OwningGrid.SelectedRowData.Clone() : new HashObject();
                foreach (var x in To)
                {
                    row[x.Key] = To.GetValue<object>(x.Key);
                }
                if (To.ContainsKey("typeid"))
                    XWClientBaseInfoCache.UpdateCache("stype", "typeid", To["typeid"]);
                else if (To.ContainsKey("stypeid"))
                    XWClientBaseInfoCache.UpdateCache("stype", "typeid", To["stypeid"]);
                return row;
            }
            return null;
        }

        protected override PageAction GetPageAction()
        {
            return null;
        }

    }

}
