namespace Galbenia.Web.Script.UI {
	/// <summary>
	/// Float is zero and so the default number type.
	/// </summary>
	public enum NumberType { Float, PositiveFloat, Int, PositiveInt,
		// No file numbers these codes.
		PType, Qty }
}
