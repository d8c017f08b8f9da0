/*
 * Stores the grid control in a field and casts Action to BBS_ColLoginCountCheckAction without
 * attaching any handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.NewOA
{
    partial class BBS_ColLoginCountCheckForm
    {
        internal Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The cast still throws InvalidCastException when Action is of another type.
            BBS_ColLoginCountCheckAction action = (BBS_ColLoginCountCheckAction)this.Action;
        }

    }
}
