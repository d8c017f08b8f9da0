/*
 * Page action for the ShowStypeInfo page. It loads its form from PriceProtect/ShowStypeInfo.gaml
 * when none is supplied and otherwise defers to the base PageAction; the select button handler has
 * no body.
 */
using System;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

using CarpaServer.PriceProtect.Proxy;

namespace CarpaClient.PriceProtect
{
    public class ShowStypeInfoAction : PageAction<ShowStypeInfoForm, ShowStypeInfoServiceProxy>
    {
        public ShowStypeInfoAction(ShowStypeInfoForm form)
            : base(form)
        {
        }

        public ShowStypeInfoAction()
        {
        }

        protected override ShowStypeInfoForm CreateForm()
        {
            return GamlReader.LoadForm<ShowStypeInfoForm>("PriceProtect/ShowStypeInfo.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        #region UI Method

        public void doBtnSelectClick(object sender, EventArgs e)
        {

        }


        #endregion
    }
}
