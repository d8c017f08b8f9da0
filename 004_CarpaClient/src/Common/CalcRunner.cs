namespace CarpaClient.Common
{
    /// <summary>
    /// Unit conversions of a bill row: urate is how many base units one unit of the row holds.
    /// </summary>
    public static class CalcRunner
    {
        /// <summary>
        /// The quantity in base units: 2 boxes at urate 12 give 24.
        /// </summary>
        public static decimal CalcBaseQty(decimal qty, decimal urate)
        {
            return qty * urate;
        }

        /// <summary>
        /// The price of one base unit: 12.00 a box at urate 12 gives 1.00.
        /// </summary>
        public static decimal CalcBasePrice(decimal price, decimal urate)
        {
            return price / urate;
        }
    }
}
