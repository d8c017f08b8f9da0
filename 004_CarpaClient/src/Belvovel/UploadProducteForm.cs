/*
 * Looks up the upload form's grid and two buttons by their layout names and keeps the grid in a
 * field. It routes the first button's clicks to DoSelecter and the second's to DoUploadProducet on
 * the form's action.
 */
using System;
using System.Windows;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Belvovel {
    public class UploadProducteForm : Form {

        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction() {
        	grid = GetControl<XWGrid>("grid");
            var __button1 = GetControl<Button>("__button1");
            var __button2 = GetControl<Button>("__button2");
            
            UploadProducteAction action = (UploadProducteAction)this.Action;
            __button1.Click += new System.EventHandler(action.DoSelecter);
            __button2.Click += new System.EventHandler(action.DoUploadProducet);
        }

    }
}
