/*
 * Wires a code selector grid to OMCodeSeletorAction: double-clicking a row calls selectCode, and
 * the single button calls doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;

using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class OMCodeSeletorForm : Form
    {
        internal XWGrid grid;

        public OMCodeSeletorForm()
            : base()
        {
        }

        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");
            // The button has no field; it is fetched by name only to attach its Click handler.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");

            EventHandler action2 = ((OMCodeSeletorAction)this.Action).selectCode;
            this.grid.RowDoubleClick += action2;

            EventHandler action3 = ((OMCodeSeletorAction)this.Action).doConfirm;
            button1.Click += action3;

        }
    }
}
