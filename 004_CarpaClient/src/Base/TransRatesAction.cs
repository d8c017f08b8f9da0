/*
 * Shows transfer rates in a paged grid, where the only handler of its own, doOk, closes the form.
 */
using System;



using System.Windows;

using System.Windows.Controls;

using Carpa.Collections;

using CarpaClient.Plug;

using CarpaServer.Base.Proxy;


using Galbenia.Windows.Common;

using Galbenia.Windows.Controls;


using Galbenia.Windows.Gaml;
using SelneFen.Base;



namespace CarpaClient.Base

{
    public class TransRatesAction : ReportBasePager<TransRatesForm, TransRatesServiceProxy>

    {

        public override void Initialize()

        {

            base.Initialize();

          

        }

        public void doOk(object sender, EventArgs e)

        {

            // Closes the form without saving or returning any data.
            this.Form.Close();
        }

        public TransRatesAction(TransRatesForm form)

            : base(form)

        {

        }



        public TransRatesAction()

        {

        }



        protected override TransRatesForm CreateForm()

        {

            return GamlReader.LoadForm<TransRatesForm>("Base/TransRates.gaml");

        }
    }

}
