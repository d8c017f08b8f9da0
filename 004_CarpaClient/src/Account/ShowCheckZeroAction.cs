/*
 * A small dialog that returns a checkbox state as 0 or 1. doConfirm writes that number under
 * "value" both into FormParams and into a new DataSource, then closes the form with Ok.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using Carpa.Net;

using CarpaClient;
using CarpaServer.Account.Proxy;
using ToggleButton = System.Windows.Controls.Primitives.ToggleButton;

namespace CarpaClient.Account
{
    public class ShowCheckZeroAction : PageAction<ShowCheckZeroForm, ShowCheckZeroServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // IsChecked is a nullable bool. true converts to 1, and false or an unset state
            // converts to 0.
            this.Form.FormParams["value"] = Convert.ToInt32(((ToggleButton)this.Form.chk).IsChecked);

            IHashObject _data = new HashObject();
            _data["value"] = Convert.ToInt32(((ToggleButton)this.Form.chk).IsChecked);
            this.Form.DataSource = _data;

            // DoOk runs last, so both places already hold the value when the form closes.
            this.Form.DoOk();
        }

        #region ctor

        public ShowCheckZeroAction(ShowCheckZeroForm form)
            : base(form)
        {
        }

        public ShowCheckZeroAction()
        { 
        }

        protected override ShowCheckZeroForm CreateForm()
        {
            return (ShowCheckZeroForm)GamlReader.LoadForm<ShowCheckZeroForm>("Account/ShowCheckZero.gaml");
        }
        #endregion
    }
}
