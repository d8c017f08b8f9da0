/*
 * Connects the controls of a serial-number panel form to handler methods on its action.
 * InitializeAction looks up each named control with GetControl and stores most of them in internal
 * fields. It then casts Action to IniSerialPanelAction and subscribes that action's methods to a
 * hotkey, a grid row event and two button clicks. The hotkey is held only in a local, since
 * nothing else in this class uses it.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.LendBorrow
{
    public class IniSerialPanelForm : Form
    {
        internal TextLabel SerialPfullname;
        internal Label SerialCount;
        internal XWGrid SerialGrid;
        internal Button MultInputSerial;
        internal Button DeletAllSerial;

        protected override void InitializeAction()
        {
            Hotkey __hotkey1 = GetControl<Hotkey>("__hotkey1");
            SerialPfullname = GetControl<TextLabel>("SerialPfullname");
            SerialCount = GetControl<Label>("SerialCount");
            SerialGrid = GetControl<XWGrid>("SerialGrid");
            MultInputSerial = GetControl<Button>("MultInputSerial");
            DeletAllSerial = GetControl<Button>("DeletAllSerial");
            // The cast throws InvalidCastException if Action holds a different type, so this form
            // only works with an IniSerialPanelAction. Every control must already be fetched
            // above, because the subscriptions below use them.
            IniSerialPanelAction action = (IniSerialPanelAction)Action;
            __hotkey1.Execute += new EventHandler(action.DoChangeFocus);
            SerialGrid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.DoRowMouseEnter);
            MultInputSerial.Click += new EventHandler(action.DoMultAddSerial);
            DeletAllSerial.Click += new EventHandler(action.DoDeleteAllSerials);
        }
    }
}
