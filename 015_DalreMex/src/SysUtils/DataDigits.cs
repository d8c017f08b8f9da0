/*
 * Holds the decimal-place counts and rounding modes for quantity, amount, cost, price, discount
 * and ratio values, and uses them to round numbers and set up NumberEdit controls. GetInstance
 * hands out one shared object, and SetDigitsConfig overwrites its fields from a hash of settings.
 * The read-only properties expose those fields. The static Round method does the arithmetic for a
 * mode of 0, 1 or 2. SetNumberEditByTypeName copies the current counts and modes onto an edit when
 * it is called, so a later SetDigitsConfig does not reach edits that were already set up.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Common;

namespace DalreMex.SysUtils
{
    /// <summary>
    /// 数据位数管理类,并提供单例模式的实现（提供只读属性）
    /// </summary>
    public sealed class DataDigits
    {
        /// <summary>
        /// The numeric values matter. Round takes the mode as a plain int 0, 1 or 2, and the
        /// rounding properties cast these values straight to NumberRoundMode.
        /// </summary>
        public enum RoundMode : int
        {
            /// <summary>
            /// 四舍五入
            /// </summary>
            Normal = 0,
            /// <summary>
            /// 向上取整 
            /// </summary>
            Ceiling = 1, 
            /// <summary>
            /// 向下取整
            /// </summary>
            Floor = 2
        }

        //单一实例
        private static DataDigits _Instance;

        //数量小数位
        private int _Digits_Qty = 4;             
        //金额小数位
        private int _Digits_Total = 4;
        //成本单价小数位
        private int _Digits_Cost = 4;
        //零售单价、批发单价、调价小数位
        private int _Digits_Price = 4;                        
        //折扣小数位
        private int _Digits_Discount = 4;
        //系数小数位
        private int _Digits_RatioQty = 4;

        //数量取整类型
        private DataDigits.RoundMode _Digits_QtyRound = DataDigits.RoundMode.Normal;
        //行金额取整类型
        private DataDigits.RoundMode _Digits_TotalRound = DataDigits.RoundMode.Normal;
        //成本价格取整类型
        private DataDigits.RoundMode _Digits_CostRound = DataDigits.RoundMode.Normal;
        //零售单价、批发单价取整类型
        private DataDigits.RoundMode _Digits_PriceRound = DataDigits.RoundMode.Normal;                  
        //折扣取整类型
        private DataDigits.RoundMode _Digits_DiscountRound = DataDigits.RoundMode.Normal;

        /// <summary>
        /// 本类只能通过属性访问
        /// </summary>     
        private DataDigits() { }

        /// <summary>
        /// Creates the instance on first call and returns that same object on every later call, so
        /// any settings applied through SetDigitsConfig are seen by all callers.
        /// </summary>
        public static DataDigits GetInstance() 
        {
            if (_Instance == null)
                _Instance = new DataDigits();                

            return _Instance; 
        }


        /// <summary>
        /// 设置数据小数位数及取整方式
        /// </summary>
        /// <param name="DigitsConfig">小数位数及取整方式参数</param>
        public void SetDigitsConfig(IHashObject DigitsConfig)
        {
            // A null config leaves every count and mode at its current value, which is 4 and
            // Normal if nothing has been set yet.
            if (DigitsConfig == null)
                return;

            // Each read passes the current field as the default, so a key missing from the config
            // keeps the previous setting instead of resetting it.
            _Digits_Qty = DigitsConfig.GetValue<int>("qty",_Digits_Qty);
            // Reads the "price" key, the same key Digits_Price reads, so one config entry sets
            // both counts.
            _Digits_Total = DigitsConfig.GetValue<int>("price", _Digits_Total);
            _Digits_Cost = DigitsConfig.GetValue<int>("cost", _Digits_Cost);
            _Digits_Price = DigitsConfig.GetValue<int>("price", _Digits_Price);
            _Digits_Discount = DigitsConfig.GetValue<int>("dis", _Digits_Discount);
            _Digits_RatioQty = DigitsConfig.GetValue<int>("ratioqty", _Digits_RatioQty);

            // An empty or missing round string keeps the current mode. Only a non-empty string
            // goes through GetRoundMode, so a null string is never passed to it from here.
            _Digits_QtyRound = string.IsNullOrEmpty(DigitsConfig.GetValue<string>("qtyround", ""))?
                               _Digits_QtyRound: GetRoundMode(DigitsConfig.GetValue<string>("qtyround", ""));

            // Reads "priceround", the same key used for the price rounding mode below.
            _Digits_TotalRound = string.IsNullOrEmpty(DigitsConfig.GetValue<string>("priceround", "")) ?
                                _Digits_TotalRound : GetRoundMode(DigitsConfig.GetValue<string>("priceround", ""));

            _Digits_CostRound = string.IsNullOrEmpty(DigitsConfig.GetValue<string>("costround", "")) ?
                                _Digits_CostRound : GetRoundMode(DigitsConfig.GetValue<string>("costround", ""));

            _Digits_PriceRound = string.IsNullOrEmpty(DigitsConfig.GetValue<string>("priceround", "")) ?
                                _Digits_PriceRound : GetRoundMode(DigitsConfig.GetValue<string>("priceround", ""));

            _Digits_DiscountRound = string.IsNullOrEmpty(DigitsConfig.GetValue<string>("disround", "")) ?
                                    _Digits_DiscountRound : GetRoundMode(DigitsConfig.GetValue<string>("disround", ""));

        }

        /// <summary>
        /// 由接口中的取整方式获取对应的取整方式
        /// </summary>
        /// <param name="RoundValue">接口中的取整方式</param>
        /// <returns>对应的取整方式</returns>
        private DataDigits.RoundMode GetRoundMode(string RoundValue)
        {
            // The comparison ignores case, so "a" and "A" both give Normal. Any string other than
            // A, R or S falls through to Normal as well.
            if (RoundValue.ToUpper() == "A")
                return DataDigits.RoundMode.Normal;

            if (RoundValue.ToUpper() == "R")
                return DataDigits.RoundMode.Ceiling;

            if (RoundValue.ToUpper() == "S")
                return DataDigits.RoundMode.Floor;

            return DataDigits.RoundMode.Normal;
        }

        #region 数据小数位数
        /// <summary>
        /// 数量小数位数
        /// </summary>
        public int Digits_Qty
        {
            get { return this._Digits_Qty; }
        }

        /// <summary>
        /// 金额小数位数
        /// </summary>
        public int Digits_Total
        {
            get { return this._Digits_Total; }
        }

        /// <summary>
        /// 成本成本单价小数位数
        /// </summary>
        public int Digits_Cost
        {
            get { return this._Digits_Cost; }
        }

        /// <summary>
        /// 零售单价、批发单价、调价小数位数
        /// </summary>
        public int Digits_Price
        {
            get { return this._Digits_Price; }
        }

        /// <summary>
        /// 折扣小数位数
        /// </summary>
        public int Digits_Discount
        {
            get { return this._Digits_Discount; }
        }

        /// <summary>
        /// 系数小数位数
        /// </summary>
        public int Digits_RatioQty
        {
            get { return this._Digits_RatioQty; }
        }
        #endregion

        #region 数据取整类型

        /// <summary>
        /// 数量取整类型
        /// </summary>
        public NumberRoundMode Digits_QtyRound
        {
            get { return (NumberRoundMode)this._Digits_QtyRound; }
        }

        /// <summary>
        /// 金额取整类型
        /// </summary>
        public NumberRoundMode Digits_TotalRound
        {
            get { return (NumberRoundMode)this._Digits_TotalRound; }
        }

        /// <summary>
        /// 成本价取成本类型
        /// </summary>
        public NumberRoundMode Digits_CostRound
        {
            get { return (NumberRoundMode)this._Digits_CostRound; }
        }

        /// <summary>
        /// 零售价格、批发价格取整类型
        /// </summary>
        public NumberRoundMode Digits_PriceRound
        {
            get { return (NumberRoundMode)this._Digits_PriceRound; }
        }

        /// <summary>
        /// 折扣取整类型
        /// </summary>
        public NumberRoundMode Digits_DiscountRound
        {
            get { return (NumberRoundMode)this._Digits_DiscountRound; }
        }
        #endregion

        /// <summary>
        /// 根据有效小数位数及取整类型取整
        /// </summary>
        /// <param name="RoundMode">取整类型0-四舍五入 1-向上取整 2-向下取整</param>
        /// <param name="RoundNum">保留小数点位数</param>
        /// <param name="Value">取整数据</param>
        /// <returns>取整后数据</returns>
        public static decimal Round(int RoundMode,int RoundNum, decimal Value)
        {
            // RoundNum is turned into a scale factor held as a string. For 2 it is "100". For -2
            // it is "0.01", so a negative count rounds to tens or hundreds instead of decimal
            // places.
            decimal newValue = Value;
            int i;
            string mulRoundNum="1";

            if (RoundNum >= 0)
            {

                for (i = 0; i < RoundNum; i++)
                    mulRoundNum = mulRoundNum + "0";
            }
            else
            {   
                // For RoundNum -1 the loop does not run, which gives "0.1". For -2 it adds one
                // "0", which gives "0.01".
                for (i = -1; i > RoundNum;i--)
                    mulRoundNum =  "0"+mulRoundNum;

                mulRoundNum = "0." + mulRoundNum;
            }

            if (RoundMode == 0)//四舍五入
            {
                // Rounds the magnitude with AwayFromZero and then restores the sign, so halves
                // move away from zero. For example, 2.345 with RoundNum 2 becomes 234.5, then 235,
                // then 2.35, and -2.345 becomes -2.35.
                if (newValue >= 0)
                    newValue = Math.Round(newValue * Convert.ToDecimal(mulRoundNum), MidpointRounding.AwayFromZero) / Convert.ToDecimal(mulRoundNum);
                else
                    newValue = -1 * Math.Round(Math.Abs(newValue) * Convert.ToDecimal(mulRoundNum), MidpointRounding.AwayFromZero) / Convert.ToDecimal(mulRoundNum);
                return newValue;
            }
            if (RoundMode == 1)//向上取整
            {
                // First rounds to the nearest step with decimal.Round. If that result lost
                // magnitude, it moves one step further from zero. For example, 2.341 with RoundNum
                // 2 becomes 234.1, then 234, which is 2.34 and smaller than 2.341, so the result
                // is 235/100 = 2.35. The value -2.341 becomes -2.35.
                newValue = decimal.Round(newValue * Convert.ToDecimal(mulRoundNum)) / Convert.ToDecimal(mulRoundNum);
                if (Math.Abs(Value) - Math.Abs(newValue) > 0)
                {
                    if (Value >= 0)
                        newValue = (decimal.Round(newValue * Convert.ToDecimal(mulRoundNum)) + 1) / Convert.ToDecimal(mulRoundNum);
                    else
                        newValue = (decimal.Round(newValue * Convert.ToDecimal(mulRoundNum)) - 1) / Convert.ToDecimal(mulRoundNum);
                }
                return newValue;
            }
            if (RoundMode == 2)//向下取整
            {
                // Convert.ToInt64 rounds to the nearest whole number and throws OverflowException
                // if the scaled value is outside the Int64 range. If that result gained magnitude,
                // it moves one step back toward zero. For example, 2.346 becomes 234.6, then 235,
                // which is 2.35 and larger than 2.346, so the result is 234/100 = 2.34.
                newValue =System.Convert.ToInt64(newValue * Convert.ToDecimal(mulRoundNum))/ Convert.ToDecimal(mulRoundNum);
                if (Math.Abs(Value) - Math.Abs(newValue) < 0)
                {
                    if (newValue >= 0)
                        newValue = (decimal.Round(newValue * Convert.ToDecimal(mulRoundNum)) - 1) / Convert.ToDecimal(mulRoundNum);
                    else
                        newValue = (decimal.Round(newValue * Convert.ToDecimal(mulRoundNum)) + 1) / Convert.ToDecimal(mulRoundNum);
                }
                return newValue;
            }
            // A mode other than 0, 1 or 2 returns Value unchanged.
            return newValue;

        }

        /// <summary>
        /// 根据NumberEdit的类型设置NumberEdit的有效小数位及取整方式
        /// </summary>
        /// <param name="edit"></param>
        public static void SetNumberEditByTypeName(NumberEdit edit)
        {
            // An edit with no TypeName is left as it is. A null edit throws on this line.
            if (string.IsNullOrEmpty(edit.TypeName))
                return;

            // Both sides are lowercased, so the match on the type name ignores case. A name that
            // matches none of the five branches leaves the edit unchanged.
            if (edit.TypeName.ToLower() == "DrpQtyType".ToLower())
            {
                // Reads the settings through AppUtils.DataDigits and copies the values at this
                // moment, so the edit keeps them even if the config changes later.
                edit.DecimalScale = AppUtils.DataDigits.Digits_Qty;
                edit.RoundMode = AppUtils.DataDigits.Digits_QtyRound;
            }
            else if (edit.TypeName.ToLower() == "DrpTotalType".ToLower())
            {
                edit.DecimalScale = AppUtils.DataDigits.Digits_Total;
                edit.RoundMode = AppUtils.DataDigits.Digits_TotalRound;
            }
            else if (edit.TypeName.ToLower() == "DrpPriceType".ToLower())
            {
                edit.DecimalScale = AppUtils.DataDigits.Digits_Price;
                edit.RoundMode = AppUtils.DataDigits.Digits_PriceRound;
            }
            else if (edit.TypeName.ToLower() == "DrpDiscountType".ToLower())
            {
                edit.DecimalScale = AppUtils.DataDigits.Digits_Discount;
                edit.RoundMode = AppUtils.DataDigits.Digits_DiscountRound;
            }
            else if (edit.TypeName.ToLower() == "DrpCostType".ToLower())
            {
                edit.DecimalScale = AppUtils.DataDigits.Digits_Cost;
                edit.RoundMode = AppUtils.DataDigits.Digits_CostRound;
            }

        }


    }
}
