/*
 * Fetches two text edits, a grid and two buttons by name and wires the buttons' clicks to a
 * SendNoteTelInputAction. The text edits and the grid are stored in fields but get no handlers
 * here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Common
{
    partial class SendNoteTelInputForm
    {
        internal Galbenia.Windows.Controls.TextEdit tBname;
        internal Galbenia.Windows.Controls.TextEdit tel;
        internal Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
            this.tBname = base.GetControl<Galbenia.Windows.Controls.TextEdit>("tBname");
            this.tel = base.GetControl<Galbenia.Windows.Controls.TextEdit>("tel");
            // Mind the pairing below: the local OK ("__button1") is wired to doSerch, while btn_OK
            // ("__button2") is wired to doOK.
            Galbenia.Windows.Controls.Button OK = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button btn_OK = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            SendNoteTelInputAction action = (SendNoteTelInputAction)this.Action;
            OK.Click += action.doSerch;
            btn_OK.Click += action.doOK;
        }

    }
}
