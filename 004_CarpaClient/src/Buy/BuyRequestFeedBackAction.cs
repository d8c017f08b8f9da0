using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Buy.Proxy;

namespace CarpaClient.Buy
{
    /// <summary>
    /// The dialog of the buy request handling page (BuyRequestPlanSolveAction): with otype 3 it
    /// takes the feedback text, with otype 6 the employee the requests are assigned to; the page
    /// reads the one it asked for when the dialog closes with OK.
    /// </summary>
    public class BuyRequestFeedBackAction : PageAction<BuyRequestFeedBackForm, BuyRequestFeedBackServiceProxy>
    {
        public BuyRequestFeedBackAction(BuyRequestFeedBackForm form) : base(form) { }

        public BuyRequestFeedBackAction() { }

        protected override BuyRequestFeedBackForm CreateForm()
        {
            return GamlReader.LoadForm<BuyRequestFeedBackForm>("Buy/BuyRequestFeedBack.gaml");
        }

        private bool IsAssign
        {
            get { return PageParams.GetValue<int>("otype") == 6; }
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.feedback.IsVisible = !IsAssign;
            Form.etypeid.IsVisible = IsAssign;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            Form.DoOk();
        }
    }
}
