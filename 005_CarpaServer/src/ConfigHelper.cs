/*
 * Turns configuration rows and hash objects into hash objects keyed by lower-case strings, so
 * later lookups can ignore key case. Only ConvertToHashObject is public; GetLowerHashObject
 * applies the same lowering to an existing hash object.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;

namespace CarpaServer
{
	/// <summary>
	/// 配置文件帮助类
	/// </summary>
	public static class ConfigHelper
	{
		/// <summary>
		/// 将HashObjectList转成HashObject，用其中两列做key和value简历HashObject。<br/>
		/// 并将其中的key都转成小写，并忽略是否有重复的key
		/// </summary>
		/// <param name="HOList"></param>
		/// <param name="keyName"></param>
		/// <param name="ValueName"></param>
		/// <returns></returns>
		public static IHashObject ConvertToHashObject(IHashObjectList HOList, string keyName, string ValueName)
		{
			HashObject obj = new HashObject();
			foreach (HashObject ho in HOList)
			{
				// Rows are applied in order, so with keys "Sale" then "SALE" the later row's value
				// is kept under "sale".
				obj[ho[keyName].ToString().ToLower()] = ho[ValueName];
			}
			return obj;
		}

		/// <summary>
		/// 将HashObject转成Lower类型的HashObject,即所有的key转成小写
		/// </summary>
		/// <param name="ho"></param>
		/// <returns></returns>
		static IHashObject GetLowerHashObject(IHashObject ho)
		{
			IHashObject returnHo = new HashObject();
			foreach (KeyValuePair<string, object> kvp in ho)
			{
				// Keys that differ only in case collapse into one entry, and the value enumerated
				// last wins.
				returnHo[kvp.Key.ToLower()] = kvp.Value;
			}

			return returnHo;
		}

	}
}
