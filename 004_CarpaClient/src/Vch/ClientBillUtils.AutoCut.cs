// Written after RetailBillSettingAction (its two rounding settings) for RetailHelper.CalcTotal.
using System;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The retail bill's automatic rounding of the amount due (零头处理).
    /// </summary>
    public static partial class ClientBillUtils
    {
        /// <summary>
        /// The amount due after the automatic rounding that the retail settings hold: "retailzero"
        /// (抹零, the part below the unit is dropped) or "retailqz" (取整, rounded to the unit),
        /// each 0 when off and else the 1-based index of the unit list, 0.1 for the first entry
        /// and ten times more for each next one. With both off the total is returned as it is.
        /// </summary>
        public static decimal GetAutoCutTotal(decimal total)
        {
            int zero, qz;
            int.TryParse(Convert.ToString(SysData.GetSysData("retailzero")), out zero);
            int.TryParse(Convert.ToString(SysData.GetSysData("retailqz")), out qz);
            int index = zero > 0 ? zero : qz;
            if (index <= 0) return total;
            decimal unit = 0.1M;
            for (int i = 1; i < index; i++) unit *= 10;
            decimal units = total / unit;
            units = zero > 0 ? System.Math.Truncate(units) : System.Math.Round(units, MidpointRounding.AwayFromZero);
            return units * unit;
        }
    }
}
