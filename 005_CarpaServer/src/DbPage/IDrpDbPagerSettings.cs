using System.Collections.Generic;

namespace CarpaServer.DbPage
{
	/// <summary>
	/// Settings for paged distribution statistics; the field lists are read by position alongside
	/// one another.
	/// </summary>
	public interface IDrpDbPagerSettings
	{
		/// <summary>
		/// 分布统计的维度数
		/// </summary>
		uint Dimension { get; }

		/// <summary>
		///分布数据字段组的字段名称
		/// </summary>
		System.Collections.Generic.IList<string> DimensionFields { get; }

		/// <summary>
		/// Field names grouped per dimension, matched by index with the type names and ID fields
		/// below.
		/// </summary>
		System.Collections.Generic.IList<string> DimensionGroupFields { get; }
		/// <summary>
		/// 分布数据字段组中字段对应的类型名称
		/// </summary>
		System.Collections.Generic.IList<string> DimensionGroupTypeNames { get; }
		/// <summary>
		/// 分布数据字段组中字段对应的ID参数参段
		/// </summary>
		System.Collections.Generic.IList<string> DimensionGroupIDFields { get; }

	}
}
