/*
 * Binds an edit screen with name, remark, an sWtype selector and two grids, and routes row moves
 * between the grids to SizeGroupEditAction. Double-clicking a row in grid calls doDel and
 * double-clicking one in grid1 calls doAdd. These match buttons 3 and 2, so either gesture moves a
 * row.
 */
using System;

using Galbenia.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class SizeGroupEditForm : Form
    {
        internal TextEdit fullname;
        internal TextEdit remark;
        internal XWSelectorEdit sWtype;
        internal XWGrid grid;
        internal XWGrid grid1;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            fullname = GetControl<TextEdit>("fullname");
            remark = GetControl<TextEdit>("remark");
            sWtype = GetControl<XWSelectorEdit>("sWtype");
            grid = GetControl<XWGrid>("grid");
            Button __button1 = GetControl<Button>("__button1");
            Button __button2 = GetControl<Button>("__button2");
            Button __button3 = GetControl<Button>("__button3");
            Button __button4 = GetControl<Button>("__button4");
            grid1 = GetControl<XWGrid>("grid1");
            btnOk = GetControl<Button>("btnOk");
            SizeGroupEditAction Action = (SizeGroupEditAction)base.Action;
            grid.RowDoubleClick += new EventHandler(Action.doDel);
            // Each grid has its own row-hover handler, so the two grids never share a mouse-enter
            // callback.
            grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(Action.doRowMouseEnter);
            // Buttons 1 to 4 map in order to doAddAll, doAdd, doDel and doDelAll.
            __button1.Click += new EventHandler(Action.doAddAll);
            __button2.Click += new EventHandler(Action.doAdd);
            __button3.Click += new EventHandler(Action.doDel);
            __button4.Click += new EventHandler(Action.doDelAll);
            grid1.RowDoubleClick += new EventHandler(Action.doAdd);
            grid1.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(Action.doRowMouseEnter1);
            btnOk.Click += new EventHandler(Action.doOk);
        }
    }
} 
