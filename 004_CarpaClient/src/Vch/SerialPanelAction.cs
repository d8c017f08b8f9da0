using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 序列号面板：编辑 DealedGrid 当前行的序列号；具体处理由 SerialPanelRunner 完成，
    /// 打开面板的页面先设置 SerialPanelRunner 和 DealedGrid。
    /// </summary>
    public class SerialPanelAction : PageAction<SerialPanelForm>
    {
        public SerialPanelRunner SerialPanelRunner;

        /// <summary>序列号所在的单据表格</summary>
        public DataGrid DealedGrid { get; set; }

        /// <summary>单据行中存序列号的字段，由 SerialPanelRunner.SerialPanelLoadData 设置</summary>
        public string SerialField = "serial";

        /// <summary>
        /// 快捷键：在面板与单据表格之间切换焦点
        /// </summary>
        public void doDealSerialPanel(object sender, EventArgs e)
        {
            if (DealedGrid == null || DataGrid.FindFocusedGrid(this.Form) == null)
                this.Form.SerialGrid.FocusSelectedRowColumn("serial");
            else if (DealedGrid.FindColumn("qty") != null && DealedGrid.FindColumn("qty").IsVisible)
                DealedGrid.FocusSelectedRowColumn("qty");
        }

        public void doGridRowDeleted(object sender, EventArgs e)
        {
            SerialPanelRunner.DoGridRowDeleted(sender, DealedGrid, SerialField);
        }

        public void doMultInputSerial(object sender, EventArgs e)
        {
            SerialPanelRunner.MultInputSerial(DealedGrid, SerialField);
        }

        public void doDeletAllSerial(object sender, EventArgs e)
        {
            MessageBox.Confirm("请确认是否全部删除该行的序列号？", result =>
            {
                if (result) SerialPanelRunner.DoDeletAllSerial(DealedGrid, SerialField);
            });
        }

        public void DoRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            if (Form.SerialGrid.FindColumn("delete").IsVisible)
            {
                e.Hint = "shift+delete键删除光标所在行";
            }
        }

        /// <summary>
        /// 出错的序列号（ifred）标红
        /// </summary>
        public void doRedRow(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject row = (IHashObject)e.RowData;
            if (row == null) return;
            e.TextColor = row.GetValue<bool>("ifred", false) ? "red" : null;
        }

        public SerialPanelAction(SerialPanelForm form) : base(form) { }

        public SerialPanelAction() : base() { }

        protected override SerialPanelForm CreateForm()
        {
            return GamlReader.LoadForm<SerialPanelForm>("Vch/SerialPanel.gaml");
        }
    }
}
