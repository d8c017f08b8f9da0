/*
 * Hides header controls on a goods bill form according to a configured list of names, limited to
 * the names each bill type allows to be hidden. OperatorBillHeadAuthority reads the bill type from
 * its GoodsBillUI, builds the matching BillHeadAuthorityBase subclass around the UI's form, and
 * passes the hidden list to it. Each subclass holds only its own array of allowed control names
 * and forwards to the shared doSetVisible in the base class. doSetVisible hides a control only
 * when its name is both in the configured list and in that array, and the form has a control with
 * that name. Bill types with no matching case get no subclass, so nothing on their form is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Carpa.Collections;

namespace CarpaClient.Vch
{
    //control operator's visible
    public class OperatorBillHeadAuthority
    {
        /// <summary>
        /// Supplies both the bill type that picks the subclass and the form whose controls get
        /// hidden; both are read again on every SetBillHead call.
        /// </summary>
        private GoodsBillUI pack;

        /// <summary>
        /// Only stores the reference; nothing is read from it until SetBillHead runs.
        /// </summary>
        public OperatorBillHeadAuthority(GoodsBillUI _pack)
        {
            pack = _pack;
        }

        /// <summary>
        /// use to set configuration bill head
        /// </summary>
        public void SetBillHead(IList hiddenList)
        {
            // A fresh subclass is built on every call, so nothing from an earlier call carries
            // over except the visibility already set on the form's controls.
            BillHeadAuthorityBase baseObject = CreateBillHeadInterface(pack.BillType);
            // A bill type with no case in the switch yields null, and the hidden list is then
            // ignored for that form.
            if (baseObject == null) return;
            baseObject.SetHeadByConfig(hiddenList);
        }

        /// <summary>
        /// Maps each known bill type to the subclass whose name array lists the header controls
        /// that may be hidden on that bill's form, and passes the UI's current form to it.
        /// </summary>
        private BillHeadAuthorityBase CreateBillHeadInterface(BillType billType)
        {
            BillHeadAuthorityBase baseObject = null;

            switch (billType)
            {
                // A sale order bill type and its return type both use the same sale-order name
                // array.
                case BillType.SALE_ORDER:
                    baseObject = new SaleOrderBillHeadAuthority(pack.Form);
                    break;
                case BillType.SALE:
                    baseObject = new SaleBillHeadAuthority(pack.Form);
                    break;
                case BillType.BUY_ORDER:
                    baseObject = new BuyOrderBillHeadAuthority(pack.Form);
                    break;
                case BillType.BUY:
                    baseObject = new BuyBillHeadAuthority(pack.Form);
                    break;
                case BillType.PACKING:
                    baseObject = new PacketBillHeadAuthority(pack.Form);
                    break;
                case BillType.REPAIR_RECEIVE:
                    baseObject = new RepairReceiveBillHeadAuthority(pack.Form);
                    break;
                case BillType.REPAIR_SELF:
                    baseObject = new RepairSelfBillHeadAuthority(pack.Form);
                    break;
                case BillType.REPAIR_GETBACK:
                    baseObject = new RepairGetBackBillHeadAuthority(pack.Form);
                    break;
                case BillType.REPAIR_CHANGE:
                    baseObject = new RepairChangeBillHeadAuthority(pack.Form);
                    break;
                case BillType.REPAIR_SEND:
                    baseObject = new RepairSendBillHeadAuthority(pack.Form);
                    break;
                case BillType.REPAIR_SENDBACK:
                    baseObject = new RepairSendBackBillHeadAuthority(pack.Form);
                    break;
                case BillType.REPAIR_CALL:
                    baseObject = new RepairCallBillHeadAuthority(pack.Form);
                    break;
                case BillType.REPAIR_GOTO:
                    baseObject = new RepairGoToBillHeadAuthority(pack.Form);
                    break;
                case BillType.REPAIR_ALLOTIN:
                    baseObject = new RepairAllotInBillHeadAuthority(pack.Form);
                    break;
                case BillType.REPAIR_ALLOTOUT:
                    baseObject = new RepairAllotOutBillHeadAuthority(pack.Form);
                    break;
                case BillType.REPAIR_ALLOT:
                    baseObject = new RepairAllotBillHeadAuthority(pack.Form);
                    break;
                // Return and confirm types reuse the subclass of their base bill type, so they
                // share its name array; a name added to SaleBillHeadAuthority's array becomes
                // hideable on sale, sale return and sale confirm forms.
                case BillType.SALE_RETURN:
                    baseObject = new SaleBillHeadAuthority(pack.Form);
                    break;
                case BillType.SALE_ORDER_RETURN:
                    baseObject = new SaleOrderBillHeadAuthority(pack.Form);
                    break;
                case BillType.BUY_RETURN:
                    baseObject = new BuyBillHeadAuthority(pack.Form);
                    break;
                // Like sale return, a sale confirm form is treated exactly as a sale form for
                // hiding.
                case BillType.SALE_CONFIRM:
                    baseObject = new SaleBillHeadAuthority(pack.Form);
                    break;
            }
            // Stays null when none of the cases above matched.
            return baseObject;
        }



    }

    /// <summary>
    /// Subclasses differ only in their name array; the filtering and hiding logic is all here so
    /// that every bill type applies the configured list the same way.
    /// </summary>
    public abstract class BillHeadAuthorityBase
    {
        /// <summary>
        /// Each implementation is expected to pass its own name array and form to doSetVisible.
        /// </summary>
        public abstract void SetHeadByConfig(IList hiddenList);

        /// <summary>
        /// Goes through the configured list once; each entry is checked against arrName, then
        /// looked up on the form by name, then hidden. Duplicates in the list just hide the same
        /// control again. Example: for a sale bill, entries "Tel" and "LinkMan" hide the Tel
        /// control if the form has it, while LinkMan is skipped because the sale array does not
        /// contain it.
        /// </summary>
        protected void doSetVisible(string[] arrName, Form form, IList hiddenList)
        {
            string c;

            Control ctrl;
            // The foreach casts each element to IHashObject, so an element of another type makes
            // the cast throw and stops the loop, leaving controls after it untouched. An empty
            // list hides nothing.
            foreach (IHashObject ho in hiddenList)
            {
                // The entry's "hiddenname" value is the control name to hide; it must match both
                // the array entry and the name the form finds the control by.
                c = ho.GetValue<string>("hiddenname");
                
                // Names outside this bill type's array are ignored even if such a control exists
                // on the form, so the array acts as the limit on what the configuration can hide.
                if (!IsExistsControl(arrName, c)) continue;

                // A name that is allowed but has no control on the current form is skipped rather
                // than failing, so one array can list controls that only some form layouts
                // contain.
                ctrl = form.FindControl<Control>(c);
                if (ctrl == null) continue;
                // This method only ever sets IsVisible to false; a control hidden by an earlier
                // call stays hidden when a later list no longer names it.
                ctrl.IsVisible = false;
            }
        }

        /// <summary>
        /// verify control name is exists
        /// </summary>
        /// <param name="arrName">control name list</param>
        /// <param name="hiddenName">hidden control name</param>
        /// <returns></returns>
        private bool IsExistsControl(string[] arrName, string hiddenName)
        {
            // String == compares exactly and case-sensitively, so "entrycode" in the configuration
            // would not match "entryCode". A null hiddenName matches nothing here, since no array
            // entry is null, and so returns false.
            foreach (string name in arrName)
            {
                if (name == hiddenName) return true;
            }



            // Reached when the name is absent from the array or the array is empty; the caller
            // then skips that entry.
            return false;
        }

        /// <summary>
        /// Returns the DataField of the control when it is one of the four editor types checked
        /// below, testing them in order; any other control type gives an empty string.
        /// </summary>
        private string GetControlDataField(Control c)
        {
            string dataField = string.Empty;
            // Each branch casts only after the matching type test, so exactly one branch can
            // supply the value.
            if (c is TextEdit) { dataField = ((TextEdit)c).DataField; }
            else if (c is XWSelectorEdit) { dataField = ((XWSelectorEdit)c).DataField; }
            else if (c is NumberEdit) { dataField = ((NumberEdit)c).DataField; }
            else if (c is DateLimitEdit) { dataField = ((DateLimitEdit)c).DataField; }
            return dataField;
        }

    }


    /// <summary>
    /// Used for sale orders and sale order returns; its array adds the order-specific totals and
    /// account selectors to the common currency and note fields.
    /// </summary>
    public class SaleOrderBillHeadAuthority : BillHeadAuthorityBase
    {
        private Form form;
        /// <summary>
        /// This array holds the same fourteen names as BuyOrderBillHeadAuthority's, so a change to
        /// one is not reflected in the other.
        /// </summary>
        private string[] controlsName = new string[]{"Currency",
                                                     "ExchangeRate",
                                                     "Tel",
                                                     "GoodsNumber",
                                                     "PackWay",
                                                     "WayBillcode",
                                                     "Explain",
                                                     "Comment",
                                                     "entryCode",
                                                     "preTotal",
                                                     "Atype",
                                                     "TotalInmoney",
                                                     "NTotalInmoney",
                                                     "MultAtypeSelect" };
        /// <summary>
        /// Keeps the form for SetHeadByConfig, which the caller runs right after construction.
        /// </summary>
        public SaleOrderBillHeadAuthority(Form _form)
        {
            form = _form;
        }

        public override void SetHeadByConfig(IList hiddenList)
        {
            doSetVisible(controlsName, form, hiddenList);
        }
    }


    /// <summary>
    /// Used for sale, sale return and sale confirm forms; its array has no order totals but adds
    /// AlertDay, Contrast, costSaleCheck and edAddress.
    /// </summary>
    public class SaleBillHeadAuthority : BillHeadAuthorityBase
    {
        private Form form;
        /// <summary>
        /// Thirteen names that a configured hidden list may hide on sale-type forms.
        /// </summary>
        private string[] controlsName = new string[]{
                                                     "Currency",
                                                     "ExchangeRate",
                                                     "AlertDay",
                                                     "WayBillcode",
                                                     "Tel",
                                                     "GoodsNumber",
                                                     "PackWay",
                                                     "Explain",
                                                     "Comment",
                                                     "Contrast",
                                                     "entryCode",
                                                     "costSaleCheck",
                                                     "edAddress"
                                                     };
        public SaleBillHeadAuthority(Form _form)
        {
            form = _form;
        }

        public override void SetHeadByConfig(IList hiddenList)
        {
            doSetVisible(controlsName, form, hiddenList);
        }
    }


    /// <summary>
    /// Used only for buy orders; its allowed names match the sale-order list exactly.
    /// </summary>
    public class BuyOrderBillHeadAuthority : BillHeadAuthorityBase
    {
        private Form form;
        private string[] controlsName = new string[]{
                                                     "Currency",
                                                     "ExchangeRate",
                                                     "Tel",
                                                     "GoodsNumber",
                                                     "PackWay",
                                                     "WayBillcode",
                                                     "Explain",
                                                     "Comment",
                                                     "entryCode",
                                                     "preTotal",
                                                     "Atype",
                                                     "TotalInmoney",
                                                     "NTotalInmoney",
                                                     "MultAtypeSelect" };
        public BuyOrderBillHeadAuthority(Form _form)
        {
            form = _form;
        }

        public override void SetHeadByConfig(IList hiddenList)
        {
            doSetVisible(controlsName, form, hiddenList);
        }
    }


    /// <summary>
    /// Used for buy and buy return forms, with a shorter list than sales: only currency, alert day,
    /// notes, Contrast and entryCode.
    /// </summary>
    public class BuyBillHeadAuthority : BillHeadAuthorityBase
    {
        private Form form;
        private string[] controlsName = new string[]{
                                                     "Currency",
                                                     "ExchangeRate",
                                                     "AlertDay",
                                                     "Explain",
                                                     "Comment",
                                                     "Contrast",
                                                     "entryCode"
                                                    };
        public BuyBillHeadAuthority(Form _form)
        {
            form = _form;
        }

        public override void SetHeadByConfig(IList hiddenList)
        {
            doSetVisible(controlsName, form, hiddenList);
        }
    }

    /// <summary>
    /// Used for packing bills; besides the notes it allows hiding the separate outgoing and
    /// incoming entryCode controls instead of a single entryCode.
    /// </summary>
    public class PacketBillHeadAuthority : BillHeadAuthorityBase
    {
        private Form form;
        /// <summary>
        /// No currency or exchange-rate names appear here, so those controls cannot be hidden on a
        /// packing form.
        /// </summary>
        private string[] controlsName = new string[]{
                                                     "Explain",
                                                     "Comment",
                                                     "entryCodeOut",
                                                     "entryCodeIn"
                                                    };
        public PacketBillHeadAuthority(Form _form)
        {
            form = _form;
        }

        public override void SetHeadByConfig(IList hiddenList)
        {
            doSetVisible(controlsName, form, hiddenList);
        }
    }


    /// <summary>
    /// Used for repair receive bills; its array adds the three contact fields to currency and
    /// notes.
    /// </summary>
    public class RepairReceiveBillHeadAuthority : BillHeadAuthorityBase
    {
        private Form form;
        /// <summary>
        /// Same seven names as the get-back, change and call arrays; each is a separate copy.
        /// </summary>
        private string[] controlsName = new string[]{
                                                     "Currency",
                                                     "ExchangeRate",
                                                     "LinkMan",
                                                     "LinkTel",
                                                     "LinkAddr",
                                                     "Explain",
                                                     "Comment"
                                                    };
        public RepairReceiveBillHeadAuthority(Form _form)
        {
            form = _form;
        }

        public override void SetHeadByConfig(IList hiddenList)
        {
            doSetVisible(controlsName, form, hiddenList);
        }
    }


    /// <summary>
    /// Used for self repair bills; like packing it has the out/in entryCode pair, but also allows
    /// hiding currency and exchange rate.
    /// </summary>
    public class RepairSelfBillHeadAuthority : BillHeadAuthorityBase
    {
        private Form form;
        private string[] controlsName = new string[]{
                                                     "Currency",
                                                     "ExchangeRate",
                                                     "Explain",
                                                     "Comment",
                                                     "entryCodeOut",
                                                     "entryCodeIn"
                                                    };
        public RepairSelfBillHeadAuthority(Form _form)
        {
            form = _form;
        }

        public override void SetHeadByConfig(IList hiddenList)
        {
            doSetVisible(controlsName, form, hiddenList);
        }
    }


    /// <summary>
    /// Used for repair get-back bills, with the same allowed contact, currency and note names as
    /// repair receive.
    /// </summary>
    public class RepairGetBackBillHeadAuthority : BillHeadAuthorityBase
    {
        private Form form;
        private string[] controlsName = new string[]{
                                                     "Currency",
                                                     "ExchangeRate",
                                                     "LinkMan",
                                                     "LinkTel",
                                                     "LinkAddr",
                                                     "Explain",
                                                     "Comment"
                                                    };
        public RepairGetBackBillHeadAuthority(Form _form)
        {
            form = _form;
        }

        public override void SetHeadByConfig(IList hiddenList)
        {
            doSetVisible(controlsName, form, hiddenList);
        }
    }


    /// <summary>
    /// Used for repair change bills; the allowed names are again the seven contact, currency and
    /// note fields.
    /// </summary>
    public class RepairChangeBillHeadAuthority : BillHeadAuthorityBase
    {
        private Form form;
        private string[] controlsName = new string[]{
                                                     "Currency",
                                                     "ExchangeRate",
                                                     "LinkMan",
                                                     "LinkTel",
                                                     "LinkAddr",
                                                     "Explain",
                                                     "Comment"
                                                    };
        public RepairChangeBillHeadAuthority(Form _form)
        {
            form = _form;
        }

        public override void SetHeadByConfig(IList hiddenList)
        {
            doSetVisible(controlsName, form, hiddenList);
        }
    }


    /// <summary>
    /// Used for repair send bills; no contact fields, but a single entryCode can be hidden.
    /// </summary>
    public class RepairSendBillHeadAuthority : BillHeadAuthorityBase
    {
        private Form form;
        private string[] controlsName = new string[]{
                                                     "Currency",
                                                     "ExchangeRate",
                                                     "Explain",
                                                     "Comment",
                                                     "entryCode"
                                                    };
        public RepairSendBillHeadAuthority(Form _form)
        {
            form = _form;
        }

        public override void SetHeadByConfig(IList hiddenList)
        {
            doSetVisible(controlsName, form, hiddenList);
        }
    }


    /// <summary>
    /// Used for repair send-back bills; the smallest repair list, with only currency, exchange rate
    /// and the two note fields.
    /// </summary>
    public class RepairSendBackBillHeadAuthority : BillHeadAuthorityBase
    {
        private Form form;
        private string[] controlsName = new string[]{
                                                     "Currency",
                                                     "ExchangeRate",
                                                     "Explain",
                                                     "Comment"
                                                    };
        public RepairSendBackBillHeadAuthority(Form _form)
        {
            form = _form;
        }

        public override void SetHeadByConfig(IList hiddenList)
        {
            doSetVisible(controlsName, form, hiddenList);
        }
    }


    /// <summary>
    /// Used for repair call bills, sharing the contact-field list of repair receive.
    /// </summary>
    public class RepairCallBillHeadAuthority : BillHeadAuthorityBase
    {
        private Form form;
        private string[] controlsName = new string[]{
                                                     "Currency",
                                                     "ExchangeRate",
                                                     "LinkMan",
                                                     "LinkTel",
                                                     "LinkAddr",
                                                     "Explain",
                                                     "Comment"
                                                    };
        public RepairCallBillHeadAuthority(Form _form)
        {
            form = _form;
        }

        public override void SetHeadByConfig(IList hiddenList)
        {
            doSetVisible(controlsName, form, hiddenList);
        }
    }


    /// <summary>
    /// Used for repair go-to bills; the widest repair list, combining contact fields with the
    /// out/in entryCode pair.
    /// </summary>
    public class RepairGoToBillHeadAuthority : BillHeadAuthorityBase
    {
        private Form form;
        private string[] controlsName = new string[]{
                                                     "Currency",
                                                     "ExchangeRate",
                                                     "LinkMan",
                                                     "LinkTel",
                                                     "LinkAddr",
                                                     "Explain",
                                                     "Comment",
                                                     "entryCodeOut",
                                                     "entryCodeIn"
                                                    };
        public RepairGoToBillHeadAuthority(Form _form)
        {
            form = _form;
        }

        public override void SetHeadByConfig(IList hiddenList)
        {
            doSetVisible(controlsName, form, hiddenList);
        }
    }


    /// <summary>
    /// Used for repair allot-in bills; same five names as repair send.
    /// </summary>
    public class RepairAllotInBillHeadAuthority : BillHeadAuthorityBase
    {
        private Form form;
        private string[] controlsName = new string[]{
                                                     "Currency",
                                                     "ExchangeRate",
                                                     "Explain",
                                                     "Comment",
                                                     "entryCode"
                                                    };
        public RepairAllotInBillHeadAuthority(Form _form)
        {
            form = _form;
        }

        public override void SetHeadByConfig(IList hiddenList)
        {
            doSetVisible(controlsName, form, hiddenList);
        }
    }


    /// <summary>
    /// Used for repair allot-out bills, with the same five allowed names as allot-in.
    /// </summary>
    public class RepairAllotOutBillHeadAuthority : BillHeadAuthorityBase
    {
        private Form form;
        private string[] controlsName = new string[]{
                                                     "Currency",
                                                     "ExchangeRate",
                                                     "Explain",
                                                     "Comment",
                                                     "entryCode"
                                                    };
        public RepairAllotOutBillHeadAuthority(Form _form)
        {
            form = _form;
        }

        public override void SetHeadByConfig(IList hiddenList)
        {
            doSetVisible(controlsName, form, hiddenList);
        }
    }


    /// <summary>
    /// Used for repair allot bills; same five names as the allot-in and allot-out arrays.
    /// </summary>
    public class RepairAllotBillHeadAuthority : BillHeadAuthorityBase
    {
        private Form form;
        private string[] controlsName = new string[]{
                                                     "Currency",
                                                     "ExchangeRate",
                                                     "Explain",
                                                     "Comment",
                                                     "entryCode"
                                                    };
        public RepairAllotBillHeadAuthority(Form _form)
        {
            form = _form;
        }

        public override void SetHeadByConfig(IList hiddenList)
        {
            doSetVisible(controlsName, form, hiddenList);
        }
    }



}
