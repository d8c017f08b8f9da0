/*
 * Binds the bank-account query condition form's named controls to internal fields and routes the
 * OK button to the action's confirm handler. InitializeAction resolves each control by its layout
 * name with GetControl. It then casts the form's Action to AccountBankQueryCondtionAction, so an
 * Action of any other type throws at that cast.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account {
    public class AccountBankQueryCondtionForm : Form {
        internal Label QueryTitle;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal HPanel stype;
        internal XWSelectorEdit StypeName;
        internal Button defaultScheme;
        internal Button btnOk;

        protected override void InitializeAction() {
            QueryTitle = GetControl<Label>("QueryTitle");
            schemePanel = GetControl<VPanel>("schemePanel");
            SchemeGrid = GetControl<DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Button>("saveAsScheme");
            delectScheme = GetControl<Button>("delectScheme");
            showScheme = GetControl<SpeedButton>("showScheme");
            stype = GetControl<HPanel>("stype");
            StypeName = GetControl<XWSelectorEdit>("StypeName");
            defaultScheme = GetControl<Button>("defaultScheme");
            btnOk = GetControl<Button>("btnOk");
            // Only btnOk gets a handler here; the scheme grid, scheme buttons and StypeName are
            // stored in fields with nothing attached in this method.
            AccountBankQueryCondtionAction action = (AccountBankQueryCondtionAction)Action;
            btnOk.Click += action.doConfirm;
        }
    }
}
