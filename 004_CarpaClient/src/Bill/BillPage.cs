using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaClient.Bill
{
    /// <summary>
    /// A goods bill page as GoodsPage declares itself besides its BillPage base.
    /// </summary>
    public interface IGoodsPage
    {
    }

    /// <summary>
    /// The base of the goods bill pages (GoodsPage and its kinds): the page owns the action that
    /// opens its form (ShowBillHelper runs page.Action.ExecuteMDI()), the bill logic its kind
    /// creates (AdjectiveLogic) and its own page service S.
    /// </summary>
    public abstract class BillPage<S> : IBillBasePage<GoodsBasePageAction>
        where S : WebServiceProxy
    {
        private readonly GoodsBasePageAction _pageAction;
        private GoodsBill _goodsBill;
        private S _selfService;

        protected BillPage()
        {
            _pageAction = new GoodsBasePageAction { TargetPageAction = this };
        }

        GoodsBasePageAction IBillBasePage<GoodsBasePageAction>.Action
        {
            get { return _pageAction; }
        }

        /// <summary>The bill logic of the page, created once from its kind's AdjectiveLogic.</summary>
        public GoodsBill GoodsBill
        {
            get { return _goodsBill ?? (_goodsBill = AdjectiveLogic); }
        }

        /// <summary>Creates the bill logic (and its model) of the page's kind.</summary>
        protected abstract GoodsBill AdjectiveLogic { get; }

        /// <summary>The page's own service.</summary>
        protected S SelfService
        {
            get { return _selfService ?? (_selfService = Activator.CreateInstance<S>()); }
        }

        /// <summary>The parameters the page was opened with.</summary>
        public IHashObject PageParams
        {
            get { return _pageAction.PageParams; }
        }

        /// <summary>The values the page service gave the form.</summary>
        public IHashObject ServerContext
        {
            get { return _pageAction.ServerContext; }
        }

        /// <summary>The bill the page service loaded for the form.</summary>
        public IHashObject Data
        {
            get { return _pageAction.ServerContext; }
        }

        /// <summary>Runs when the form has its server context, before it shows.</summary>
        public virtual void Initialize()
        {
        }
    }
}
