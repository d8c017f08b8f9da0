/*
 * Binds the buy request search form: the button on the ktypeid selector is handled by
 * doOpenCardnoSeletor, and the __button1 control confirms through BuyRequestSeachAction.doConfirm.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.Buy {
    public class BuyRequestSeachForm : Form {
        internal Label lable;
        internal XWSelectorEdit ktypeid;

        protected override void InitializeAction() {
            lable = GetControl<Label>("lable");
            ktypeid = GetControl<XWSelectorEdit>("ktypeid");
            Button confirmButton = GetControl<Button>("__button1");
            BuyRequestSeachAction action = (BuyRequestSeachAction)Action;
            ktypeid.ButtonClick += action.doOpenCardnoSeletor;
            confirmButton.Click += action.doConfirm;
        }
    }
}
