using System;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;

using Galbenia.Common;
using Carpa.Collections;


namespace CarpaClient
{
    #region 数学计算

	/// <summary>
	/// 为实现一些自定义数学函数的类
	/// </summary>
	public static class DressMath
	{
		#region Public Methods


		/// <summary>
		///  进行四舍五入转换
		/// </summary>
		/// <param name="value">值</param>
		/// <param name="digits">小数位数</param>
		/// <returns>返回结果</returns>
		public static decimal roundTo(decimal value, int digits)
		{
            // Precision and midpoint handling are those of NumberUtils.Round.
            return NumberUtils.Round(value,digits);
		}

		/// <summary>
		///  进行四舍五入转换(nullable)
		/// </summary>
		/// <param name="value">值</param>
		/// <param name="digits">小数位数</param>
		/// <returns>返回结果</returns>
        public static decimal roundTo(decimal? value, int digits)
        {
            return NumberUtils.Round(value.Value, digits);
        }

		/// <summary>
		/// 数据四舍五入
		/// </summary>
		/// <param name="data"></param>
		/// <param name="prop"></param>
		/// <param name="n"></param>
		public static void _round(IHashObject data, string prop, int n)
		{
			data[prop] = DressMath.roundTo(Convert.ToDecimal(data[prop]), n);
		}
		#endregion
	}
	#endregion
}
