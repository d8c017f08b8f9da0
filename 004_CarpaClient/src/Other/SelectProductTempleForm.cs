/*
 * Binds the product template search box and button, the grid, the quantity input and two action
 * buttons. It routes the search click to DoSearch and both the BtnZz and BtnCf clicks to
 * SelectProductTempleAction.
 */
using SelneFen.Other;
using CarpaClient.Common;
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other
{
    /// <summary>
    /// SelectProductTempleAction 编辑窗体生成类
    /// </summary>
    public class SelectProductTempleForm : Form
    {
        internal TextEdit search;
        internal GraspGrid Grid;
        internal NumberEdit edtProQty;
        internal GraspButton BtnZz;
        internal GraspButton BtnCf;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            search = GetControl<TextEdit>("search");
            GraspButton searchButton = GetControl<GraspButton>("__graspButton1");
            Grid = GetControl<GraspGrid>("Grid");
            edtProQty = GetControl<NumberEdit>("edtProQty");
            BtnZz = GetControl<GraspButton>("BtnZz");
            BtnCf = GetControl<GraspButton>("BtnCf");
            SelectProductTempleAction action = (SelectProductTempleAction)base.Action;
            searchButton.Click += action.DoSearch;
            // BtnZz and BtnCf share DoZz, so either button runs the same code.
            BtnZz.Click += action.DoZz;
            BtnCf.Click += action.DoZz;
        }
    }
}
