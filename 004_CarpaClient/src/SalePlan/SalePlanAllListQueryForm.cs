/*
 * Fetches the title label, the scheme panel, grid and buttons, and the Planlist and status
 * drop-downs into fields, then casts Action to SalePlanAllListQueryAction and routes only the
 * unnamed button's clicks to doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.SalePlan
{
    public partial class SalePlanAllListQueryForm : Form
    {
        protected override void InitializeAction()
        {

            this.lbtitle = base.GetControl<Label>("lbtitle");
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.Planlist = base.GetControl<DropDownEdit>("Planlist");
            this.status = base.GetControl<DropDownEdit>("status");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            // The confirm button is looked up by its generated name and kept in a local, so the
            // form holds no field for it.
            Button __button1 = base.GetControl<Button>("__button1");

            SalePlanAllListQueryAction _action = (SalePlanAllListQueryAction)this.Action;
            __button1.Click += new EventHandler(_action.doConfirm);
        }
    }
}
