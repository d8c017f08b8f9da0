/*
 * Names a value kind with Default as zero. Inside this namespace, ValueType resolves to this enum,
 * not to System.ValueType.
 */
using System;

namespace Galbenia.Web.Script.UI  {
	public enum ValueType {
		Default,
		String,
		Number,
		Boolean,
        Date
	}
}
