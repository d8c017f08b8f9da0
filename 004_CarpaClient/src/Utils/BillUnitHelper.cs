/*
 * Works out the auxiliary unit of measure for a bill row. It returns the unit id, name and rate,
 * the unit code, and a readable conversion text. GetUnitField seeds defaults and picks the source
 * field names from the bill type through GetField. Each Set* helper then prefers a munit* value
 * already on the row and otherwise reads the bill-type field. Bill types are grouped into buy,
 * sale and stock families.
 */
using CarpaClient.Vch;
using CarpaServer.Common.Proxy;
using Carpa.Collections;

namespace CarpaClient.Utils
{
    public class BillUnitHelper
    {

        /// <summary>
        /// Example: with munit "box", munitrate 12.5000 and unit "pcs", conversionrelationship is
        /// "1 box = 12.5 pcs". The "0.########" format drops the trailing zeros.
        /// </summary>
        public IHashObject GetUnitField(GoodsBillUI pack, IHashObject rowData)
        {
            IHashObject result = new HashObject();
            InitData(result);
            // Index 0 holds the unit-id field, 1 the name field and 2 the rate field, matching the
            // three calls below.
            string[] datefields = GetField(pack.BillType);
            SetMUnitIdPropert(result, rowData, datefields[0]);
            SetMUnitNamePropert(result, rowData, datefields[1]);
            SetMUnitRatePropert(result, rowData, datefields[2]);
            SetMUnitCodePropert(result, rowData, pack.BillType);

            // The rate is read back as a decimal with 1 as its default. The base unit comes from
            // the row's own unit field.
            result["conversionrelationship"] = string.Format("1 {0} = {1} {2}", result.GetValue<string>("munit", ""), result.GetValue<decimal>("munitrate", 1).ToString("0.########"), rowData.GetValue<string>("unit", ""));
            return result;
        }

        /// <summary>
        /// A munitid already on the row is copied as-is. Otherwise the bill-type field is read with
        /// "0" as the fallback.
        /// </summary>
        private void SetMUnitIdPropert(IHashObject result, IHashObject rowData, string datefield)
        {
            if (rowData.ContainsKey("munitid"))
            {
                result["munitid"] = rowData["munitid"];
            }
            else result["munitid"] = rowData.GetValue<string>(datefield, "0");
        }

        private void SetMUnitNamePropert(IHashObject result, IHashObject rowData, string datefield)
        {
            if (rowData.ContainsKey("munit"))
            {
                result["munit"] = rowData["munit"];
            }
            else result["munit"] = rowData.GetValue<string>(datefield, "");
        }

        /// <summary>
        /// A row munitrate is copied without conversion; only the fallback path reads it as a
        /// decimal, defaulting to 1.
        /// </summary>
        private void SetMUnitRatePropert(IHashObject result, IHashObject rowData, string datefield)
        {
            if (rowData.ContainsKey("munitrate"))
            {
                result["munitrate"] = rowData["munitrate"];
            }
            else result["munitrate"] = rowData.GetValue<decimal>(datefield, 1);
        }

        /// <summary>
        /// Only BUY_INPUT and SALE_OUTPUT map to a code field (buymunitcode or salemunitcode); any
        /// other bill type leaves the field name empty.
        /// </summary>
        private void SetMUnitCodePropert(IHashObject result, IHashObject rowData, CarpaServer.Common.Proxy.BillType billtype)
        {
            if (rowData.ContainsKey("munitcode"))
            {
                result["munitcode"] = rowData["munitcode"];
            }
            else {
                string datefield = string.Empty;
                if (billtype == BillType.BUY_INPUT) datefield = "buymunitcode";
                else if (billtype == BillType.SALE_OUTPUT) datefield = "salemunitcode";                
                result["munitcode"] = rowData.GetValue<string>(datefield, string.Empty);
            }
        }

        /// <summary>
        /// Bill types in none of the three groups keep empty field names, so the Set* helpers fall
        /// back to their GetValue defaults.
        /// </summary>
        private string[] GetField(CarpaServer.Common.Proxy.BillType billtype)
        {
            string[] result = { "", "", "" };
            if (billtype == BillType.BUY_INPUT || billtype == BillType.BUY_REJECT || billtype == BillType.SHOP || billtype == BillType.S_CHECK_DEMOLITION || billtype == BillType.S_CHECK_ASSEMBLY || billtype == BillType.S_CHECK_FLIT_IN || billtype == BillType.S_CHECK_FLIT_OUT || billtype == BillType.S_CHECK || billtype == BillType.PROVIDER_RETURN || billtype == BillType.PURCHASE_QUOTATION || billtype == BillType.TALLY || billtype == BillType.SAL_CONTRACT || billtype == BillType.TALLY_GO || billtype == BillType.BUY_DELIVERY_COST || billtype == BillType.PROVIDER_RESHIPMENT || billtype == BillType.BUY_HOLD)
            {
                result[0] = "buyunitid";
                result[1] = "buyunitname";
                result[2] = "buymunitrate";
            }
            else if (billtype == BillType.SALE_OUTPUT || billtype == BillType.SALE_REJECT || billtype == BillType.BORROW_STOCK || billtype == BillType.SALE_SALEMUSTER || billtype == BillType.SALE_LOAN || billtype == BillType.SALE_LOAN_REJECT || billtype == BillType.OFFER_PURCHASE_BACK || billtype == BillType.OFFER_WAYMEND || billtype == BillType.SALE_STORECOST || billtype == BillType.SAL_CHANGE || billtype == BillType.PRIVATE_SALES || billtype == BillType.MARKETING_ORGANIZATION || billtype == BillType.REPAIR_WX || billtype == BillType.CRM_MAINTAIN || billtype == BillType.SHOPING_DELIVERY_COST || billtype == BillType.TALLY_RETURN || billtype == BillType.CRM_CONSULT || billtype == BillType.SALE_DELIVERY_COST || billtype == BillType.CRM_CONSULT_BACK || billtype == BillType.SALE_HOLD)
            {
                result[0] = "saleunitid";
                result[1] = "saleunitname";
                result[2] = "salemunitrate";
            }
            else if (billtype == BillType.STORAGE_DELIVERY || billtype == BillType.STORAGE_RECEIPT || billtype == BillType.CHECK_DEMOLITION || billtype == BillType.CHECK_ASSEMBLY || billtype == BillType.STORAGE_OVERFLOW || billtype == BillType.STORAGE_BREAKAGE || billtype == BillType.CHECK_FLIT_IN || billtype == BillType.CHECK_FLIT_OUT || billtype == BillType.CHECK || billtype == BillType.HOLD)
            {
                result[0] = "stockunitid";
                result[1] = "stockunitname";
                result[2] = "stockmunitrate";
            }
            return result;
        }

        /// <summary>
        /// Seeds id 0, empty name and rate 1. The Set* calls in GetUnitField then overwrite all
        /// three.
        /// </summary>
        public void InitData(IHashObject re)
        {
            re["munitid"] = 0;
            re["munit"] = "";
            re["munitrate"] = 1;
        }
    }
}
