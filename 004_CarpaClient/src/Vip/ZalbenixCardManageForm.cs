/*
 * Sets up a card list screen in which filter editors and a load button feed a grid. Sixteen
 * generated buttons plus btnVipImport and CardEdit each forward a click to
 * ZalbenixCardManageAction. __button1 runs doStat, and the others run card operations.
 * Double-clicking a grid row and clicking CardEdit both call doXG, so editing is reachable from a
 * row or from a button. acReport is fetched but gets no handler in this method.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vip
{
    /// <summary>
    /// Card management screen; almost every card operation is a button that acts on the grid
    /// selection through ZalbenixCardManageAction.
    /// </summary>
    public class ZalbenixCardManageForm : Form
    {
        internal XWSelectorEdit HandOutDept;

        internal DateEdit BeginDate;

        internal DateEdit EndDate;

        internal XWSelectorEdit vipcardno;

        internal Button btnLoad;

        internal XWSelectorEdit sOtype;

        internal TextEdit HolderName;

        internal TextEdit HolderTel;

        internal XWGrid grid;

        internal Button btnVipImport;

        internal Button CardEdit;

        internal ReportAction acReport;

        /// <summary>
        /// Generated buttons are held only in locals, and each __buttonN is tied to exactly one
        /// handler below. The number in the name therefore decides the operation: for example,
        /// __button2 calls doPLFC and __button3 calls doFC.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.HandOutDept = base.GetControl<XWSelectorEdit>("HandOutDept");
            this.BeginDate = base.GetControl<DateEdit>("BeginDate");
            this.EndDate = base.GetControl<DateEdit>("EndDate");
            this.vipcardno = base.GetControl<XWSelectorEdit>("vipcardno");
            this.btnLoad = base.GetControl<Button>("btnLoad");
            this.sOtype = base.GetControl<XWSelectorEdit>("sOtype");
            this.HolderName = base.GetControl<TextEdit>("HolderName");
            this.HolderTel = base.GetControl<TextEdit>("HolderTel");
            Button button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnVipImport = base.GetControl<Button>("btnVipImport");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            Button button4 = base.GetControl<Button>("__button4");
            this.CardEdit = base.GetControl<Button>("CardEdit");
            Button button5 = base.GetControl<Button>("__button5");
            Button button6 = base.GetControl<Button>("__button6");
            Button button7 = base.GetControl<Button>("__button7");
            Button button8 = base.GetControl<Button>("__button8");
            Button button9 = base.GetControl<Button>("__button9");
            Button button10 = base.GetControl<Button>("__button10");
            Button button11 = base.GetControl<Button>("__button11");
            Button button12 = base.GetControl<Button>("__button12");
            Button button13 = base.GetControl<Button>("__button13");
            Button button14 = base.GetControl<Button>("__button14");
            Button button15 = base.GetControl<Button>("__button15");
            Button button16 = base.GetControl<Button>("__button16");
            this.acReport = base.GetControl<ReportAction>("acReport");
            ZalbenixCardManageAction action = (ZalbenixCardManageAction)base.Action;
            // btnLoad calls btnLoadClick, which is separate from doStat on __button1.
            this.btnLoad.Click += new EventHandler(action.btnLoadClick);
            button1.Click += new EventHandler(action.doStat);
            // RowDoubleClick and CardEdit.Click share doXG, so a change to that handler affects
            // both entry points.
            this.grid.RowDoubleClick += new EventHandler(action.doXG);
            this.btnVipImport.Click += new EventHandler(action.doInport);
            button2.Click += new EventHandler(action.doPLFC);
            button3.Click += new EventHandler(action.doFC);
            // __button4 runs WriteInICCard. Each of the twelve buttons from here through
            // __button16 calls a different handler.
            button4.Click += new EventHandler(action.WriteInICCard);
            this.CardEdit.Click += new EventHandler(action.doXG);
            button5.Click += new EventHandler(action.doTY);
            button6.Click += new EventHandler(action.doQY);
            button7.Click += new EventHandler(action.doGS);
            button8.Click += new EventHandler(action.doGF);
            button9.Click += new EventHandler(action.doZF);
            // doDelete sits on __button10 among the card operations. Renumbering the generated
            // buttons in the layout would reroute it to another button.
            button10.Click += new EventHandler(action.doDelete);
            button11.Click += new EventHandler(action.doXGJF);
            button12.Click += new EventHandler(action.doJFZCZ);
            button13.Click += new EventHandler(action.doPLCZ);
            button14.Click += new EventHandler(action.doDYCZ);
            button15.Click += new EventHandler(action.doXGMM);
            button16.Click += new EventHandler(action.doQKMM);
        }
    }
}
