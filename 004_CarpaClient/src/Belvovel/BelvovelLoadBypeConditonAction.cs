/*
 * Shows a condition dialog built from its GAML layout and adds no setup beyond the base page;
 * confirming just closes it with OK, so the entered values stay on the form for whoever handles
 * that result.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Belvovel.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.WdShop;
using CarpaClient.Base;

namespace CarpaClient.Belvovel
{
    public class BelvovelLoadBypeConditonAction : PageAction<BelvovelLoadBypeConditonForm, BelvovelLoadBypeConditonServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            
        }
        internal void doConfirm(object sender, EventArgs e)
        {
            // Nothing is validated or saved here before closing.
            Form.DoOk();
        }
        public BelvovelLoadBypeConditonAction(BelvovelLoadBypeConditonForm form)
            : base(form)
        {
        }

        public BelvovelLoadBypeConditonAction()
        {
        }


        protected override BelvovelLoadBypeConditonForm CreateForm()
        {
            return GamlReader.LoadForm<BelvovelLoadBypeConditonForm>("Belvovel/BelvovelLoadBypeConditon.gaml");
        }
    }
}
