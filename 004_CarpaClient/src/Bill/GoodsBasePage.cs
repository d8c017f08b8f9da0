using Carpa.Collections;
using CarpaServer.Bill.Proxy;
using Galbenia.Windows.Controls;

namespace CarpaClient.Bill
{
    /// <summary>
    /// A goods bill page (GoodsPage and its kinds), as the bill's logic (GoodsBill), its checks
    /// and the forms it opens see it; TAction is the action of its form.
    /// </summary>
    public interface IBillBasePage<TAction> where TAction : PageAction
    {
        /// <summary>The action of the page's form.</summary>
        TAction Action { get; }

        /// <summary>The page's data of the bill.</summary>
        IHashObject Data { get; }

        /// <summary>The logic of the bill the page shows.</summary>
        GoodsBill GoodsBill { get; }
    }

    /// <summary>
    /// The form of a goods bill page.
    /// </summary>
    public class GoodsBasePageForm : Form
    {
    }

    /// <summary>
    /// The action of a goods bill page's form: the form, the page it belongs to
    /// (TargetPageAction), the bill's state and the bill service.
    /// </summary>
    public class GoodsBasePageAction : PageAction<GoodsBasePageForm, BillWebServiceProxy>
    {
        private GoodsBillState _goodsBillState;

        /// <summary>The form (the page hands its own form to the action it creates).</summary>
        public new GoodsBasePageForm Form
        {
            get { return base.Form; }
            set { SetForm(value); }
        }

        /// <summary>The bill page that owns this form.</summary>
        public IBillBasePage<GoodsBasePageAction> TargetPageAction { get; set; }

        /// <summary>The state of the bill (how it was opened, what is being done, how it is saved).</summary>
        public GoodsBillState GoodsBillState
        {
            get { return _goodsBillState ?? (_goodsBillState = new GoodsBillState()); }
            set { _goodsBillState = value; }
        }

        /// <summary>The price mode of the page's grids ("R", "I", "S", ...; empty: the bill type's own).</summary>
        public string cmode { get; set; }
    }
}
