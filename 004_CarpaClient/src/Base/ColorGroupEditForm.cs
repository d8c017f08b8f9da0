/*
 * Runs a two-grid editor for a color group. Rows are handled by double-clicks on grid and grid1 or
 * by four add and delete buttons, and btnOk ends the edit through doOk. Each grid has its own
 * mouse-enter handler, and the fullname, remark and sCtype inputs are fetched alongside.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Base
{
    public class ColorGroupEditForm : Form
    {
        internal TextEdit fullname;
        internal TextEdit remark;
        internal XWSelectorEdit sCtype;
        internal XWGrid grid;
        internal XWGrid grid1;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            fullname = GetControl<TextEdit>("fullname");
            remark = GetControl<TextEdit>("remark");
            sCtype = GetControl<XWSelectorEdit>("sCtype");
            grid = GetControl<XWGrid>("grid");
            Button __button1 = GetControl<Button>("__button1");
            Button __button2 = GetControl<Button>("__button2");
            Button __button3 = GetControl<Button>("__button3");
            Button __button4 = GetControl<Button>("__button4");
            grid1 = GetControl<XWGrid>("grid1");
            btnOk = GetControl<Button>("btnOk");
            ColorGroupEditAction action = (ColorGroupEditAction)Action;
            // A double-click on grid calls doDel, the same handler as __button3, and one on grid1
            // calls doAdd, as __button2 does. Each of these handlers must therefore accept either
            // a grid or a button as sender.
            grid.RowDoubleClick += new EventHandler(action.doDel);
            grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            __button1.Click += new EventHandler(action.doAddAll);
            __button2.Click += new EventHandler(action.doAdd);
            __button3.Click += new EventHandler(action.doDel);
            __button4.Click += new EventHandler(action.doDelAll);
            grid1.RowDoubleClick += new EventHandler(action.doAdd);
            grid1.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter1);
            btnOk.Click += new EventHandler(action.doOk);
        }
    }
}
