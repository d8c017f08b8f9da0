/*
 * Holds configurable column names for the product, color, size, quantity, price, discount,
 * conversion and tax roles of a row, so each role can point at a differently named column. Every
 * name is stored and returned in lower case, because setters lowercase the incoming value and
 * getters lowercase it again. For example, setting QtyField to "Qty" stores and returns "qty". The
 * class is marked Serializable, so an instance can be kept wherever serialized state is stored.
 */
using System;

namespace Galbenia.XiWa.Script
{
    [Serializable]
    public class DressSettings
    {
        /// <summary>
        /// The backing fields always hold lower-case text in the shown code, since only the
        /// constructor literals and the lowercasing setters assign them.
        /// </summary>
        private string ptypeIdField;
        private string pfullnameField;
        private string colorIdField;
        private string colorNameField;
        private string sizeIdField;
        private string sizeNameField;
        private string qtyField;
        private string priceField;
        private string discountField;
        private string vipDiscountField;
        private string taxRateField;
        private string convertField;
        private string totalField;
        private string bargainTotalField;
        private string discountPriceField;
        private string discountTotalField;
        private string taxTotalField;
        private string taxPriceField;
        private string tax_TotalField;

        /// <summary>
        /// Defaults are the plain lower-case column names, so a caller only needs to set the roles
        /// whose column is named differently. TaxTotalField and Tax_TotalField default to two
        /// distinct columns, taxtotal and tax_total.
        /// </summary>
        public DressSettings()
        {
            ptypeIdField = "ptypeid";
            pfullnameField = "fullname";
            colorIdField = "colorid";
            colorNameField = "colorname";
            sizeIdField = "sizeid";
            sizeNameField = "sizename";
            qtyField = "qty";
            priceField = "price";
            discountField = "discount";
            vipDiscountField = "vipdiscount";
            taxRateField = "taxrate";
            convertField = "convert";
            totalField = "total";
            bargainTotalField = "bargaintotal";
            discountPriceField = "discountprice";
            discountTotalField = "discounttotal";
            taxTotalField = "taxtotal";
            taxPriceField = "taxprice";
            tax_TotalField = "tax_total";
        }

        /// <summary>
        /// Every property below follows the same pattern: the getter returns the lowercased field,
        /// and the setter calls value.ToLower(). Assigning null therefore throws
        /// NullReferenceException before the assignment, so the old name stays in place.
        /// </summary>
        public string PtypeIdField
        {
            get { return ptypeIdField.ToLower(); }
            set { ptypeIdField = value.ToLower(); }
        }

        public string PfullnameField
        {
            get { return pfullnameField.ToLower(); }
            set { pfullnameField = value.ToLower(); }
        }

        public string ColorIdField
        {
            get { return colorIdField.ToLower(); }
            set { colorIdField = value.ToLower(); }
        }

        public string ColorNameField
        {
            get { return colorNameField.ToLower(); }
            set { colorNameField = value.ToLower(); }
        }

        public string SizeIdField
        {
            get { return sizeIdField.ToLower(); }
            set { sizeIdField = value.ToLower(); }
        }

        public string SizeNameField
        {
            get { return sizeNameField.ToLower(); }
            set { sizeNameField = value.ToLower(); }
        }

        public string QtyField
        {
            get { return qtyField.ToLower(); }
            set { qtyField = value.ToLower(); }
        }

        public string PriceField
        {
            get { return priceField.ToLower(); }
            set { priceField = value.ToLower(); }
        }

        public string DiscountField
        {
            get { return discountField.ToLower(); }
            set { discountField = value.ToLower(); }
        }

        /// <summary>
        /// Kept apart from DiscountField, because its default is the vipdiscount column, not
        /// discount.
        /// </summary>
        public string VipDiscountField
        {
            get { return vipDiscountField.ToLower(); }
            set { vipDiscountField = value.ToLower(); }
        }

        public string TaxRateField
        {
            get { return taxRateField.ToLower(); }
            set { taxRateField = value.ToLower(); }
        }

        /// <summary>
        /// Only names the column, which is convert by default; no conversion happens in this class.
        /// </summary>
        public string ConvertField
        {
            get { return convertField.ToLower(); }
            set { convertField = value.ToLower(); }
        }

        public string TotalField
        {
            get { return totalField.ToLower(); }
            set { totalField = value.ToLower(); }
        }

        public string BargainTotalField
        {
            get { return bargainTotalField.ToLower(); }
            set { bargainTotalField = value.ToLower(); }
        }

        public string DiscountPriceField
        {
            get { return discountPriceField.ToLower(); }
            set { discountPriceField = value.ToLower(); }
        }

        public string DiscountTotalField
        {
            get { return discountTotalField.ToLower(); }
            set { discountTotalField = value.ToLower(); }
        }

        public string TaxTotalField
        {
            get { return taxTotalField.ToLower(); }
            set { taxTotalField = value.ToLower(); }
        }

        public string TaxPriceField
        {
            get { return taxPriceField.ToLower(); }
            set { taxPriceField = value.ToLower(); }
        }

        /// <summary>
        /// Distinct from TaxTotalField despite the similar name. Mixing up the two reads taxtotal
        /// where tax_total was meant, or the reverse.
        /// </summary>
        public string Tax_TotalField
        {
            get { return tax_TotalField.ToLower(); }
            set { tax_TotalField = value.ToLower(); }
        }
    }
}
