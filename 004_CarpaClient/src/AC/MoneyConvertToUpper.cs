/*
 * Turns a decimal amount into the Chinese uppercase money form, such as 1005 becoming 壹仟零伍元整.
 * ConvertUppercase uses GetNumberBits to split the text of the absolute value at the decimal
 * point. It spells each integer digit with its position unit, then collapses redundant zeros
 * through a fixed sequence of replacements. GetDecimalUpperDisplay then appends 元 with 角 and 分, or
 * 元整. Negative amounts get a 负 prefix, and integer parts longer than 12 digits return a refusal
 * message instead.
 */
using System;
using System.Collections.Generic;

namespace CarpaClient.AC
{
    public class MoneyConvertToUpper
    {
        /// <summary>
        /// 将数字转换为大写
        /// </summary>
        /// <param name="numberValue"></param>
        /// <returns></returns>
        public static string ConvertUppercase(decimal numberValue)
        {
            string returnValue = string.Empty;
            //是否为负数
            if (numberValue < 0) returnValue = "负";

            //获取整数位数
            string weight = GetNumberBits(Math.Abs(numberValue), 0);
            // Twelve integer digits is the most upperWeight can label, up to 仟亿. The "E" marker
            // from GetNumberBits also stops here.
            if (weight.Length > 12||weight=="E")
                return "面值太大,不能转换";

            //获取小数位数
            string decimalWeight = GetNumberBits(Math.Abs(numberValue), 1);

            //整数位置数
            int cent = weight.Length;
            int i = 0;
            string number;
            string NumberValue = string.Empty;
     
            //大写数字
            string[] upperNumber = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };

            //大写数字整数位单位
            string[] upperWeight = { "", "", "拾", "佰", "仟", "万", "拾", "佰", "仟", "亿", "拾", "佰", "仟", "万" };

            //大写数字小数位单位
            string[] decimalWeightUpper = { "元", "角", "分" };
            // Walks the digits from least significant (i = 1) upward, prefixing digit plus unit
            // each time, so 1005 first builds 壹仟零佰零拾伍.
            for (i = 1; i <= cent; i++)
            {
                number = weight.Substring(cent - i, 1);
                NumberValue = upperNumber[int.Parse(number)] + upperWeight[i] + NumberValue;
            }

            // Order matters: 拾零 becomes 拾, zeros before 万 fold into it, and then zero-unit pairs
            // drop their unit. For 1005, 零拾 and 零佰 leave 壹仟零零伍.
            NumberValue = NumberValue.Replace("拾零","拾");
            NumberValue = NumberValue.Replace("零拾万", "万");
            NumberValue = NumberValue.Replace("零佰万", "万");
            NumberValue = NumberValue.Replace("零拾", "零");
            NumberValue = NumberValue.Replace("零佰", "零");
            NumberValue = NumberValue.Replace("零仟", "零");
            NumberValue = NumberValue.Replace("零万", "零");
            // String.Replace makes a single non-overlapping pass, so 零零零 only shrinks to 零零;
            // repeating the pass collapses longer zero runs.
            for (i = 1; i <= 6; i++) NumberValue = NumberValue.Replace("零零", "零");
            NumberValue = NumberValue.Replace("零万", "万");
            NumberValue = NumberValue.Replace("零亿", "亿");
            NumberValue = NumberValue.Replace("零零", "零");

            // A lone 零 is kept so that an amount of 0 reads 零元整, while longer strings lose a
            // trailing zero.
            if (NumberValue.Length > 1)
            {
                if (NumberValue.Substring(NumberValue.Length - 1, 1) == "零")
                    NumberValue = NumberValue.Remove(NumberValue.Length - 1, 1);
            }

            string DecimalValue = "";
            //对小数位进行转换
            DecimalValue = GetDecimalUpperDisplay(decimalWeight, upperNumber);

            return returnValue + NumberValue + DecimalValue;
        }



        /// <summary>
        /// 获取数字的整数位或小数位
        /// </summary>
        /// <param name="value"></param>
        /// <param name="bit"></param>
        /// <returns></returns>
        private static string GetNumberBits(object value, int bit)
        {
            int e=0;
           //是否是科学技术数据
            e = value.ToString().IndexOf("E+");
            if (e > 0) 
            {
                return "E";
            }
            else
            {
             
            char[] fen ={ '.', '\t' };
            string[] parts = value.ToString().Split(fen);

            // With no fraction part, bit 1 returns "0", which GetDecimalUpperDisplay turns into
            // 元整.
            if (parts.Length - 1 < bit) return "0";
            return parts[bit];
            }
        }

        /// <summary>
        /// 返回小数的大写值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="upperLow"></param>
        /// <returns></returns>
        private static string GetDecimalUpperDisplay(string value, string[] upperLow)
        {
            string result = string.Empty;
            // An all-zero fraction ends in 元整. Only the first two fraction digits are read, with
            // no rounding: 12.5 gives 元伍角, 12.05 gives 元零角伍分, and 12.345 gives 元叁角肆分.
            if ( value.TrimEnd('0').Length == 0) return "元整";
            result = "元";
            //小数点后第一个数字
            if (value.Length < 2) result = result + upperLow[int.Parse(value[0].ToString())] + "角";

            //小数点后第二个数字
            if (value.Length >= 2)
            {
                result = result + upperLow[int.Parse(value[0].ToString())] + "角" +
                    upperLow[int.Parse(value[1].ToString())] + "分";
            }
     

            return result;
        }
    }
}
