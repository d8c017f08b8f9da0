/*
 * Lets the user build extra filter conditions in a grid, one row per condition: a field index
 * (namelist), an operator index (serachlist) and a value (comment). On OK, dook checks date values
 * and turns the indexes into names taken from comma-separated lists. It then collects the complete
 * rows in hash and completes the form.
 */
using System;
using CarpaServer.Controls.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System.Collections.Generic;
using CarpaServer;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient.Plug;
using CommonAttribute;

namespace CarpaClient.Controls
{
    /// <summary>
    /// 附加筛选条件页面
    /// </summary>
    [ExtendMap]
    public class FilterControlPageAction : PageAction<FilterControlPageForm,FilterControlPageServiceProxy>
    {                
        /// <summary>
        /// After the base setup, the grid gets one default row per entry in PageParams["namelist"].
        /// For example, "a,b,c" splits into three parts and gives three rows.
        /// </summary>
        public override void  Initialize()
        {
 	        base.Initialize();

            //根据参数中的条件数，改变显示的行数
            this.Form.Grid.DefaultRowCount = this.PageParams["namelist"].ToString().Split(',').Length;
        }

        /// <summary>
        /// Public list that dook fills with the accepted rows after their indexes are replaced by
        /// names. Rows added by an earlier dook call stay in it.
        /// </summary>
        public System.Collections.IList hash = new System.Collections.ArrayList();
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dook(object sender, EventArgs e)
        {
            System.Collections.IList li = this.Form.Grid.SequenceSelectedItems;
            // All date values are checked before any row is changed or added.
            for (int i = 0; i < li.Count; i++)
            {
                Carpa.Collections.HashObject row = (Carpa.Collections.HashObject)li[i];
                DateTime parsed;
                // A row is a date row when its namelist value is the string "4". A null value is
                // not checked, and DateTime.TryParse uses the current culture.
                if (row.GetValue<string>("comment") != null && row.GetValue<string>("namelist") == "4")
                    UIUtils.CheckError(!DateTime.TryParse(row.GetValue<string>("comment"), out parsed), "不是一个有效的日期类型");
            }
            for (int i = 0; i < li.Count; i++)
            {
                Carpa.Collections.HashObject hashvalue = (Carpa.Collections.HashObject)li[i];
                //为了避免用户输入 日 时间 月 年等问题
                DateTime dt = new DateTime();
                // dt starts as DateTime.MinValue. The value is parsed again because the first pass
                // keeps no results, and the short-date rewrite below needs this row's parsed date.
                if(hashvalue.GetValue<string>("comment")!=null)
                {
                    if (hashvalue.GetValue<string>("namelist") == "4")
                    {
                        if (!(DateTime.TryParse(hashvalue.GetValue<string>("comment"), out dt)))
                            UIUtils.CheckError(true, "不是一个有效的日期类型");
                    }
                
                }
                // For the date field the text is rewritten as a short date; if no text was given,
                // the value is left empty.
                if (hashvalue.GetValue<string>("namelist") == "4" && !string.IsNullOrEmpty(hashvalue.GetValue<string>("comment")))
                    hashvalue["comment"] = dt.ToShortDateString();

                // Only rows that have a field index, an operator index and a value are kept. Other
                // rows are skipped without a message.
                if (!string.IsNullOrEmpty(hashvalue.GetValue<string>("namelist"))
                    && !string.IsNullOrEmpty(hashvalue.GetValue<string>("serachlist"))
                    && !string.IsNullOrEmpty(hashvalue.GetValue<string>("comment")))
                {
                    // The numeric index is saved first because the next line overwrites namelist
                    // with the field name, while datafiledlist is looked up by the same number.
                    // Example: with namelist "a,b,c" and index 1, namelist becomes "b".
                    int index = hashvalue.GetValue<int>("namelist");
                    hashvalue["namelist"] = this.getarrayvalue(hashvalue.GetValue<int>("namelist"));
                    hashvalue["serachlist"] = this.getserachvalue(hashvalue.GetValue<int>("serachlist"));
                    hashvalue["Datafiledlist"] = this.getdatafiledvalue(index);
                    this.hash.Add(hashvalue);
                }
            }
            UIUtils.CheckError(hash.Count == 0, "你没有选择任何条件，请至少选择一个!");
            this.Form.DoOk();
        }

        //取数组值
        public string getarrayvalue(int i)
        {
            string[] s = this.PageParams["namelist"].ToString().Split(',');
            return s[i];
        }

        public string getserachvalue(int i)
        {
            // Unlike the other two lookups, the operator names come from ServerContext rather than
            // PageParams.
            string[] s = this.ServerContext["serachlist"].ToString().Split(',');
            return s[i];        
        }

        public string getdatafiledvalue(int i)
        {
            // datafiledlist must list its entries in the same order as namelist, because dook uses
            // one field index for both.
            string[] s = this.PageParams["datafiledlist"].ToString().Split(',');
            return s[i];
        }


        public void OnCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Only the "selected" column is guarded. Editing it is cancelled when the row has no
            // data object, so such a row cannot be ticked.
            if (e.Column.DataField != "selected")
                return;

            e.Cancel = e.RowData ==null;
        }
        public FilterControlPageAction(FilterControlPageForm form) : base(form) { }
        public FilterControlPageAction() { }
        protected override FilterControlPageForm CreateForm()
        {
            return GamlReader.LoadForm<FilterControlPageForm>("Controls/FilterControlPage.gaml");
        }
    }
}
