/*
 * Keeps a running selection of columns in two parallel strings: comma-separated type ids and
 * semicolon-separated display names. Position i in one list always matches position i in the
 * other. Each grid checkbox change rebuilds both strings. Selecting a column clears entries that
 * fall under it, and clearing a column blanks its own entry. Blanked entries stay as empty slots
 * so the two lists stay aligned. On confirm, doConfirm drops the empty slots, writes both lists
 * into the form's typeId and nameList fields, and closes the form. The grid handlers mark rows
 * that are already in the id list, block drilling into selected rows or below "00001", and colour
 * and number the rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using CarpaServer.NewOA.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System.Text.RegularExpressions;

namespace CarpaClient.NewOA
{
    public class BBS_SetupSelectColumnAction : PageAction<BBS_SetupSelectColumnForm, BBS_SetupSelectColumnServiceProxy>
    {
        /// <summary>
        /// Comma-separated type ids of the chosen columns. After doCheckBox runs, it may hold empty
        /// slots and a leading comma, which doConfirm removes.
        /// </summary>
        private string strStockList = "";
        /// <summary>
        /// Semicolon-separated names, matched to strStockList by index. A blank id slot is paired
        /// with a blank name slot so the indexes never drift apart.
        /// </summary>
        private string strStockListName = "";

        public BBS_SetupSelectColumnAction(BBS_SetupSelectColumnForm form)
            : base(form)
        {
        }

        public BBS_SetupSelectColumnAction()
        {
        }

        protected override BBS_SetupSelectColumnForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_SetupSelectColumnForm>("NewOA/BBS_SetupSelectColumn.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            //获取list中选中的值	
            int i = 0;
            string strListValue = "";
            string strListValueName = "";
            string sTmp = "";
            // Ids and names are split on different separators but walked with the same index i, so
            // the name at position i belongs to the id at position i.
            string[] strListTmp = strStockList.Split(',');
            sTmp = strStockListName;
            string[] strListNameTmp = sTmp.Split(';');
            i = 0;
            for (; i < strListTmp.Length; i++)
            {
                // Empty slots left by ProcessSelected or ProcessUnSelected are skipped here
                // together with their names. For example, ",,00002" with ";;B" becomes "00002"
                // with "B".
                if (strListTmp[i] != "")
                {
                    if (strListValue != "") 
                    {
                        strListValue += "," + strListTmp[i];
                        strListValueName += ";" + strListNameTmp[i].Trim();
                    }
                    else
                    {
                        strListValue = strListTmp[i];
                        strListValueName = strListNameTmp[i];
                    }
                }
            }

            strStockList = strListValue;
            strStockListName = strListValueName.Trim();
            // An empty selection is reported as an error before anything is written to the form.
            if (strStockList == "") UIUtils.CheckError(true, "请选择栏目！");
            Form.typeId.Value = strStockList;
            Form.nameList.Value = strStockListName;
            Form.DoOk();
        }

        /// <summary>
        /// 选择后所做的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            // The row's "selected" flag already holds the new checkbox state when this runs, so it
            // decides whether the column is added or removed.
            IHashObject row = (IHashObject)e.RowData;
            string sTmp = strStockList;
            string[] strTmpList = sTmp.Split(',');
            sTmp = strStockListName;
            string[] strTmpListName = sTmp.Split(';');

            if (row.GetValue<bool>("selected"))
            {
                ProcessSelected(row, ref strTmpList, ref strTmpListName);
            }
            else
            {
                ProcessUnSelected(row, ref strTmpList, ref strTmpListName);
            }
        }

        /// <summary>
        /// Rebuilds both lists with the row's typeid appended at the end. Every kept entry gets a
        /// leading separator, so the result starts with "," or ";". Any existing entry that begins
        /// with the row's typeid is a descendant or the same id, and it becomes an empty slot,
        /// unless the typeid is "00001". Example: with ",0000200001" and ";C", selecting "00002"
        /// named B blanks the child and yields ",,00002" and ";;B".
        /// </summary>
        private void ProcessSelected(IHashObject row, ref string[] strTmpList, ref string[] strTmpListName)
        {
            string sTmp = "";
            string sTmp1 = "";
            for (int i = 0; i < strTmpList.Length; i++)
            {
                if (strTmpList[i].ToString() != "")
                {
                    // Ids shorter than the selected typeid can't start with it, so they are kept.
                    // This check also keeps the Substring below within range.
                    if (strTmpList[i].ToString().Length < row["typeid"].ToString().Length)
                    {
                        sTmp += "," + strTmpList[i];
                        sTmp1 += ";" + strTmpListName[i];
                    }
                    else
                    {
                        if (strTmpList[i].ToString().Substring(0, row["typeid"].ToString().Length) == row["typeid"].ToString())
                        {
                            if (row["typeid"].ToString() != "00001")
                            {
                                sTmp += ",";
                                sTmp1 += ";";
                            }
                            else
                            {
                                sTmp = sTmp + "," + strTmpList[i];
                                sTmp1 = sTmp1 + ";" + strTmpListName[i];
                            }
                        }
                        else
                        {
                            sTmp = sTmp + "," + strTmpList[i];
                            sTmp1 = sTmp1 + ";" + strTmpListName[i];
                        }
                    }
                }
            }
            strStockList = sTmp;
            strStockListName = sTmp1;

            if (strStockList != "")
            {
                strStockList = strStockList + "," + row["typeid"].ToString();
                strStockListName = strStockListName + ";" + row["newname"].ToString();
            }
            else
            {
                strStockList = row["typeid"].ToString();
                strStockListName = row["newname"].ToString();
            }
        }

        /// <summary>
        /// Removes only the exact typeid. Its slot is kept as a bare separator so the names stay
        /// aligned, and descendants of the cleared column are left untouched.
        /// </summary>
        private void ProcessUnSelected(IHashObject row, ref string[] strTmpList, ref string[] strTmpListName)
        {
            string sTmp = "";
            string sTmp1 = "";
            for (int i = 0; i < strTmpList.Length; i++)
            {
                if (strTmpList[i] != "")
                {
                    if (strTmpList[i] == row["typeid"].ToString())
                    {
                        sTmp += ",";
                        sTmp1 += ";";
                    }
                    else
                    {
                        sTmp = sTmp + "," + strTmpList[i];
                        sTmp1 = sTmp1 + ";" + strTmpListName[i];
                    }
                }
            }

            strStockList = sTmp;
            strStockListName = sTmp1;
        }

        /// <summary>
        /// 处理栏目管理右侧表格时，点击模块名称时的动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLayerChangeing(object sender, XWGridLayerChangingEventArgs e)
        {
            // Both checks run only when moving down a level. Entering children of "00001" is
            // always cancelled, and entering a row that is itself selected is reported and
            // cancelled.
            if (e.IsNext)
            {
                IHashObject row = (IHashObject)e.RowData;
                if (e.ParentId == "00001")
                {
                    e.Cancel = true;
                }
                if (row.GetValue<bool>("selected"))
                {
                    UIUtils.CheckError(true, "父节点已经被选中，不能进入！");
                    e.Cancel = true;
                }
            }
        }
        //需要给列表添加获取序号的事件，让00001这个节点的序号显示不是数字
        public void doGetRowNo(object sender, DataGridGetRowNoEventArgs e)
        {
            // The "00001" row keeps only the first run of 0 and 1 digits from its row number, so
            // "10" stays "10" and "12" becomes "1". Its sonnum is also forced to 0.
            IHashObject row = e.RowData as IHashObject;
            if (row == null) return;
            if (row.GetValue<string>("typeid") == "00001")
            {
                Regex r = new Regex(@"([0-1]+)");
                e.RowNo = r.Match(e.RowNo).Value;
                row["sonnum"] = 0;
            } 
        }

        /// <summary>
        /// 处理已经选择过的栏目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void bindHistoryData(object sender, EventArgs e)
        {
            //首先处理右边的表格
            IList data = (sender as DataGrid).DataSource;
            // Rows whose typeid appears anywhere in strStockList are ticked. Empty slots from the
            // split match only a row whose typeid is empty.
            int i, j;
            string[] strTmp = strStockList.Split(',');
            for (i = 0; i < data.Count; i++)
            {
                IHashObject row = data[i] as IHashObject;
                for (j = 0; j < strTmp.Length; j++)
                {
                    if (row["typeid"].ToString() == strTmp[j].ToString())
                    {
                        row["selected"] = true;
                    }
                }
            }
            //然后是处理左边的表格，给左边的表格中添加呼出
            DataGrid dataGrid = (DataGrid)sender;
            Column sonnumberColumn = dataGrid.Columns["sonnumber"];
            IList list = dataGrid.DataSource;
            for (int k = 0; k < list.Count; k++)
            {
                IHashObject rowData = (IHashObject)list[k];
                // Rows without sonnumber get their trimmed name as a hover hint. Rows with
                // sonnumber lose the checkbox in the first column and get a gray sonnumber cell,
                // so they can't be ticked.
                bool sonnumber = rowData.GetValue<bool>("sonnumber");
                if (!sonnumber)
                {
                    dataGrid.SetRowHint(k, rowData.GetValue<string>("newname").Trim());
                }
                else
                {
                    dataGrid.SetRowCheckBoxVisible(k, dataGrid.Columns[0], false);
                    dataGrid.SetRowColumnBackColor(k, sonnumberColumn, "gray");
                } 
            }
            
        }

        /// <summary>
        /// 回车
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEnterPress(object sender, CancelEventArgs e)
        {
            // Cancelling stops the grid's default Enter handling before the same confirm path as
            // the OK button runs.
            e.Cancel = true;
            this.doConfirm(sender, e);
        }

        /// <summary>
        /// 栏目管理左侧表格格式化前景色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject row = (IHashObject)e.RowData;
            // Text colour comes straight from the row's "fontcolor" value.
            e.TextColor = row.GetValue<string>("fontcolor");
        }
    }
}
