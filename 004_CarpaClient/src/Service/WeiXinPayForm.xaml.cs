/*
 * Ties the grid's row double-click and mouse-enter and the add, modify and delete buttons to
 * handlers on a WxPayAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public partial class WxPayForm : Form
    {
        protected override void InitializeAction()
        {
            // Row double-click goes to doRowDbClick, a separate handler from the doModify button.
            this.grid.RowDoubleClick += ((WxPayAction)this.Action).doRowDbClick;
            this.grid.RowMouseEnter += ((WxPayAction)this.Action).doRowMouseEnter;
            this.btnAddNew.Click += ((WxPayAction)(this.Action)).doAdd;
            this.btnModify.Click += ((WxPayAction)(this.Action)).doModify;
            this.btnDelete.Click += ((WxPayAction)(this.Action)).doDelete;
        }
    }
}
