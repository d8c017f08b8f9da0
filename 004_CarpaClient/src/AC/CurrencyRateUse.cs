/*
 * Converts an amount between an original currency and the standard currency, using a rate and a
 * rule that says whether the rate multiplies or divides. Money, Rate and Type are kept as instance
 * state. The overloads of GetStandardMoney and GetOriginalMoney first overwrite that state and
 * then run the parameterless versions, so a reused instance keeps its last inputs. Under MULTIPLY
 * the standard amount is Money*Rate and the original amount is Money/Rate, and DIVIDE swaps them.
 * A null amount or rate gives null, and a zero rate in a division gives 0.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

namespace CarpaClient.AC
{
    public class CurrencyRateUse
    {
        public CurrencyRateUse()
        {
        }

        public CurrencyRateUse(decimal? money, decimal? rate, EXCHANGE_RATE_RULE type)
        {
           Money = money;
           Rate = rate;
           Type = type;
        }

        /// <summary>
        /// Maps 0 to MULTIPLY and any other value, such as 2 or -1, to DIVIDE, unlike IntType,
        /// which sends unknown values to MULTIPLY.
        /// </summary>
        public CurrencyRateUse(decimal? money, decimal? rate, int type)
        {
           Money = money;
           Rate = rate;
           Type = type == 0 ? EXCHANGE_RATE_RULE.MULTIPLY : EXCHANGE_RATE_RULE.DIVIDE;
        }

        private decimal? money;

        /// <summary>
        /// 原币金额
        /// </summary>
        public decimal? Money
        {
            get { return money; }
            set { money = value; }
        }

        private decimal? rate;

        /// <summary>
        /// 汇率
        /// </summary>
        public decimal? Rate
        {
            get { return rate; }
            set { rate = value; }
        }

        private EXCHANGE_RATE_RULE type;

        /// <summary>
        /// 汇率规则
        /// </summary>
        public EXCHANGE_RATE_RULE Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Write-only: 1 selects DIVIDE, while 0 and every other value select MULTIPLY.
        /// </summary>
        public int IntType
        {
            set
            {
                if (value == 0)
                {
                    Type = EXCHANGE_RATE_RULE.MULTIPLY;
                }
                else if (value == 1)
                {
                    Type = EXCHANGE_RATE_RULE.DIVIDE;
                }
                else
                {
                    Type = EXCHANGE_RATE_RULE.MULTIPLY;
                }
            }
        }

        /// <summary>
        /// 本位币金额
        /// </summary>
        public decimal? GetStandardMoney()
        {
            if (Money == null || Rate == null)
            {
                return null;
            }
            // A rate of exactly 1 returns Money unchanged without looking at Type.
            if (Rate == 1)
            {
                return Money;
            }
            // Example: Money 100 and Rate 6.5 give 650 under MULTIPLY and about 15.38 under
            // DIVIDE; any other Type value is treated like MULTIPLY.
            switch (Type)
            {
                case EXCHANGE_RATE_RULE.MULTIPLY: return GetMoneyByMultiply();
                case EXCHANGE_RATE_RULE.DIVIDE: return GetMoneyByDivide();
                default: return GetMoneyByMultiply();
            }
        }

        public decimal? GetStandardMoney(decimal? money,decimal? rate)
        {
            Money = money;
            Rate = rate;
            return GetStandardMoney();
        }

        public decimal? GetStandardMoney(decimal? money,decimal? rate, EXCHANGE_RATE_RULE type)
        {
            Type = type;
            return GetStandardMoney(money, rate);
        }

        /// <summary>
        /// 原币金额
        /// </summary>
        public decimal? GetOriginalMoney()
        {
            if (Money == null || Rate == null)
            {
                return null;
            }
            // Here Money is read as a standard amount and converted back, so each rule uses the
            // opposite operation; for example, 650 at rate 6.5 under MULTIPLY gives 100.
            switch (Type)
            {
                case EXCHANGE_RATE_RULE.MULTIPLY: return GetMoneyByDivide();
                case EXCHANGE_RATE_RULE.DIVIDE: return GetMoneyByMultiply();
                default: return GetMoneyByDivide();
            }
        }

        public decimal? GetOriginalMoney(decimal? money, decimal? rate)
        {
            Money = money;
            Rate = rate;
            return GetOriginalMoney();
        }

        public decimal? GetOriginalMoney(decimal? money, decimal? rate, EXCHANGE_RATE_RULE type)
        {
            Type = type;
            return GetOriginalMoney(money, rate);
        }

        private decimal? GetMoneyByMultiply()
        {
            return Money * Rate;
        }

        private decimal? GetMoneyByDivide()
        {
            // A zero rate would make the decimal division throw, so it yields 0 instead.
            if (Rate == null || Rate == 0)
            {
                return 0.0M ;
            }
            return Money / Rate;
        }
    }
}
