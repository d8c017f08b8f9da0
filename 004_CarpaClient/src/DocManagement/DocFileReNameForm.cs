/*
 * Holds the rename form's old and new file name editors in fields and routes the __button1
 * control's click to DocFileReNameAction.doConfirm; the editors themselves get no handlers here.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.DocManagement {
    public class DocFileReNameForm : Form {
        internal TextEdit oldfilename;
        internal TextEdit newfilename;

        protected override void InitializeAction() {
            oldfilename = GetControl<TextEdit>("oldfilename");
            newfilename = GetControl<TextEdit>("newfilename");
            Button confirmButton = GetControl<Button>("__button1");
            DocFileReNameAction action = (DocFileReNameAction)Action;
            confirmButton.Click += action.doConfirm;
        }
    }
}
