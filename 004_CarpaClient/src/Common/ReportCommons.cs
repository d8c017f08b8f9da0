using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    /// <summary>
    /// The decimals of a form's amounts, as the report and rights pages set them.
    /// </summary>
    public static class ReportCommons
    {
        /// <summary>
        /// The decimals of the form's amounts (its callers' 求金额保留小数): the number editors and
        /// grid number columns whose TypeName names a kind of number (Qty, Price, Total, Discount,
        /// Tax, ExchangeRate, Percentage, TranslateRate) keep the decimals configured for it.
        /// </summary>
        public static void SetReportField(Form form)
        {
            foreach (IControl control in form.Controls)
            {
                NumberEdit edit = control as NumberEdit;
                DigitType digitType;
                if (edit != null && TryGetDigitType(edit.TypeName, out digitType))
                {
                    edit.DecimalScale = DigitConfig.GetRountDigit(digitType);
                }
                DataGrid grid = control as DataGrid;
                if (grid == null) continue;
                foreach (Column column in grid.Columns)
                {
                    NumberColumn number = column as NumberColumn;
                    if (number != null && TryGetDigitType(number.TypeName, out digitType))
                    {
                        number.DecimalScale = DigitConfig.GetRountDigit(digitType);
                    }
                }
            }
        }

        /// <summary>
        /// The decimals of the form's amounts, as SetReportField sets them (the bill pages' name).
        /// </summary>
        public static void SetReportFields(Form form)
        {
            SetReportField(form);
        }

        static bool TryGetDigitType(string typeName, out DigitType digitType)
        {
            digitType = DigitType.Qty;
            return !string.IsNullOrEmpty(typeName) && Enum.TryParse(typeName, true, out digitType) && Enum.IsDefined(typeof(DigitType), digitType);
        }
    }
}
