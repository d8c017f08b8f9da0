/*
 * Builds a JSON table that says, for each voucher type, whether each of nine base-info selector
 * controls is visible and what label it shows. The private constructor first fills every type with
 * the same defaults, found by reflection over VchType. constructSource then overwrites single
 * entries through the AnalyzeProp overloads, and a later call wins when it hits the same type and
 * control. Callers share one instance through CreateInstance and read or change the table through
 * PropertiesObject. ClearInstance drops that instance, so the next CreateInstance rebuilds
 * defaults and overrides from scratch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Reflection;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CarpaServer.Common.Proxy;
using SelneFen;
using CarpaClient;

namespace SelneFen.Custom {
    /// <summary>
    /// Shared singleton: the constructor is private, so CreateInstance is the only way to get an
    /// instance.
    /// </summary>
    public class BaseInfoSelectorSource {

        /// <summary>
        /// The field is volatile so that the unlocked first null check in CreateInstance sees a
        /// fully built instance published by another thread.
        /// </summary>
        private static volatile BaseInfoSelectorSource _instance = null;
        private static readonly Object lockHelper = new Object();

        /// <summary>
        /// Keys are VchType field names; each value is a JArray of nine objects in the order of
        /// exsitSelectorNames, with string properties controlname, visible ("0"/"1"),
        /// matchbasictype and name.
        /// </summary>
        private JObject _propertiesObject;

        /// <summary>
        /// The getter returns the live JObject, not a copy, so edits by any caller are seen by
        /// every other holder of the singleton until ClearInstance.
        /// </summary>
        public JObject PropertiesObject {
            get { return _propertiesObject; }
            set { _propertiesObject = value; }
        }

        /// <summary>
        /// This list and the three below are parallel: index j in each describes the same control.
        /// AnalyzeProp finds a control by its position here, so all four lists must keep the same
        /// length and order.
        /// </summary>
        private IList exsitSelectorNames = new List<string> { "Ktype2", "Btype", "Etype", "Dtype", "LendAtype", "GatherBtype", "Ktype", "Ztype", "Zctype" };

        /// <summary>
        /// Default visibility per control, as 0/1. For example, index 0 ("Ktype2") starts hidden
        /// and index 6 ("Ktype") starts visible.
        /// </summary>
        private IList defaultVisible = new List<int> { 0, 1, 1, 1, 0, 0, 1, 0, 0 };

        /// <summary>
        /// Copied as strings into the matchbasictype property of each default entry; no later call
        /// changes them.
        /// </summary>
        private IList defaultMatchbasictype = new List<int> { 5, 3, 4, 6, 1, 3, 5, 10, 17 };

        /// <summary>
        /// Default labels. They are replaced per voucher type when AnalyzeProp is given a string.
        /// </summary>
        private IList defaultNames = new List<string> { "发货仓库", "购买单位", "经手人", "部门", "出入库类型", "结算单位", "发货仓库", "库存类型", "装车信息" };

        /// <summary>
        /// Group passed together to AnalyzeProp so one call hides the Ktype control for all of
        /// these types before their Btype labels are set.
        /// </summary>
        private VchType[] ExpenseVchtypes = 
            new[] { VchType.RECEIVING_VCHTYPE , VchType.COLLECTION_VCHTYPE, VchType.PAYMENT_VCHTYPE, 
                    VchType.INVENTORY_VCHTYPE, VchType.PURCHASEQCCHK_VCHTYPE, VchType.SALEQCHK_VCHTYPE, 
                    VchType.PURCHASEORDER_VCHTYPE, VchType.SALESORDER_VCHTYPE, VchType.PURCHASEORDERQCCHK_VCHTYPE, 
                    VchType.SALEORDERQCCHK_VCHTYPE, VchType.SALE_VCHTYPE, VchType.SALESORDER_RETURN_VCHTYPE,
                    VchType.SALESQC_RETURN_VCHTYPE, VchType.PURCHASEORDER_RETURN_VCHTYPE, VchType.PURCHASEQC_RETURN_VCHTYPE,
                    VchType.PURCHASERETURN_VCHTYPE, VchType.SALERETURN_VCHTYPE};

        /// <summary>
        /// The ask-price and quotation types share Ktype, Btype and Dtype settings; only their
        /// Etype labels differ.
        /// </summary>
        private VchType[] AskQuoteVchtypes = new[] { VchType.ASK_PRICE_VCHTYPE, VchType.QUOTATION_VCHTYPE };

        /// <summary>
        /// These types all hide Btype; their warehouse labels are set one by one afterwards.
        /// </summary>
        private VchType[] ChangeVchtypes = new[] {VchType.ALLOTDATA_VCHTYPE, VchType.ALLOT_VCHTYPE, VchType.ASSEMBLE_VCHTYPE };

        /// <summary>
        /// The order matters: AnalyzeProp looks up the arrays that BuildOriginalJSON adds. If
        /// constructSource ran first, the lookup would find no array.
        /// </summary>
        private BaseInfoSelectorSource() {
            this._propertiesObject = new JObject();
            BuildOriginalJSON();
            constructSource();
        }

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops two threads that both saw null from each building one.
        /// </summary>
        public static BaseInfoSelectorSource CreateInstance() {
            if (_instance == null)
                lock (lockHelper)
                    if (_instance == null)
                        _instance = new BaseInfoSelectorSource();
            return _instance;
        }

        /// <summary>
        /// Not locked. Later CreateInstance calls build a new table, which drops any changes made
        /// through PropertiesObject, while references already handed out keep the old object.
        /// </summary>
        public static void ClearInstance() {
            _instance = null;
        }

        /// <summary>
        /// Applies per-type overrides on top of the defaults. When the same type and control are
        /// touched twice with the same kind of value, the later call wins, as with
        /// CASHALLOTBOX_VCHTYPE Ktype2, which is named "仓库" at 258 and then "发货仓库" at 260.
        /// </summary>
        private void constructSource() {

            // Runs before the per-type Btype calls below; those change only names or Btype
            // visibility, so Ktype stays hidden for every type in ExpenseVchtypes.
            AnalyzeProp(ExpenseVchtypes, "Ktype", false);

            AnalyzeProp(VchType.RECEIVING_VCHTYPE, "Btype", "付款单位");
            AnalyzeProp(VchType.COLLECTION_VCHTYPE, "Btype", "收款单位");
            AnalyzeProp(VchType.PAYMENT_VCHTYPE, "Btype", "收费单位");
            // A bool value changes only visibility; a string value changes only the label and
            // leaves visibility at its default.
            AnalyzeProp(VchType.INVENTORY_VCHTYPE, "Btype", false);

            AnalyzeProp(VchType.PURCHASEQCCHK_VCHTYPE, "Btype", "付款单位");
            AnalyzeProp(VchType.SALEQCHK_VCHTYPE, "Btype", false);

            AnalyzeProp(VchType.PURCHASEORDER_VCHTYPE, "Btype", "供货单位");
            AnalyzeProp(VchType.SALESORDER_VCHTYPE, "Btype", "收购单位");

            AnalyzeProp(VchType.PURCHASEORDERQCCHK_VCHTYPE, "Btype", false);
            AnalyzeProp(VchType.SALEORDERQCCHK_VCHTYPE, "Btype", false);

            AnalyzeProp(VchType.SALE_VCHTYPE, "Btype", false);

            AnalyzeProp(VchType.SALESORDER_RETURN_VCHTYPE, "Btype", "往来单位");
            AnalyzeProp(VchType.SALESQC_RETURN_VCHTYPE, "Btype", "往来单位");
            AnalyzeProp(VchType.PURCHASEORDER_RETURN_VCHTYPE, "Btype", "往来单位");
            AnalyzeProp(VchType.PURCHASEQC_RETURN_VCHTYPE, "Btype", "往来单位");

            AnalyzeProp(VchType.PURCHASERETURN_VCHTYPE, "Btype", false);
            AnalyzeProp(VchType.SALERETURN_VCHTYPE, "Btype", false);

            // Btype, Ktype and Dtype are hidden here, and the other six controls keep their
            // defaults.
            AnalyzeProp(VchType.RAPSISSUE_VCHTYPE, "Btype", false);
            AnalyzeProp(VchType.RAPSISSUE_VCHTYPE, "Ktype", false);
            AnalyzeProp(VchType.RAPSISSUE_VCHTYPE, "Dtype", false);

            // Dtype is already visible by default, so the explicit true changes nothing at present
            // and only fixes the value if the defaults change.
            AnalyzeProp(VchType.SBALLOT_VCHTYPE, "Ktype", "要货仓库");
            AnalyzeProp(VchType.SBALLOT_VCHTYPE, "Btype", false);
            AnalyzeProp(VchType.SBALLOT_VCHTYPE, "Dtype", true);

            AnalyzeProp(VchType.DEFAULTSBALLOT_VCHTYPE, "Ktype", "配送仓库");
            // Ktype2 starts hidden with its default label, so it needs both a label call and a
            // visibility call. Traced: label becomes "要货仓库" and visible goes from "0" to "1".
            AnalyzeProp(VchType.DEFAULTSBALLOT_VCHTYPE, "Ktype2", "要货仓库");
            AnalyzeProp(VchType.DEFAULTSBALLOT_VCHTYPE, "Ktype2", true);
            AnalyzeProp(VchType.DEFAULTSBALLOT_VCHTYPE, "Dtype", true);
            AnalyzeProp(VchType.DEFAULTSBALLOT_VCHTYPE, "Btype", false);

            AnalyzeProp(VchType.UNSBALLOT_VCHTYPE, "Ktype", "收货仓库");
            AnalyzeProp(VchType.UNSBALLOT_VCHTYPE, "Ktype2", "退货仓库");
            AnalyzeProp(VchType.UNSBALLOT_VCHTYPE, "Ktype2", true);
            AnalyzeProp(VchType.UNSBALLOT_VCHTYPE, "Dtype", true);
            AnalyzeProp(VchType.UNSBALLOT_VCHTYPE, "Btype", false);



            // The array overload applies the same value to both types in AskQuoteVchtypes.
            AnalyzeProp(AskQuoteVchtypes, "Ktype", false);
            AnalyzeProp(AskQuoteVchtypes, "Btype", "往来单位");
            AnalyzeProp(AskQuoteVchtypes, "Dtype", "部门全名");

            AnalyzeProp(VchType.ASK_PRICE_VCHTYPE, "Etype", "询价人");
            AnalyzeProp(VchType.QUOTATION_VCHTYPE, "Etype", "报价人");

            AnalyzeProp(ChangeVchtypes, "Btype", false);

            // Allot types use Ktype for the receiving warehouse and the normally hidden Ktype2 for
            // the sending one.
            AnalyzeProp(VchType.ALLOTDATA_VCHTYPE, "Ktype", "收货仓库");
            AnalyzeProp(VchType.ALLOTDATA_VCHTYPE, "Ktype2", "发货仓库");
            AnalyzeProp(VchType.ALLOTDATA_VCHTYPE, "Ktype2", true);

            AnalyzeProp(VchType.ALLOT_VCHTYPE, "Ktype", "收货仓库");
            AnalyzeProp(VchType.ALLOT_VCHTYPE, "Ktype2", "发货仓库");
            AnalyzeProp(VchType.ALLOT_VCHTYPE, "Ktype2", true);

            AnalyzeProp(VchType.ASSEMBLE_VCHTYPE, "Ktype", "发货仓库");

            AnalyzeProp(VchType.ASSEMBLERETURN_VCHTYPE, "Btype", "加工单位");
            AnalyzeProp(VchType.ASSEMBLERETURN_VCHTYPE, "Ktype", "发货仓库");
            AnalyzeProp(VchType.ASSEMBLEREGRESS_VCHTYPE, "Btype", "加工单位");
            AnalyzeProp(VchType.ASSEMBLEREGRESS_VCHTYPE, "Ktype", "入货仓库");

            // An array created inline works the same as the named group fields.
            AnalyzeProp(new[] { VchType.PAYMENTFORINVOICE_VCHTYPE, VchType.COLLECTIONFORINVOICE_VCHTYPE }, "Ktype", false);
            AnalyzeProp(new[] { VchType.PAYMENTFORINVOICE_VCHTYPE, VchType.COLLECTIONFORINVOICE_VCHTYPE }, "Btype", "开票单位");
            AnalyzeProp(new[] { VchType.PAYMENTFORINVOICE_VCHTYPE, VchType.COLLECTIONFORINVOICE_VCHTYPE }, "Etype", "开票人");
            AnalyzeProp(new[] { VchType.PAYMENTFORINVOICE_VCHTYPE, VchType.COLLECTIONFORINVOICE_VCHTYPE }, "Dtype", false);

            AnalyzeProp(new[] { VchType.PURCHASEINVOICE_VCHTYPE, VchType.PURCHASEINVOICERETURN_VCHTYPE }, "Btype", "购买单位");
            AnalyzeProp(VchType.PURCHASEINVOICE_RETURN_VCHTYPE, "Btype", "收货单位");
            AnalyzeProp(VchType.PURCHASEINVOICE_RETURN_VCHTYPE, "Ktype", "发货仓库");
            AnalyzeProp(VchType.SALEINVOICE_VCHTYPE, "Btype", "发货单位");
            AnalyzeProp(VchType.SALEINVOICE_VCHTYPE, "Ktype", "收货仓库");
            AnalyzeProp(VchType.SALEINVOICE_RETURN_VCHTYPE, "Btype", "交货单位");
            AnalyzeProp(VchType.SALEINVOICE_RETURN_VCHTYPE, "Ktype", "收货仓库");
            AnalyzeProp(VchType.SALEINVOICERETURN_VCHTYPE, "Btype", "收货单位");
            AnalyzeProp(VchType.SALEINVOICERETURN_VCHTYPE, "Ktype", "发货仓库");
            AnalyzeProp(VchType.ASSETCONVERT_VCHTYPE, "Btype", "往来单位");
            AnalyzeProp(VchType.ASSETCONVERT_VCHTYPE, "Ktype", "收货仓库");
            // LendAtype (index 4) starts hidden, so the label alone would not show it; the next
            // call sets visible "1".
            AnalyzeProp(VchType.ASSETCONVERT_VCHTYPE, "LendAtype", "会计科目");
            AnalyzeProp(VchType.ASSETCONVERT_VCHTYPE, "LendAtype", true);

            AnalyzeProp(VchType.ASSETINVENTORY_VCHTYPE, "Btype", "收货单位");
            AnalyzeProp(VchType.ASSETINVENTORY_VCHTYPE, "Ktype", "发货仓库");
            AnalyzeProp(VchType.ASSETINVENTORY_VCHTYPE, "LendAtype", "会计科目");
            AnalyzeProp(VchType.ASSETINVENTORY_VCHTYPE, "LendAtype", true);

            AnalyzeProp(VchType.INVENTORYQCCHK_VCHTYPE, "Ktype", "发货仓库");
            AnalyzeProp(VchType.INVENTORYQCCHK_VCHTYPE, "Btype", false);

            AnalyzeProp(VchType.INVENTORYQCCHK_RETURN_VCHTYPE, "Ktype", "收货仓库");
            AnalyzeProp(VchType.INVENTORYQCCHK_RETURN_VCHTYPE, "Btype", false);

            AnalyzeProp(VchType.CONSIGNMENT_RETURN_VCHTYPE, "Btype", "代销单位");
            AnalyzeProp(VchType.CONSIGNMENT_RETURN_VCHTYPE, "Ktype", false);
            AnalyzeProp(VchType.CONSIGNMENT_RETURN_VCHTYPE, "Dtype", false);

            AnalyzeProp(VchType.CONSIGNMENT_VCHTYPE, "Btype", "发货单位");
            AnalyzeProp(VchType.CONSIGNMENT_VCHTYPE, "Ktype", false);
            AnalyzeProp(VchType.CONSIGNMENT_VCHTYPE, "Dtype", false);

            AnalyzeProp(VchType.RETAIL_RETURN_VCHTYPE, "Btype", "发货单位");
            // Ztype (index 7) is hidden by default and shown only for the retail types here and
            // below.
            AnalyzeProp(VchType.RETAIL_RETURN_VCHTYPE, "Ztype", true);
            AnalyzeProp(VchType.RETAIL_RETURN_VCHTYPE, "Ktype", false);
            AnalyzeProp(VchType.RETAIL_RETURN_VCHTYPE, "Dtype", false);

            AnalyzeProp(VchType.RETAIL_VCHTYPE, "Btype", "收货单位");
            AnalyzeProp(VchType.RETAIL_VCHTYPE, "Ztype", true);
            AnalyzeProp(VchType.RETAIL_VCHTYPE, "Ktype", false);
            AnalyzeProp(VchType.RETAIL_VCHTYPE, "Dtype", false);

            AnalyzeProp(VchType.USERBLACK_VCHTYPE, "Btype", "购买单位");
            AnalyzeProp(VchType.USERBLACK_VCHTYPE, "Ktype", "发货仓库");

            AnalyzeProp(VchType.USERWHITE_VCHTYPE, "Btype", "供货单位");
            AnalyzeProp(VchType.USERWHITE_VCHTYPE, "Ktype", "收货仓库");

            // The first three calls apply to both supplier types; the next two give each type its
            // own Ktype2 label.
            AnalyzeProp(new[] { VchType.SUPPLIERBLACK_VCHTYPE, VchType.SUPPLIERWHITE_VCHTYPE }, "Btype", false);
            AnalyzeProp(new[] { VchType.SUPPLIERBLACK_VCHTYPE, VchType.SUPPLIERWHITE_VCHTYPE }, "Ktype", false);
            AnalyzeProp(new[] { VchType.SUPPLIERBLACK_VCHTYPE, VchType.SUPPLIERWHITE_VCHTYPE }, "Ktype2", true);
            AnalyzeProp(VchType.SUPPLIERBLACK_VCHTYPE, "Ktype2", "出库仓库");
            AnalyzeProp(VchType.SUPPLIERWHITE_VCHTYPE, "Ktype2", "收货仓库");


            // The value comes from SysCon and goes in as object. It sets the label if it is a
            // string at runtime, the visibility if it is a bool, and does nothing otherwise.
            AnalyzeProp(new[] { VchType.PURCHASEAPPLY_VCHTYPE, VchType.PURCHASE_JF_VCHTYPE, 
                                VchType.STKTRANSFER_VCHTYPE, VchType.PURCHASEINVOICE_VCHTYPE }, "GatherBtype", SysCon.GatheringBtype);

            AnalyzeProp(VchType.PURCHASEAPPLY_VCHTYPE, "Btype", "购买单位");
            AnalyzeProp(VchType.PURCHASEAPPLY_VCHTYPE, "Ktype", "发货仓库");
            AnalyzeProp(VchType.PURCHASE_JF_VCHTYPE, "Btype", "退货单位");
            AnalyzeProp(VchType.PURCHASE_JF_VCHTYPE, "Ktype", "收货仓库");

            AnalyzeProp(VchType.PURCHASE_PURCHASE_VCHTYPE, "Btype", "收货单位");
            AnalyzeProp(VchType.PURCHASE_PURCHASE_VCHTYPE, "Ktype", "发货仓库");
            AnalyzeProp(VchType.PURCHASE_PURCHASERETURN_VCHTYPE, "Btype", "收货单位");
            AnalyzeProp(VchType.PURCHASE_PURCHASERETURN_VCHTYPE, "Ktype", "发货仓库");
            AnalyzeProp(VchType.PURCHASE_SALE_VCHTYPE, "Btype", "发货单位");
            AnalyzeProp(VchType.PURCHASE_SALE_VCHTYPE, "Ktype", "收货仓库");
            AnalyzeProp(VchType.PURCHASE_SALERETURN_VCHTYPE, "Btype", "发货单位");
            AnalyzeProp(VchType.PURCHASE_SALERETURN_VCHTYPE, "Ktype", "收货仓库");

            AnalyzeProp(VchType.PURCHASE_JUNIORCONSIGNMENT_VCHTYPE, "Btype", "受托单位");
            AnalyzeProp(VchType.PURCHASE_JUNIORCONSIGNMENT_VCHTYPE, "Ktype", "发货仓库");
            AnalyzeProp(VchType.PURCHASE_JUNIORCONSIGNMENT_RETURN_VCHTYPE, "Btype", "结算单位");
            AnalyzeProp(VchType.PURCHASE_JUNIORCONSIGNMENT_RETURN_VCHTYPE, "Ktype", false);
            AnalyzeProp(VchType.PURCHASE_SENIORCONSIGNMENT_VCHTYPE, "Btype", "受托单位");
            AnalyzeProp(VchType.PURCHASE_SENIORCONSIGNMENT_VCHTYPE, "Ktype", false);
            AnalyzeProp(VchType.PURCHASE_SENIORCONSIGNMENT_RETURN_VCHTYPE, "Btype", "供货单位");
            AnalyzeProp(VchType.PURCHASE_SENIORCONSIGNMENT_RETURN_VCHTYPE, "Ktype", "收货仓库");
            AnalyzeProp(VchType.PURCHASE_SUBSCRIBE_VCHTYPE, "Btype", "结算单位");
            AnalyzeProp(VchType.PURCHASE_SUBSCRIBE_VCHTYPE, "Ktype", false);
            AnalyzeProp(VchType.JUNIORCONSIGNMENT_VCHTYPE, "Btype", "发货单位");
            AnalyzeProp(VchType.JUNIORCONSIGNMENT_VCHTYPE, "Ktype", false);

            AnalyzeProp(VchType.PROCESSES_VCHTYPE, "Btype", "加工单位");
            AnalyzeProp(VchType.PROCESSES_VCHTYPE, "Ktype", "入货仓库");

            // Shows Ktype2 for all four types at once; the per-type calls below add labels, and
            // for STKTRANSFER_ALLOT_VCHTYPE they set visibility again.
            AnalyzeProp(new[] { VchType.STKTRANSFER_VCHTYPE, VchType.STKTRANSFER_RETURN_VCHTYPE, 
                                VchType.INVENTORYQC_VCHTYPE, VchType.STKTRANSFER_ALLOT_VCHTYPE }, "Ktype2", true);
            AnalyzeProp(VchType.STKTRANSFER_VCHTYPE, "Btype", "往来单位");
            AnalyzeProp(VchType.STKTRANSFER_VCHTYPE, "Ktype", "换入仓库");
            AnalyzeProp(VchType.STKTRANSFER_VCHTYPE, "Ktype2", "换出仓库");
            AnalyzeProp(VchType.STKTRANSFER_RETURN_VCHTYPE, "Btype", "往来单位");
            AnalyzeProp(VchType.STKTRANSFER_RETURN_VCHTYPE, "Ktype", "换出仓库");
            AnalyzeProp(VchType.STKTRANSFER_RETURN_VCHTYPE, "Ktype2", "换入仓库");
            AnalyzeProp(VchType.INVENTORYQC_VCHTYPE, "Btype", false);
            AnalyzeProp(VchType.INVENTORYQC_VCHTYPE, "Ktype", "发货仓库");
            AnalyzeProp(VchType.INVENTORYQC_VCHTYPE, "Ktype2", "入库仓库");
            AnalyzeProp(VchType.STKTRANSFER_ALLOT_VCHTYPE, "Btype", false);
            AnalyzeProp(VchType.STKTRANSFER_ALLOT_VCHTYPE, "Ktype", false);
            AnalyzeProp(VchType.STKTRANSFER_ALLOT_VCHTYPE, "Ktype2", "入库仓库");
            AnalyzeProp(VchType.STKTRANSFER_ALLOT_VCHTYPE, "Ktype2", true);
            AnalyzeProp(VchType.ALLOTSENDBACK_VCHTYPE, "Btype", false);
            AnalyzeProp(VchType.ALLOTSENDBACK_VCHTYPE, "Ktype", false);
            // As with GatherBtype, the effect depends on the runtime type of SysCon.SysBillDist.
            AnalyzeProp(new[] { VchType.PURCHASE_FLOOR_VCHTYPE, VchType.PURCHASEAPPLY_VCHTYPE, VchType.PURCHASEINVOICE_VCHTYPE }, "Zctype", SysCon.SysBillDist);

            // These four calls cover all four cash allot types; the last three lines then override
            // CASHALLOTBOX_VCHTYPE on its own.
            AnalyzeProp(new[] { VchType.CASH_ALLOT_VCHTYPE, VchType.CASH_ALLOTRETURN_VCHTYPE, VchType.CASHALLOTRAY_VCHTYPE, VchType.CASHALLOTBOX_VCHTYPE }, "Ktype", false);
            AnalyzeProp(new[] { VchType.CASH_ALLOT_VCHTYPE, VchType.CASH_ALLOTRETURN_VCHTYPE, VchType.CASHALLOTRAY_VCHTYPE, VchType.CASHALLOTBOX_VCHTYPE }, "Ktype2", true);
            AnalyzeProp(new[] { VchType.CASH_ALLOT_VCHTYPE, VchType.CASH_ALLOTRETURN_VCHTYPE, VchType.CASHALLOTRAY_VCHTYPE, VchType.CASHALLOTBOX_VCHTYPE }, "Ktype2", "仓库");
            AnalyzeProp(new[] { VchType.CASH_ALLOT_VCHTYPE, VchType.CASH_ALLOTRETURN_VCHTYPE, VchType.CASHALLOTRAY_VCHTYPE, VchType.CASHALLOTBOX_VCHTYPE }, "Btype", false);
            AnalyzeProp(VchType.CASHALLOTBOX_VCHTYPE, "Ktype2", "发货仓库");
            AnalyzeProp(VchType.CASHALLOTBOX_VCHTYPE, "Ktype", "收货仓库");
            // Ktype is already visible by default, so this call repeats the default.
            AnalyzeProp(VchType.CASHALLOTBOX_VCHTYPE, "Ktype", true);
        }

        /// <summary>
        /// One default array is added for each public static field of VchType (each enum member),
        /// named after the field. Every type gets its own new JObjects, so changing one type never
        /// affects another. RETAILBACK_VCHTYPE gets no entry.
        /// </summary>
        private void BuildOriginalJSON() {
            Type vchtypeType = typeof(VchType);
            // Reads public static fields. The field name, not its value, becomes the JSON key, so
            // a voucher type's key is its field name.
            FieldInfo[] fieldInfoArray = vchtypeType.GetFields(BindingFlags.Public | BindingFlags.Static);

            foreach (var fieldInfo in fieldInfoArray) {
                if (fieldInfo.Name.Equals("RETAILBACK_VCHTYPE"))
                    continue;
                // The inner loop walks the four parallel lists by the same index, so each entry
                // combines one control's name, visibility, match type and label, all stored as
                // strings.
                JArray ja = new JArray();
                for (int j = 0; j < exsitSelectorNames.Count; j++) {
                    JObject jo = new JObject();
                    jo.Add(new JProperty("controlname", exsitSelectorNames[j].ToString()));
                    jo.Add(new JProperty("visible", defaultVisible[j].ToString()));
                    jo.Add(new JProperty("matchbasictype", defaultMatchbasictype[j].ToString()));
                    jo.Add(new JProperty("name", defaultNames[j].ToString()));
                    ja.Add(jo);
                }
                // JObject.Add throws on a duplicate key; field names of one type are unique, so
                // each name is added once.
                _propertiesObject.Add(fieldInfo.Name, ja);
            }

        }

        /// <summary>
        /// Applies the same value to each type in order; a repeated type in the array is simply
        /// overwritten with the same value.
        /// </summary>
        private void AnalyzeProp(VchType[] types, string controlname, object value) {
            foreach (var type in types) {
                AnalyzeProp(type, controlname, value);
            }
        }

        private void AnalyzeProp(VchType vchtype, string controlname, object value) {

            // The key is vchtype.ToString(), which must equal a field name added by
            // BuildOriginalJSON for the lookup to find an array.
            JArray ja1 = _propertiesObject[vchtype.ToString()] as JArray;
            // controlname must be one of the nine names in exsitSelectorNames. Otherwise IndexOf
            // returns -1 and the indexer on the next lines throws.
            int index = ((IList<string>)exsitSelectorNames).IndexOf(controlname);
            // Only bool and string values have an effect: true/false becomes "1"/"0" in visible, a
            // string replaces name, and any other value leaves the entry unchanged.
            if (value is bool) {
                (ja1[index] as JObject)["visible"] = (bool)value ? "1" : "0";
            } else if (value is string) {
                (ja1[index] as JObject)["name"] = value.ToString();
            }
        }
    }
}
