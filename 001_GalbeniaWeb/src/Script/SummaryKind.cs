using System;

namespace Galbenia.Web.Script {
	/// <summary>
	/// Serializable, so member order fixes stored values. Sum is zero and so the default.
	/// </summary>
	[Serializable]
	public enum SummaryKind { Sum, Min, Max, Average, Count, Text }
}
