/*
 * Runs the bill style configuration page. The form is loaded from a gaml file, and Initialize
 * attaches the grid, load and key handlers and clears the ChangeFlag page parameter. Choosing a
 * bill type, either directly or through the locate search, asks the service for that type's config
 * rows and binds them to the grid. Toggling a row's display flag sends the update and repeats the
 * new value on every row of the same group. Opening the additional-info designer can also set
 * ChangeFlag, and while it is set, closing the page shows a notice before the form closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using CarpaClient.Tc;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Other.Proxy;
using CarpaClient.Custom;

namespace CarpaClient.Other
{
    /// <summary>
    /// 单据格式配置表单类的操作类。
    /// </summary>
    public class BillStyleConfigAction : PageAction<BillStyleConfigForm, BillStyleConfigServiceProxy>
    {
        /// <summary>
        /// 构造方法。
        /// </summary>
        /// <hideinherits>1</hideinherits>
        public BillStyleConfigAction(BillStyleConfigForm form) : base(form)
        {
        }

        /// <summary>
        /// 构造方法。
        /// </summary>
        /// <hideinherits>1</hideinherits>
        public BillStyleConfigAction()
        {
        }


        /// <summary>
        /// 1、创建 BillStyleConfigForm 组件实例。
        /// </summary>
        protected override BillStyleConfigForm CreateForm()
        {
            // The layout comes from the gaml resource; Initialize then hooks handlers onto its
            // Grid and BillType controls.
            return GamlReader.LoadForm<BillStyleConfigForm>("Other/BillStyleConfig.gaml");
        }


        /// <summary>
        /// 2、设置组件的事件处理过程，以及初始化页面参数。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // ChangeFlag starts false so DoClosing lets the page close without a notice until a
            // toggle or the designer's Ok sets it.
            PageParams["ChangeFlag"] = false;
            // The handler runs on each selection change and enables the Custom button only for
            // additional-info rows.
            Form.Grid.SelectionChanged += Grid_SelectionBeforeChanged;
            Form.Loaded += Form_Loaded;
            Form.Grid.RowKeyDown += Grid_RowKeyDown;
        }

        /// <summary>
        /// 单据类型过滤（销售调拨单电商不引用）
        /// </summary>
        internal void Form_Loaded(object sender, EventArgs e)
        {
            for (int i = 0; i < Form.BillType.Items.Count; i++)
            {
                // Items whose value is "155" are removed from the bill type list, as the summary
                // describes.
                if (Form.BillType.Items[i].Value.ToString()=="155")
                {
                    Form.BillType.Items.RemoveAt(i);
                }
            }
        }

        internal void Grid_SelectionBeforeChanged(object sender, EventArgs e)
        {
            IHashObject data = Form.Grid.SelectedRowData;
            // A null selection, or a row whose coldisname lacks "附加信息", disables Custom; DoCustom
            // repeats the same check before acting.
            if (data == null || !data.GetValue<string>("coldisname", "").Contains(@"附加信息"))
            {
                Form.Custom.IsEnabled = false;
            }
            else { Form.Custom.IsEnabled = true; }
        }

        internal void Grid_RowKeyDown(object sender, DataGridRowKeyDownEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Enter)
            {
                // Enter does the same as a double-click: it toggles the selected row's display
                // flag.
                DropColumnDoubleClick(this, null);
            }
        }
        /// <summary>
        /// 设置grid数据源
        /// </summary>
        public void SetGridData(int rowIndex)
        {
            // The config for the bill type at rowIndex is fetched asynchronously, and the callback
            // replaces the grid's data source when the reply arrives.
            Service.GetBillConfig(Form.BillType.Items[rowIndex].Value.ToString(), t => Form.Grid.DataSource = t);
        }

        /// <summary>
        /// 定位按钮单击事件。
        /// </summary>
        internal void DoLocatedClick(object sender, EventArgs e)
        {
            string str = Form.Located.Text;
            int CurrentIndex = 0;
            int Count = 0;
            int nextIndex = 0;
            // An empty search text does nothing.
            if (CustomString.Empty(str))
                return;
            Count = Form.BillType.ItemCount;//轮回次数
            CurrentIndex = Form.BillType.SelectedIndex;//当前索引
            // The search starts one item after the current selection and wraps from the last item
            // to the first; e.g. with Count 5 and selection 4 it starts at 0.
            nextIndex = CurrentIndex == Count - 1 ? 0 : CurrentIndex + 1;
            for (int i = nextIndex; ; i++)
            {
                if (Form.BillType.Items[i].Text.Contains(str))
                {
                    Form.BillType.SelectedIndex = i;
                    SetGridData(i);
                    return;
                }
                else
                {
                    // At the last item, i is set to -1 so the loop's increment continues at 0.
                    if (i == Count - 1)
                        i = -1;
                    // The loop breaks once the item just before nextIndex has been tested, so each
                    // item is checked once; e.g. nextIndex 2 with Count 5 tests 2, 3, 4, 0, 1.
                    if (nextIndex == i + 1)
                        break;
                }
            }
            // This is reached only when no item text contains the search string.
            GraspMessageBox.Show("没有找到满足条件的记录！");
            return;
        }

        /// <summary>
        /// 单据类型变更
        /// </summary>
        internal void DoBillTypeChange(object sender, EventArgs e)
        {
            SetGridData(Form.BillType.SelectedIndex);
        }

        /// <summary>
        /// drop列双击处理
        /// </summary>
        internal void DropColumnDoubleClick(object sender, EventArgs e)
        {
            int isdis = 0;
            int isMod = 0;
            int groupid = 0;
            IHashObject temprow = Form.Grid.SelectedRowData;
            isdis = temprow.GetValue<int>(@"isdis", 0);
            isMod = temprow.GetValue<int>(@"ismod", 0);
            groupid = temprow.GetValue<int>(@"groupid", 0);
            // The flag flips: 0 becomes 1 and any other value becomes 0.
            isdis = isdis == 0 ? isdis = 1 : isdis = 0;
            // Only rows whose ismod is 0 are toggled; rows with ismod "1" are the ones
            // SetBillCellBackColor paints gray.
            if (isMod == 0)
            {
                
                //调用后台更改对应的配置
                Service.UpdateCfg(temprow.GetValue<string>(@"vchtype"),
                    temprow.GetValue<string>(@"usedtype"),
                    temprow.GetValue<string>(@"groupid"),
                    isdis.ToString(), () =>
                    {
                    });

                //修改显示，同一分组的行一起修改
                for (int i = 0; i < Form.Grid.RowCount; i++)
                {
                    // Every row sharing the selected row's groupid gets the new isdis, matching
                    // the per-group update sent to the service, and is written back into the grid.
                    if (Form.Grid.GetRowData(i).GetValue<int>(@"groupid") == groupid)
                    {
                        temprow = Form.Grid.GetRowData(i);
                        temprow["isdis"] = isdis;
                        Form.Grid.ModifyRowData(i, temprow, true);
                    }
                }
            }
            // ChangeFlag is set even when ismod blocked the toggle.
            PageParams["ChangeFlag"] = true;
        }

        /// <summary>
        /// 窗口关闭前处理
        /// </summary>
        internal void DoClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // When something changed, this close is cancelled, a log entry is written and the
            // notice is shown; its closed handler then calls Form.Close(true).
            if (PageParams.GetValue<bool>("ChangeFlag",false))
            {
                e.Cancel = true;
                CarpaClient.Common.BusinessComm.WriteLog(@"单据格式配置", "设置", "", 0);
                string message = @"单据格式已更改！请重新打开相关单据窗口，获得更新。";
                Galbenia.Windows.Common.MessageBox.Show(message, new Galbenia.Windows.Common.MessageBoxShowClosedHandler(()=> { Form.Close(true); }));
            }
        }

        /// <summary>
        /// aftercolumnbind触发事件，供子类引用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoAfterDataBind(object sender, EventArgs e)
        {
            // Every bound row is passed to SetBillCellBackColor so that rows with ismod "1" get a
            // gray isdis cell.
            for (int i = 0; i < ((XWGrid)(sender)).RowCount; i++)
            {
                SetBillCellBackColor(((XWGrid)(sender)).GetRowData(i), i, sender);
            }
        }
        /// <summary>
        /// 对于改变过的row或cell设置backcolor
        /// </summary>
        private void SetBillCellBackColor(IHashObject rowData, int rowIndex, object sender)
        {
            //isdis不显示灰色
            if (rowData.GetValue<string>(@"ismod") == "1")
            {
                ((XWGrid)(sender)).SetRowColumnBackColor(rowIndex, ((XWGrid)(sender)).Columns[@"isdis"], @"#C0C0C0");
            }
        }

        /// <summary>
        /// 附加信息
        /// </summary>
        internal void DoCustom(object sender, EventArgs e)
        {
            IHashObject data = Form.Grid.SelectedRowData;
            string ColumnName = data == null ? "" : data.GetValue<string>(@"coldisname","");
            if (data == null || !ColumnName.Contains(@"附加信息"))
            {
                return;
            }
            DSFDesignfmAction action = new DSFDesignfmAction();
            // The last character of coldisname, a Chinese numeral from one to ten, becomes
            // rowNumber; e.g. "附加信息三" gives 3, and any other character leaves 0.
            string rowNumberString = ColumnName.Substring(ColumnName.Length - 1, 1);
            int rowNumber = 0;
            switch (rowNumberString)
            {
                case "一": rowNumber = 1;
                    break;
                case "二": rowNumber = 2;
                    break;
                case "三": rowNumber = 3;
                    break;
                case "四": rowNumber = 4;
                    break;
                case "五": rowNumber = 5;
                    break;
                case "六": rowNumber = 6;
                    break;
                case "七": rowNumber = 7;
                    break;
                case "八": rowNumber = 8;
                    break;
                case "九": rowNumber = 9;
                    break;
                case "十": rowNumber = 10;
                    break;
                default:
                    break;
            }
            action.rowNumber = rowNumber;
            action.ExecuteModal();
            // Ok on the designer form sets ChangeFlag, so closing this page later shows the
            // notice.
            action.Form.Ok += (sernder1, e1) =>
            {
                PageParams["ChangeFlag"] = true;
            };
        }
    }
}
