/*
 * Serializable struct holding a group key, a string-to-string field map and a total-group flag;
 * copies of the struct share one map.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaServer.Common;

namespace CarpaServer.DbPage
{
	/// <summary>
	/// 分布储值字段组结构（每组字段储值一种数据类型）
	/// </summary>
	[Serializable()]
	public struct DistributingFieldGroup
	{
		public string Key;
		/// <summary>
		/// 字段名称，应和目标存储区字段一致
		/// </summary>
		public System.Collections.Generic.IDictionary<string, string> Fields;
		public Boolean IsTotalGroup;
	}

}
