/*
 * Backs a dialog for editing a bill's etype, dtype, number and summary. Initialize prepares the
 * loaded form by locking fields according to page parameters and narrowing the dtype selector.
 * DoOK copies the form's saved values for those four fields back into the form's page parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Common;

namespace CarpaClient.Report
{
    public class ModifyBillAction : PageAction<ModifyBillForm, CarpaServer.Report.Proxy.ModifyBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            IniForm();
        }

        internal void DoOK(object sender, EventArgs e)
        {
            // Only these four keys are copied from the data SaveData returns; any other field it
            // holds is not written to PageParams.
            IHashObject userdefine = this.Form.SaveData();
            this.Form.PageParams["etypeid"] = userdefine.GetValue<string>("etypeid");
            this.Form.PageParams["dtypeid"] = userdefine.GetValue<string>("dtypeid");
            this.Form.PageParams["number"] = userdefine.GetValue<string>("number");
            this.Form.PageParams["summary"] = userdefine.GetValue<string>("summary");
        }

        void IniForm()
        {
            // The dtype selector is disabled when vchtype is one of the seven listed values; every
            // other vchtype leaves it enabled.
            if (this.PageParams.GetValue<int>("vchtype") == 100
                || this.PageParams.GetValue<int>("vchtype") == 101
                || this.PageParams.GetValue<int>("vchtype") == 125
                || this.PageParams.GetValue<int>("vchtype") == 50
                || this.PageParams.GetValue<int>("vchtype") == 51
                || this.PageParams.GetValue<int>("vchtype") == 180
                || this.PageParams.GetValue<int>("vchtype") == 181)
            {
                this.Form.dtype.IsEnabled = false;
            }
            //经手人处理
            if (this.PageParams.GetValue<int>("iChange") == 1)
            {
                this.Form.etype.IsEnabled = false;
            }
            // The mode returned by FindSelector is cloned first, so IsSale is removed from the
            // copy that is assigned to this form's dtype selector rather than from the object
            // FindSelector returned.
            GraspControls.Tc.SelectorMode mode = Tc.GraspSelectorManager.FindSelector("dtype", "dtypenonew").Clone();
            mode.Units.Remove(GraspControls.Tc.SelectorUnit.IsSale);
            this.Form.dtype.Mode = mode;
        }

        public ModifyBillAction(ModifyBillForm form)
            : base(form)
        {
        }
        public ModifyBillAction() : base() { }

        protected override ModifyBillForm CreateForm()
        {
            return GamlReader.LoadForm<ModifyBillForm>("Report/ModifyBill.gaml");
        }
    }
}
