/*
 * Drives a dialog that edits stock-age intervals in a grid. Each row holds an upper bound in
 * "days" and a range label in "displayfield", and the grid ends in an open-ended last row that
 * cannot be edited. Cell edits pass through OnTextChanged, which checks the new value against the
 * neighbouring rows and then calls RefreshGrid to rebuild the labels of the edited row and the row
 * after it. ConfirmClick checks for unset rows, drops the last row and sends the rest to the
 * service. The isChanged flag set by edits decides whether FormClosing asks before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using CarpaServer.Proxy;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Report
{
    /// <summary>
    /// 库存库龄统计表－库龄自定义窗体功能
    /// </summary>
    public class StockAgeConfigAction : PageAction<StockAgeConfigForm, CarpaServer.Report.Proxy.StockAgeConfigServiceProxy>
    {
        /// <summary>
        /// Set once an edit passes the 1 to 999999 check in OnTextChanged, even if the
        /// neighbour-order check then rejects it. Nothing in this class clears it, including
        /// DeletedClick.
        /// </summary>
        bool isChanged = false;

        public StockAgeConfigAction(StockAgeConfigForm form) : base(form) { }

        public StockAgeConfigAction() : base() { }

        protected override StockAgeConfigForm CreateForm()
        {
            return GamlReader.LoadForm<StockAgeConfigForm>("Report/StockAgeConfig.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 单击保存按钮,保存库存库龄条件设置信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ConfirmClick(object sender, EventArgs e)
        {
            // SaveData returns every row, including the trailing open-ended row, which
            // IsAllDaysFilled exempts and which is removed before saving.
            IList data = Form.grid.SaveData();
            IsAllDaysFilled(data);

            if (data.Count > 0)
            {
                // The last row only shows ">=N" and has no bound of its own, so it is not sent.
                // Example: rows 30, 60 and the open row become the two-item list [30, 60].
                data.RemoveAt(data.Count - 1);
                Service.Save(data, result =>
                {
                    // The callback reports 0 on success. Any other value keeps the form open so
                    // the user can try again.
                    if (result != 0)//入库失败
                    {
                        MessageBox.Show("保存失败,请稍后在尝试保存");
                    }
                    else
                    {
                        Form.Close();
                    }
                });
            }
            else
            {
                MessageBox.Show("请先设置库龄区间再进行保存");
            }
        }

        /// <summary>
        /// 判断  库龄是否已设置
        /// </summary>
        /// <param name="data">data</param>
        private void IsAllDaysFilled(IList data)
        {
            // The counter is 1-based, so it matches the row number in the message and equals
            // data.Count on the last row. That row is the only one allowed to have days 0 or
            // missing. Example: with three rows where row 2 has no days, the condition is true for
            // row 2 and the message names row 2.
            int cout = 0;
            foreach (IHashObject hash in data)
            {
                cout += 1;
                UIUtils.CheckError(hash.GetValue<int>("days", 0) == 0 && cout != (data.Count), string.Format("第{0}行未正确设置的库龄区间，请设置后再保存", cout));
            }
        }

        #region 修改总天数
        internal void BeforeEditing(object sender, DataGridCellBeginEditEventArgs e)
        {
            int count = Form.grid.DataSource.Count;
            // The last row is the open-ended ">=N" row whose text is derived from the row above,
            // so editing it is always cancelled.
            if (e.RowIndex == count - 1)
            {
                e.Cancel = true;
            }
        }
        #endregion
        /// <summary>
        /// Rebuilds labels after an accepted edit. The edited row shows "previousDays~newValue"
        /// (starting from 0 on the first row) and stores the new days, then the next row's label is
        /// rebuilt from the new value. Example: days 30, 60 and the open row; setting row 1 to 90
        /// gives row 1 "30~90" and row 2 "&gt;=90".
        /// </summary>
        private void RefreshGrid(ColumnChangeEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            //第一行数据刷新时，区间从0开始
            if (e.RowIndex == 0)
            {
                rowData["displayfield"] = string.Format("0~{0}", e.Value.ToString());
                rowData["days"] = e.Value.ToString();
                Form.grid.ModifyRowData(e.RowIndex, rowData, true);
            }
            else
            {
                IHashObject lastRowData = Form.grid.GetRowData(e.RowIndex - 1);
                rowData["displayfield"] = string.Format("{0}~{1}", lastRowData.GetValue<int>("days", 0), e.Value.ToString());
                rowData["days"] = e.Value.ToString();
                Form.grid.ModifyRowData(e.RowIndex, rowData, true);
            }

            IHashObject nextRowData = Form.grid.GetRowData(e.RowIndex + 1);
            // Only the second-to-last row is followed by the open row, which gets ">=value"
            // instead of a "from~to" pair.
            if (e.RowIndex != Form.grid.RowCount - 2)
            {
                nextRowData["displayfield"] = string.Format("{0}~{1}", e.Value.ToString(), nextRowData.GetValue<int>("days", 0));
                Form.grid.ModifyRowData(e.RowIndex + 1, nextRowData, true);
            }
            else//如果改变的是倒数第二行数据
            {
                nextRowData["displayfield"] = string.Format(">={0}", e.Value.ToString());
                Form.grid.ModifyRowData(e.RowIndex + 1, nextRowData, true);
            }
        }

        /// <summary>
        /// Validates a new days value before RefreshGrid runs. The value must be 1 to 999999 and
        /// greater than the previous row's days. Unless the next row is the open-ended last row, it
        /// must also be smaller than the next row's days. Setting e.Cancel rejects the edit.
        /// </summary>
        internal void OnTextChanged(object sender, ColumnChangeEventArgs e)
        {
            if (Convert.ToDecimal(e.Value) > 999999)
            {
                MessageBox.Show("总天数最大为999999，请重新设置总天数");
                e.Cancel = true;
                return;
            }
            if (Convert.ToInt32(e.Value) < 1)
            {
                MessageBox.Show("总天数必须大于1");
                e.Cancel = true;
                return;
            }
            isChanged = true;
            IList SourceObjList = Form.grid.DataSource;
            IHashObject previousRow = null;
            IHashObject nextRow = null;

            string MaxValue = "1000000000", MinValue = "0";
            // For later rows the next row's days are read even when it is the open row. Its bound
            // is then ignored by the SourceObjList.Count - 2 test below.
            if (e.RowIndex > 0)
            {
                previousRow = SourceObjList[e.RowIndex - 1] as IHashObject;
                nextRow = SourceObjList[e.RowIndex + 1] as IHashObject;
                MinValue = previousRow.GetValue<string>("days", "0");
                MaxValue = nextRow.GetValue<string>("days", "1000000000");
            }
            // Row 0 has a real upper neighbour only when there are at least three rows. With two
            // rows its successor is the open row, and MaxValue keeps a default above the 999999
            // limit.
            if (e.RowIndex == 0 && SourceObjList.Count > 2)
            {
                nextRow = SourceObjList[e.RowIndex + 1] as IHashObject;
                MaxValue = nextRow.GetValue<string>("days", "1000000000");
            }

            // Equal values are refused too, so bounds stay strictly increasing. Example: with 30
            // in the previous row, entering 30 is rejected.
            bool isSmallThanCurrentValue = (string.IsNullOrEmpty(e.Value.ToString()) ? 0 : Convert.ToInt32(e.Value)) <= Convert.ToInt32(MinValue);
            bool isBigThanCurrentValue = false;
            if (isSmallThanCurrentValue)
            {
                MessageBox.Show("当前行值必须大于上一行值");
                e.Cancel = true;
            }
            else
            {
                if (!string.IsNullOrEmpty(MaxValue))
                {
                    // Example: days 30, 60, 90 and the open row. Entering 95 in row 1 is refused
                    // because it reaches 90. Entering 95 in row 2 is accepted, since the row after
                    // it is the open one.
                    isBigThanCurrentValue = (string.IsNullOrEmpty(e.Value.ToString()) ? 0 : Convert.ToInt32(e.Value)) >= Convert.ToInt32(MaxValue) && e.RowIndex != SourceObjList.Count - 2;
                    if (isBigThanCurrentValue)
                    {
                        MessageBox.Show("当前行值必须小于下一行值");
                        e.Cancel = true;
                    }
                }
            }
            if (!isSmallThanCurrentValue && !isBigThanCurrentValue)
                RefreshGrid(e);
        }

        /// <summary>
        /// Inserts an empty interval just before the open-ended last row, up to seven rows
        /// including it. Nothing is added while the second-to-last row has no days or already holds
        /// 999999, the largest allowed value.
        /// </summary>
        internal void AddClick(object sender, EventArgs e)
        {
            int count = Form.grid.DataSource.Count;
            IHashObject rowData = new HashObject();
            if (Form.grid.MaxRowCount < 7)
            {
                Form.grid.MaxRowCount += 1;
            }
            if (Form.grid.RowCount < 7)
            {
                IList SourceObjList = Form.grid.DataSource;
                if (!string.IsNullOrEmpty((SourceObjList[count - 2] as IHashObject).GetValue<string>("days", ""))
                    && !(SourceObjList[count - 2] as IHashObject).GetValue<string>("days", "").Equals("999999"))
                {
                    SourceObjList.Insert(count - 1, rowData);
                    Form.grid.Refresh(SourceObjList);
                }
            }
        }

        #region //对grid设置只读属性
        /// <summary>
        /// Row entry through the grid is cancelled; rows are added through AddClick instead.
        /// </summary>
        internal void RowEnterClick(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }
        #endregion

        #region 清空
        /// <summary>
        /// Resets the grid to the minimum layout: one editable interval row followed by the
        /// open-ended row.
        /// </summary>
        internal void DeletedClick(object sender, EventArgs e)
        {
            IList dataSource = new ArrayList();
            dataSource.Add(new HashObject());
            dataSource.Add(new HashObject());
            Form.grid.DataSource = dataSource;
        }
        #endregion

        #region 关闭按钮操作
        internal void FormClosing(object sender, CancelEventArgs e)
        {
            // Closing is cancelled first and then redone through Form.Close, either at once or
            // after the user answers. Answer 0 is the first button, which leaves without saving.
            e.Cancel = true;
            if (isChanged)
            {
                string content = "您还未保存当前已更改信息，确认退出吗\n\n\n【是】直接退出不保存     【否】回到编辑界面";
                string[] str = new string[] { "   是    ", "   否    " };
                MessageBox.Ask(content, str, result =>
                {
                    if (result == 0)
                    {
                        Form.Close();
                    }
                });
            }
            else
            {
                Form.Close();
            }

        }
        #endregion

        internal void KeyDown(object sender, DataGridRowKeyDownEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Row deletion is blocked; the whole list is reset through DeletedClick instead.
        /// </summary>
        internal void RowDeleting(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }
    }
}
