using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Vch.Extensions;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using SelneFen.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The base of the money bills (gather, pay, expense, capital transfer, fixed-asset bills, ...)
    /// that menus open (LIMIT_SALE_VCHTYPE, LIMIT_PAY_VCHTYPE, LIMIT_EXPENSE, ...): the twin of
    /// GoodsBillAction over a money bill's form and service (MoneyBillExtension's
    /// MoneyBillAction&lt;TForm, TService&gt;), with the steps its bill kinds override.
    /// </summary>
    public abstract partial class MoneyBillAction<TForm, TService> : BillBaseAction<TForm, TService>
        where TForm : Form
        where TService : MoneyBillServiceProxy
    {
        private GoodsBillUI pack;

        protected MoneyBillAction()
        {
        }

        protected MoneyBillAction(TForm form)
            : base(form)
        {
        }

        /// <summary>
        /// The bill's controls, built once as GoodsBillAction builds its own: the audit flag comes
        /// from the page's "billstate".
        /// </summary>
        public override GoodsBillUI Pack
        {
            get
            {
                if (pack != null)
                {
                    return pack;
                }
                pack = new GoodsBillUI(Form)
                {
                    _auditFlag = ServerContext["billstate"] != null && (BillState)ServerContext["billstate"] == BillState.已复核
                };
                pack.AuditValue = pack._auditFlag ? 1 : 0;
                return pack;
            }
        }

        /// <summary>
        /// Set when a row of the grid was loaded from an order (MoneyBillExtension,
        /// SetControlAvailabilityWhenLoadedOrderBill): the header that identifies the order is locked.
        /// </summary>
        public bool FromOrderBill { get; set; }

        /// <summary>
        /// The step after a draft is bound; the bill kinds override it and call this first.
        /// </summary>
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
        }

        public virtual void _doRefresh()
        {
        }

        /// <summary>Sets the controls' state for the bill's state; each bill kind sets its own.</summary>
        public virtual void _refreshUI()
        {
        }

        /// <summary>The bill kind's own handling of a change of currency.</summary>
        protected virtual void CurrencyChangeCustom(object sender, EventArgs e)
        {
        }

        /// <summary>The check before a save: the header of the bill.</summary>
        protected virtual bool doSaveCheck(Bill data)
        {
            return CursorControl.CheckHead(data, this.Pack);
        }

        public void dobtnPrintRecord(object sender, EventArgs e)
        {
            AppBillUtils.dobtnPrintRecord(Pack);
        }

        /// <summary>
        /// The exchange rate is editable only with foreign currency on and a currency other than
        /// the base one (cid "1"), as GoodsBillAction's RateVisible.
        /// </summary>
        public void RateVisible()
        {
            IHashObject ht = Pack.Currency == null ? null : (IHashObject)Pack.Currency.SelectedItem;
            if (ht != null)
            {
                Pack.ExchangeRate.IsEnabled = (SysData.IsForeignCurrency && ht["cid"].ToString().Trim() != "1");
                Pack.ExchangeRate.IsReadOnly = (!SysData.IsForeignCurrency && ht["cid"].ToString().Trim() != "1");
            }
        }
    }
}
