using System;

namespace Galbenia.Web.Script {
	/// <summary>
	/// Serializable, so member order fixes stored values. Sum is zero and so the default.
	/// Group (a group caption) and Constant (a fixed label) are not computed: the item keeps the
	/// Value it was added with. First and Last take the field's value in the first or last row.
	/// </summary>
	[Serializable]
	public enum SummaryKind { Sum, Min, Max, Average, Count, Text, Group, Constant, First, Last }
}
