/*
 * Lets the user pick serial numbers from a grid and hands the picked rows back through
 * multSelectedData when the form closes as OK. The OK button and the Enter key both go through
 * doBtnOkClick, which refuses an empty selection. doSelectOneRecord confirms by itself when a
 * serial was passed in and the grid holds exactly one row. doCheckSelect cancels a tick once the
 * grid's selected list has grown past 50 entries.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaServer.Serial.Proxy;
using CarpaClient.Utils;
using System.ComponentModel;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Serial
{
    public class InitPtypeSerialSelectAction : PageAction<InitPtypeSerialSelectForm, InitPtypeSerialSelectServiceProxy>
    {
        /// <summary>
        /// Null until a confirm with at least one selected row succeeds; after that it holds the
        /// grid's selected items in selection order.
        /// </summary>
        private IList _multSelectedData;
        public IList multSelectedData
        {
            get { return _multSelectedData; }
            set { _multSelectedData = value; }

        }
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doSelectOneRecord(Object sender, EventArgs e)
        {
            var serial = PageParams.GetValue("serial", string.Empty);
            // The ICollection cast runs only when a serial was passed. In that case DataSource
            // must support it.
            if (!string.IsNullOrEmpty(serial) && ((ICollection)Form.grid.DataSource).Count == 1)
            {
                // Row 0 is selected first so doBtnOkClick finds a non-empty selection and closes
                // the form.
                Form.grid.SetRowSelected(0, true);
                doBtnOkClick(sender, e);
            }
        }
        public void doBtnOkClick(object sender, EventArgs e)
        {
            var selItemses = Form.grid.SequenceSelectedItems;
            // Both a null and an empty selection show the message and keep the form open.
            if (selItemses == null || selItemses.Count == 0)
            {
                MessageBox.Show("没有选择信息！");
                return;
            }
            multSelectedData = selItemses;
            Form.DoOk();
        }
        
        public void doRowEnterPress(object sender, CancelEventArgs e)
        {
            // CancelEventArgs derives from EventArgs, so Enter reuses the OK path unchanged.
            doBtnOkClick(sender, e);
        }

        //选中串号的时候，限制最多50条
        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            // Only ticking is checked, so unticking is never blocked.
            if ((bool)e.Value)
            {
                DataGrid grid = Form.grid;
                IList sel = grid.SequenceSelectedItems;

                // A list of 50 entries is accepted, and 51 shows the message and cancels the
                // change.
                if (sel.Count > 50)
                {
                    MessageBox.Show("只能选择最多50条记录");
                    e.Cancel = true;
                }
            }
        }
        public InitPtypeSerialSelectAction(InitPtypeSerialSelectForm form) : base(form)
        {
        }

        public InitPtypeSerialSelectAction()
        { }

        protected override InitPtypeSerialSelectForm CreateForm()
        {
            return GamlReader.LoadForm<InitPtypeSerialSelectForm>("Serial/InitPtypeSerialSelect.gaml");
        }

    }
}
