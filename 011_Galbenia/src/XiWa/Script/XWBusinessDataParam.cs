namespace Galbenia.XiWa.Script
{
	/// <summary>
	/// 业务数据参数
	/// </summary>
	public sealed class XWBusinessDataParam
	{		
		/// <summary>
		/// 业务数据参数名
		/// </summary>
		public string ParamName { get; set; }

		/// <summary>
		/// 业务数据参数种类
		/// </summary>
		public XWBusinessDataParamKind Kind { get; set; }

		/// <summary>
		/// 业务数据参数类型名称
		/// </summary>
		public string TypeName { get; set; }

		/// <summary>
		/// 业务数据参数显示名称
		/// </summary>
		public string DisplayName { get; set; }
	}
}
