/*
 * Wires the department picker form: the grid's NonNextLayerDoubleClick, LayerChanging and
 * RowEnterPress events and the OK button's Click go to BBS_SelectDepartmentAction handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.NewOA
{
    public class BBS_SelectDepartmentForm : Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;
        /// <summary>
        /// btnNext is fetched and stored, but no handler is attached to it here.
        /// </summary>
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        internal Galbenia.Windows.Controls.Button btnOK;

        protected override void InitializeAction()
        {
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnNext = GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            btnOK = GetControl<Galbenia.Windows.Controls.Button>("btnOK");
            // Row double-click, Enter and layer changes each get their own handler, so selecting
            // by mouse and by keyboard run different methods.
            grid.NonNextLayerDoubleClick += (grid.Action as BBS_SelectDepartmentAction).doRowDoubleClick;
            grid.LayerChanging += (grid.Action as BBS_SelectDepartmentAction).doLayerChanging;
            grid.RowEnterPress += (grid.Action as BBS_SelectDepartmentAction).doRowEnterPress;
            btnOK.Click += (btnOK.Action as BBS_SelectDepartmentAction).doOK;
        }
    }
}
