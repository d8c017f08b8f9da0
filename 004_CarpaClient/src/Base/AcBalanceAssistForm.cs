/*
 * Binds the assist balance form's controls and connects two buttons to AcBalanceAssistAction: the
 * __button1 control runs DoQuery and btnAuxiliaryAccountRepot runs DoAuxiliaryAccountRepot. The
 * Stype label, the grid and the print button are stored in fields with no handler attached here.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;

namespace CarpaClient.Base {
    public class AcBalanceAssistForm : Form {
        internal TextLabel Stype;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal Button btnAuxiliaryAccountRepot;

        protected override void InitializeAction() {
            Stype = GetControl<TextLabel>("Stype");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            Button queryButton = GetControl<Button>("__button1");
            btnAuxiliaryAccountRepot = GetControl<Button>("btnAuxiliaryAccountRepot");
            AcBalanceAssistAction action = (AcBalanceAssistAction)Action;
            queryButton.Click += action.DoQuery;
            btnAuxiliaryAccountRepot.Click += action.DoAuxiliaryAccountRepot;
        }
    }
}
