using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaServer.Bill.Proxy;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Bill
{
    /// <summary>
    /// The logic of a goods bill behind its page (BaseBill, OrderBill, ItemSaleBill and their
    /// kinds): the bill's model, the checks its save runs (Validator), the bill service, and
    /// the flags the page keeps while the bill is edited.
    /// </summary>
    public abstract class GoodsBill
    {
        private BillWebServiceProxy _billWebService;

        protected GoodsBill(IBillBasePage<GoodsBasePageAction> billBase, BillModel model)
        {
            BillBase = billBase;
            BillModel = model;
            proFinDetails = new ArrayList();
        }

        /// <summary>The page that shows the bill.</summary>
        public IBillBasePage<GoodsBasePageAction> BillBase { get; private set; }

        /// <summary>The bill's header and rows.</summary>
        public BillModel BillModel { get; private set; }

        /// <summary>The action of the bill's page.</summary>
        public GoodsBasePageAction Action
        {
            get { return BillBase.Action; }
        }

        /// <summary>The form of the bill's page.</summary>
        public GoodsBasePageForm Form
        {
            get { return Action.Form; }
        }

        /// <summary>The page's data of the bill (what the page service loaded).</summary>
        public IHashObject Data
        {
            get { return BillBase.Data; }
        }

        /// <summary>The bill service the checks and the page call.</summary>
        public BillWebServiceProxy BillWebService
        {
            get { return _billWebService ?? (_billWebService = new BillWebServiceProxy()); }
        }

        /// <summary>The checks the bill's save runs, in order, built for the current save state.</summary>
        internal abstract List<GoodsValidation> Validator { get; }

        /// <summary>The data the form shows (the page sets it when a bill is loaded or cleared).</summary>
        public IHashObject FormData { get; set; }

        /// <summary>The title of the bill's page, and the help topic it opens.</summary>
        public string FormTitle { get; set; }

        public string HelpItem { get; set; }

        /// <summary>The kind of bill the page edits.</summary>
        public BillType BillType { get; set; }

        /// <summary>The settlement mode the bill was loaded with.</summary>
        public int initBalance { get; set; }

        /// <summary>The rows of a production bill's finished goods, and the next row number they take.</summary>
        public IList proFinDetails { get; set; }

        public int proFinUpNum { get; set; }

        /// <summary>Flags the page keeps while the bill is edited.</summary>
        public bool gridChangeStatus { get; set; }

        public bool isGridClickCell { get; set; }

        public bool isTcChangeCell { get; set; }

        public bool isInitialized { get; set; }

        public bool OrderModiDly { get; set; }

        public bool isSwitchTotalChecked { get; set; }

        public bool IsSelectBillType { get; set; }

        public bool isDateChecked { get; set; }

        public bool isNextSaveBill { get; set; }

        public bool isCopyPhysical { get; set; }

        public bool hasAttach { get; set; }

        public int lastOrNext { get; set; }

        /// <summary>The client of the bill's last save (null until the bill is saved); the print's end reads it.</summary>
        public PassBillClient passBill { get; private set; }

        /// <summary>Posts the bill: its checks run, then it is saved posted.</summary>
        public void BillPass()
        {
            passBill = new PassBillClient(this);
            passBill.BillPass();
        }

        /// <summary>Saves the bill as a draft, after its checks.</summary>
        public void BillDraft()
        {
            passBill = new PassBillClient(this);
            passBill.BillDraft();
        }
    }
}
