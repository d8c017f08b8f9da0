/*
 * Runs a small dialog. The check box switches the level field between a locked value and free
 * entry. Confirming copies the form's saved values into PageParams and then closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using System.Windows.Controls.Primitives;

namespace CarpaClient.Common {
    public class AcItemLevealAction : PageAction<AcItemLevealForm, AcItemLevealServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }

        public void CheckAll(object sender, EventArgs e)
        {
            // When checked, the field is disabled and set to "10". When unchecked, it is enabled
            // again and reset to "1", so a typed value is replaced either way.
            Form.Leveal.IsEnabled = Form.LevealCheck.IsChecked ?  false : true;
            Form.Leveal.Text = Form.LevealCheck.IsChecked ?  "10" : "1";
        }

        public void doConfirm(object sender, EventArgs e) {
            IHashObject data = Form.SaveData();
            // The values are copied into PageParams before DoOk, so they are already there when
            // the dialog closes.
            data.CopyTo(PageParams);
            Form.DoOk();
        }

        public AcItemLevealAction(AcItemLevealForm form) : base(form) { }

        public AcItemLevealAction() : base() { }

         
        protected override AcItemLevealForm CreateForm() {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AcItemLevealForm>("Common/AcItemLeveal.gaml");
        }
    }
}
