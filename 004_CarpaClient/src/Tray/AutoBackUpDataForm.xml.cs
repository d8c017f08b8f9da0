/*
 * Binds a backup settings form on a page control. It stores a hidden flag, folder and path text
 * edits, a data grid, check boxes, and spin editors for day counts, hour, minute, second and
 * report limits. Five controls get handlers: two browse buttons, the delete-database check box,
 * the OK button, which calls NAddJob, and the cancel button.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using CarpaServer.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Tray
{
    public class AutoBackUpDataForm : Form
    {
        internal PageControl pcMain;
        internal HiddenField bflag;
        internal TextEdit txtPain;
        internal DataGrid gridata;
        internal CheckBox bVrfyBackup;
        internal Label WebIsSpeLb;
        internal TextEdit edFolder;
        internal Button btnedFolder;
        internal CheckBox bchlidDirectory;
        internal CheckBox bDelDataBase;
        internal Label lbdayOne;
        internal SpinEdit spDataBaseDay;
        internal Label lbdayTwo;
        internal TextEdit FileExpand;
        internal SpinEdit SpHour;
        internal SpinEdit SpMinute;
        internal SpinEdit SpSecond;
        internal TextEdit bedFolder;
        internal SpinEdit spReportDay;
        internal SpinEdit spReportLine;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            pcMain = GetControl<PageControl>("pcMain");
            bflag = GetControl<HiddenField>("bflag");
            txtPain = GetControl<TextEdit>("txtPain");
            gridata = GetControl<DataGrid>("gridata");
            bVrfyBackup = GetControl<CheckBox>("bVrfyBackup");
            WebIsSpeLb = GetControl<Label>("WebIsSpeLb");
            edFolder = GetControl<TextEdit>("edFolder");
            btnedFolder = GetControl<Button>("btnedFolder");
            bchlidDirectory = GetControl<CheckBox>("bchlidDirectory");
            bDelDataBase = GetControl<CheckBox>("bDelDataBase");
            lbdayOne = GetControl<Label>("lbdayOne");
            spDataBaseDay = GetControl<SpinEdit>("spDataBaseDay");
            lbdayTwo = GetControl<Label>("lbdayTwo");
            FileExpand = GetControl<TextEdit>("FileExpand");
            // Hour, minute and second are separate spin editors, and nothing here combines or
            // validates them.
            SpHour = GetControl<SpinEdit>("SpHour");
            SpMinute = GetControl<SpinEdit>("SpMinute");
            SpSecond = GetControl<SpinEdit>("SpSecond");
            bedFolder = GetControl<TextEdit>("bedFolder");
            // browseButton goes to DoeBrowseForServerFolder, a different handler from the
            // DoBrowseForServerFolder used by btnedFolder.
            Button browseButton = GetControl<Button>("__button1");
            spReportDay = GetControl<SpinEdit>("spReportDay");
            spReportLine = GetControl<SpinEdit>("spReportLine");
            btnOk = GetControl<Button>("btnOk");
            // The cancel control is requested as CancelButton rather than Button, and it is kept
            // only as a local.
            CancelButton cancelButton = GetControl<CancelButton>("__cancelButton1");
            AutoBackUpDataAction action = (AutoBackUpDataAction)Action;
            btnedFolder.Click += action.DoBrowseForServerFolder;
            // The delete check box reports Click, not a checked-changed event, to doDelDataBase;
            // its related day spinner and labels get no handler here.
            bDelDataBase.Click += action.doDelDataBase;
            browseButton.Click += action.DoeBrowseForServerFolder;
            btnOk.Click += action.NAddJob;
            cancelButton.Click += action.DoCancel;
        }
    }
}
