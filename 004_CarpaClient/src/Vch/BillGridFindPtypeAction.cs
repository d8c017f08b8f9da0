/*
 * Finds, in a bill grid, a product row whose user code, full name or both contain the text typed
 * into the find form, and selects each match in turn. The caller sets _title and _grid before use.
 * Initialize builds the window title from _title, and doFind scans forward from _searchrow, which
 * records where the next search resumes. Each hit goes to doGridFocus so the cursor lands in the
 * column that was searched. When no further match exists, doFind shows a message, refocuses, and
 * resets _searchrow to 0 so the next search starts from the top.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CommonAttribute;

namespace CarpaClient.Vch
{
    [ExtendMap]
    public class BillGridFindPtypeAction : PageAction<BillGridFindPtypeForm, BillGridFindPtypeServiceProxy>
    {
        public string _title;
        public DataGrid _grid;

        /// <summary>
        /// Index of the first row the next doFind examines; it is set to one past each match so
        /// repeated searches step forward, and it goes back to 0 after a pass that finds nothing.
        /// </summary>
        public int _searchrow = 0;

        public override void Initialize()
        {
            base.Initialize();
            Form.Title = string.Format("{0}{1}", _title, "查找");
        }
        public void doFind(object sender, EventArgs e)
        {
            BillGridFindPtypeForm form = Form;
            DataGrid grid = _grid;

            //用户代码
            string usercode = Convert.ToString(form.UserCode.Value).ToUpper();
            //拼写简码
            string fullname = Convert.ToString(form.FullName.Value).ToLower();

            bool flag = true;

            // Stops when both boxes are empty, so at least one criterion is set for the branches
            // below.
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(usercode) && string.IsNullOrEmpty(fullname), "请输入查询条件！")) return;

            //行数
            int _searchcount = grid.RecordCount;
            for (int i = _searchrow; i < _searchcount; i++)
            {
                IHashObject item = grid.GetRowData(i);
                // Null or empty rows, such as a blank trailing row, are skipped.
                if (item != null && item.Count != 0)
                {
                    // With both criteria filled, a row must contain both; e.g. code "ab" and name
                    // "TEA" match a row with code "xab01" and name "Green Tea". Codes are compared
                    // upper-cased and names lower-cased, so matching ignores case. The next two
                    // branches handle one filled criterion.
                    if (!string.IsNullOrEmpty(usercode)
                       && item.GetValue<string>("usercode").ToUpper().IndexOf(usercode) != -1
                       && !string.IsNullOrEmpty(fullname)
                       && item.GetValue<string>("fullname").ToLower().IndexOf(fullname) != -1)
                    {
                        grid.SelectedRowIndex = i;
                        doGridFocus(grid, usercode, fullname);
                        _searchrow = i + 1;
                        flag = false;
                        break;
                    }
                    else if (!string.IsNullOrEmpty(usercode) && item.GetValue<string>("usercode").ToUpper().IndexOf(usercode) != -1 && string.IsNullOrEmpty(fullname))
                    {
                        grid.SelectedRowIndex = i;
                        doGridFocus(grid, usercode, fullname);
                        _searchrow = i + 1;
                        flag = false;
                        break;
                    }
                    else if (string.IsNullOrEmpty(usercode) && !string.IsNullOrEmpty(fullname) && item.GetValue<string>("fullname").ToLower().IndexOf(fullname) != -1)
                    {
                        grid.SelectedRowIndex = i;
                        doGridFocus(grid, usercode, fullname);
                        _searchrow = i + 1;
                        flag = false;
                        break;
                    }
                }

            }

            // flag stays true only when the loop reached the last row without a match.
            if (flag)
            {
                string title = "单据行搜索完毕！";
                MessageBox.Show(title, delegate()
                {
                    doGridFocus(grid, usercode, fullname);
                }
                );
                _searchrow = 0;
            }

        }
        /// <summary>
        /// Focuses the selected row's usercode cell when a code was searched, otherwise the
        /// fullname cell; with neither set it does nothing.
        /// </summary>
        private void doGridFocus(DataGrid grid, string usercode, string fullname)
        {
            if (!string.IsNullOrEmpty(usercode))
            {
                grid.FocusSelectedRowColumn("usercode");
            }
            else if (!string.IsNullOrEmpty(fullname))
            {
                grid.FocusSelectedRowColumn("fullname");
            }
        }
        public BillGridFindPtypeAction(BillGridFindPtypeForm form)
            : base(form)
        {
        }
        public BillGridFindPtypeAction() { }
        /// <summary>
        /// Loads the find form layout from its gaml resource.
        /// </summary>
        protected override BillGridFindPtypeForm CreateForm()
        {
            return GamlReader.LoadForm<BillGridFindPtypeForm>(@"Vch/BillGridFindPtype.gaml");
        }
    }
}
