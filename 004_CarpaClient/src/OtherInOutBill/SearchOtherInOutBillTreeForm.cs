namespace CarpaClient.OtherInOutBill
{
    using Galbenia.Windows.Controls;
    using System;

    /// <summary>
    /// 其他出入库单据树（SearchOtherInOutBillTreeAction），与其他入库、其他出库单据树的窗体同式：
    /// __button1 重新输入条件，__button2 明细，__button3 线性表。
    /// </summary>
    public class SearchOtherInOutBillTreeForm : Form
    {
        internal Label startdate;
        internal Label enddate;
        internal TextLabel stype;
        internal XWGrid grid;
        internal XWPrintButton print;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;

        protected override void InitializeAction()
        {
            this.startdate = this.GetControl<Label>("startdate");
            this.enddate = this.GetControl<Label>("enddate");
            this.stype = this.GetControl<TextLabel>("stype");
            this.grid = this.GetControl<XWGrid>("grid");
            this.print = this.GetControl<XWPrintButton>("print");
            Button __button1 = this.GetControl<Button>("__button1");
            this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
            Button __button2 = this.GetControl<Button>("__button2");
            Button __button3 = this.GetControl<Button>("__button3");
            SearchOtherInOutBillTreeAction action = (SearchOtherInOutBillTreeAction)this.Action;
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doShowDetail);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            __button1.Click += new EventHandler(action.doInput);
            __button2.Click += new EventHandler(action.doShowDetail);
            __button3.Click += new EventHandler(action.doShowLine);
        }
    }
}
