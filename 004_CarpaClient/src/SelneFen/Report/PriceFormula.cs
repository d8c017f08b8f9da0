/*
 * Holds a seven-row, three-column grid of strings that is filled from one comma-separated string
 * and can be read back as one. CreateValue hands each cell its field from AnalysisStr, and
 * GetAllValue joins all 21 cells with commas again. SetValue and GetValue reach a cell by a
 * 1-based flat position, which is turned into a row and a column.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace SelneFen.Report
{
    public class PriceFormula
    {
        /// <summary>
        /// 折扣和优惠总共三类，一类包括七行三列
        /// 小计根据vip，团购，促销情况，配置检索公式
        /// 如果有数据库提取，这个废除
        /// 
        /// 0,0,0,9,7,0,0,0,0,0,0,20,0,0,-20,0,0,-10,200,0,0       //或0
        /// </summary>
        public string[][] values = new string[7][];
        public PriceFormula()
        {            
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = new string[3];
            }
        }

        /// <summary>
        /// Flag is a 1-based flat position: 6 gives row 2, column 3, and 7 gives row 3, column 1. A
        /// flag of 0 or above 21 falls outside the array.
        /// </summary>
        public void SetValue(int flag, string value)
        {
            int index1, index2;
            // A multiple of three would give remainder 0, so it is mapped to the last column of
            // the previous row.
            if (flag % values[0].Length == 0)
            {
                index1 = flag / values[0].Length;
                index2 = values[0].Length;
            }
            else
            {
                index1 = flag / values[0].Length + 1;
                index2 = flag % values[0].Length;
            }

            values[index1 - 1][index2 - 1] = value;
        }

        public string GetValue(int flag)
        {
            int index1, index2;
            if (flag % values[0].Length == 0)
            {
                index1 = flag / values[0].Length;
                index2 = values[0].Length;
            }
            else
            {
                index1 = flag / values[0].Length + 1;
                index2 = flag % values[0].Length;
            }

            return values[index1 - 1][index2 - 1];           
        }

        /// <summary>
        /// Both indexes are 1-based.
        /// </summary>
        public string GetValue(int index1, int index2)
        {
            return values[index1 - 1][index2 - 1];
        }
        public string GetAllValue()
        {
            string ret = "";
            for (int i = 0; i < values.Length; i++)
            {
                for (int j = 0; j < values[i].Length; j++) 
                {
                    ret += "," + values[i][j];
                }
            }

            // Drops the leading comma. Unset cells add nothing between their commas.
            ret = ret.Substring(1, ret.Length - 1);
            return ret;

        }
        public void CreateValue(string DiscountCreatorConfig)
        {
            for (int i = 0; i < values.Length; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // Cell (i, j) takes field 3*i+j+1, so i=1, j=1 reads field 5.
                    values[i][j] = AnalysisStr((3 * i + j + 1), DiscountCreatorConfig);                    
                }
            }
        }

        /// <summary>
        /// Returns the index-th field, counting from 1. Fields that are missing or empty give "".
        /// </summary>
        public string AnalysisStr(int index, string str)
        {
            string ret;
            const string split = ",";
            int ind;
            string str2;
            ret = "";

            // Each pass cuts the text up to and including the first comma. For "a,,c" and index 4,
            // the text runs out of commas and the method returns "".
            while (index > 1)
            {
                ind = str.IndexOf(split);
                if (ind != -1)
                {
                    str2 = str.Substring(ind + 1, str.Length - ind - 1);
                    str = str2;                   
                }
                else
                {
                    return ret;
                }
                index--;
            }

            ind = str.IndexOf(split);
            if (ind != -1)
            {
                if (ind == 0)
                {
                    ret = "";
                }
                else
                {
                    ret = str.Substring(0, ind);
                }
            }
            else 
            {
                ret = str;
            }

            return ret;
        }
    }
}
