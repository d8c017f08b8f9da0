/*
 * Holds the decimal-place counts and rounding modes for quantity, total, cost, price and discount
 * values, plus a digit count for the ratio quantity. They are read once from an IHashObject config
 * in the constructor and exposed through read-only properties. Any key the config lacks keeps its
 * default of 4 digits and Normal rounding, and a null config leaves every default in place. The
 * static Round method applies a digit count and an integer rounding code to a decimal, and the
 * nested RoundMode enum values 0, 1 and 2 are the codes it accepts.
 */
using System;
using Galbenia.Web.Script;

namespace EvteVex.SysUtils {
    /// <summary>
    /// 默认为4位小数点和四舍五入
    /// </summary>
    [Serializable( )]
    public sealed class DataDigits {
        /// <summary>
        /// Defaults of 4 decimal places stay in effect for any key the config does not supply.
        /// </summary>
        private int _Digits_Qty = 4;
        private int _Digits_Total = 4;
        private int _Digits_Cost = 4;
        private int _Digits_Price = 4;
        private int _Digits_Discount = 4;
        private int _Digits_RatioQty = 4;  /*货位系数补差值，数量系数*/

        /// <summary>
        /// Rounding defaults to Normal, which is half away from zero in Round, until a config code
        /// overrides it.
        /// </summary>
        private RoundMode _Digits_QtyRound = RoundMode.Normal;
        private RoundMode _Digits_TotalRound = RoundMode.Normal;
        private RoundMode _Digits_CostRound = RoundMode.Normal;
        private RoundMode _Digits_PriceRound = RoundMode.Normal;
        private RoundMode _Digits_DiscountRound = RoundMode.Normal;
        /// <summary>
        /// 构造函数，用于初始化精度及舍入方式
        /// </summary>
        /// <param name="DigitsConfig"></param>
        public DataDigits( IHashObject DigitsConfig ) {
            // All fields are set here and nowhere else, so an instance does not change after
            // construction.
            SetDigitsConfig( DigitsConfig );
        }
        /// <summary>
        /// 设置精度配置
        /// </summary>
        /// <param name="DigitsConfig"></param>
        private void SetDigitsConfig( IHashObject DigitsConfig ) {
            // A null config is allowed and keeps all defaults.
            if ( DigitsConfig == null )
                return;
            // Each GetValue call passes the current field as its fallback, so an absent key leaves
            // the default untouched.
            _Digits_Qty = DigitsConfig.GetValue<int>( "qty" , _Digits_Qty );
            _Digits_Total = DigitsConfig.GetValue<int>( "price" , _Digits_Total );
            _Digits_Cost = DigitsConfig.GetValue<int>( "cost" , _Digits_Cost );
            _Digits_Price = DigitsConfig.GetValue<int>( "price" , _Digits_Price );
            _Digits_Discount = DigitsConfig.GetValue<int>( "dis" , _Digits_Discount );
            _Digits_RatioQty = DigitsConfig.GetValue<int>("ratioqty", _Digits_RatioQty);
            // An empty or missing code keeps the current mode, but any non-empty code goes through
            // GetRoundMode, so an unknown letter sets Normal rather than keeping the existing
            // mode.
            _Digits_QtyRound = String.IsNullOrEmpty( DigitsConfig.GetValue<string>( "qtyround" , "" ) ) ? _Digits_QtyRound : GetRoundMode( DigitsConfig.GetValue<string>( "qtyround" , "" ) );
            _Digits_TotalRound = String.IsNullOrEmpty( DigitsConfig.GetValue<string>( "priceround" , "" ) ) ? _Digits_TotalRound : GetRoundMode( DigitsConfig.GetValue<string>( "priceround" , "" ) );
            _Digits_CostRound = String.IsNullOrEmpty( DigitsConfig.GetValue<string>( "costround" , "" ) ) ? _Digits_CostRound : GetRoundMode( DigitsConfig.GetValue<string>( "costround" , "" ) );
            _Digits_PriceRound = String.IsNullOrEmpty( DigitsConfig.GetValue<string>( "priceround" , "" ) ) ? _Digits_PriceRound : GetRoundMode( DigitsConfig.GetValue<string>( "priceround" , "" ) );
            _Digits_DiscountRound = String.IsNullOrEmpty( DigitsConfig.GetValue<string>( "disround" , "" ) ) ? _Digits_DiscountRound : GetRoundMode( DigitsConfig.GetValue<string>( "disround" , "" ) );
        }
        /// <summary>
        /// 获取舍入方式
        /// </summary>
        /// <param name="RoundValue"></param>
        /// <returns></returns>
        private RoundMode GetRoundMode( string RoundValue ) {
            // Matching is case-insensitive: "a" and "A" both mean Normal, "R" means Ceiling and
            // "S" means Floor; any other code falls back to Normal.
            if ( RoundValue.ToUpper( ) == "A" )
                return RoundMode.Normal;
            else if ( RoundValue.ToUpper( ) == "R" )
                return RoundMode.Ceiling;
            else if ( RoundValue.ToUpper( ) == "S" )
                return RoundMode.Floor;
            return RoundMode.Normal;
        }
        /// <summary>
        /// 数量精度
        /// </summary>
        public int Digits_Qty {
            get { return _Digits_Qty; }
        }
        /// <summary>
        /// 金额精度
        /// </summary>
        public int Digits_Total {
            get { return _Digits_Total; }
        }
        /// <summary>
        /// 成本价精度
        /// </summary>
        public int Digits_Cost {
            get { return _Digits_Cost; }
        }
        /// <summary>
        /// 价格精度
        /// </summary>
        public int Digits_Price {
            get { return _Digits_Price; }
        }
        /// <summary>
        /// 折扣精度
        /// </summary>
        public int Digits_Discount {
            get { return _Digits_Discount; }
        }
        /// <summary>
        /// 货位系数补差
        /// </summary>
        public int Digits_RatioQty
        {
            get { return _Digits_RatioQty; }
        }
        /// <summary>
        /// 数量精度的舍入方式
        /// </summary>
        public RoundMode Digits_QtyRound {
            get { return _Digits_QtyRound; }
        }
        /// <summary>
        /// 金额精度的舍入方式
        /// </summary>
        public RoundMode Digits_TotalRound {
            get { return _Digits_TotalRound; }
        }
        /// <summary>
        /// 成本价精度的舍入方式
        /// </summary>
        public RoundMode Digits_CostRound {
            get { return _Digits_CostRound; }
        }
        /// <summary>
        /// 价格精度的舍入方式
        /// </summary>
        public RoundMode Digits_PriceRound {
            get { return _Digits_PriceRound; }
        }
        /// <summary>
        /// 折扣精度的舍入方式
        /// </summary>
        public RoundMode Digits_DiscountRound {
            get { return _Digits_DiscountRound; }
        }
        /// <summary>
        /// 实现对小数点的保留和舍入，
        /// </summary>
        /// <param name="RoundMode">0:四舍五入，1：正数上增，负数下减，2：正数下减，负数上加</param>
        /// <param name="RoundNum">要保留的小数点位数，负数表最后取数的位数</param>
        /// <param name="Value">要取的值</param>
        /// <returns></returns>
        public static decimal Round( int RoundMode , int RoundNum , decimal Value ) {
            // Works on the magnitude: the value is scaled by the power of ten in strPox, truncated
            // to a long, adjusted by mode, scaled back and given the original sign. Example with
            // RoundNum 2 and -1.235: the scale is 100 and 123.5 truncates to 123; mode 0 sees a
            // 0.5 leftover and gives -1.24, mode 1 sees a non-zero leftover and gives -1.24, and
            // mode 2 keeps 123 and gives -1.23.
            decimal dRelt = Value;
            string strPox = "1";
            // strPox holds the scale as text, so RoundNum 3 builds "1000" and RoundNum 0 builds
            // "1" for whole numbers.
            if ( RoundNum >= 0 ) {
                for ( int i = 0; i < RoundNum; i++ )
                    strPox += "0";
            }
            else {
                // A negative RoundNum rounds to the left of the decimal point: -1 builds "0.1", so
                // 1234 becomes 1230, and -2 builds "0.01", which rounds to hundreds.
                for ( int i = -1; i > RoundNum; i-- )
                    strPox = "0" + strPox;
                strPox = "0." + strPox;
            }
            // The cast to long drops the fraction; a scaled magnitude beyond the long range makes
            // the conversion throw an OverflowException.
            long lResult = (long) Math.Abs( dRelt * Convert.ToDecimal( strPox ) );
            if ( RoundMode == 0 ) {
                // Half-up is applied to the magnitude, so 2.5 and -2.5 both move away from zero.
                if ( Math.Abs( dRelt * Convert.ToDecimal( strPox ) ) - lResult >= 0.5M )
                    lResult++;
                dRelt = (decimal) lResult / Convert.ToDecimal( strPox ) * ( dRelt < 0 ? -1 : 1 );
                return dRelt;
            }
            if ( RoundMode == 1 ) {
                // Any non-zero leftover bumps the magnitude, which moves positive values up and
                // negative values down.
                if ( Math.Abs( dRelt * Convert.ToDecimal( strPox ) ) - lResult > 0 )
                    lResult++;
                dRelt = (decimal) lResult / Convert.ToDecimal( strPox ) * ( dRelt < 0 ? -1 : 1 );
                return dRelt;
            }
            if ( RoundMode == 2 ) {
                dRelt = (decimal) lResult / Convert.ToDecimal( strPox ) * ( dRelt < 0 ? -1 : 1 );
                return dRelt;
            }
            // Codes other than 0, 1 and 2 return the value unchanged.
            return dRelt;
        }
        /// <summary>
        /// 舍入方式枚举：四舍五入，进位取整，截取小数
        /// </summary>
        public enum RoundMode {
            /// <summary>
            /// These numbers are the int codes that Round checks, so casting a RoundMode to int
            /// selects the matching branch.
            /// </summary>
            Normal = 0,
            Ceiling = 1,
            Floor = 2
        }
    }
}
