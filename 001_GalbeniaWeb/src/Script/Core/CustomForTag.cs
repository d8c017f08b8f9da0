namespace Galbenia.Web.Script.Core
{
	/// <summary>
	/// A custom for tag which allows a variable to be looped over
	/// starting somewhere in the middle and by different increments
	/// </summary>
	public abstract class CustomForTag : Tag
	{
		/// <summary>
		/// 设置或获取变量名
		/// </summary>
		protected string var;

		/// <summary>
		/// 设置或获取游标名
		/// </summary>
		protected string indexVar;

		/// <summary>
		/// 设置或获取开始循环的索引
		/// </summary>
		protected int begin;

        /// <summary>
        /// 设置或获取循环结束的索引
        /// </summary>
        protected int end = int.MaxValue;

        /// <summary>
        /// 设置或获取循环步长
        /// </summary>
        protected int step = 1;
		/// <summary>
		/// Returns the variable name.
		/// </summary>
		public string Var
		{
			get { return var; }
			set { var = value; }
		}

		/// <summary>
		/// Returns the index variable name.
		/// </summary>
		public string IndexVar
		{
			get { return indexVar; }
			set { indexVar = value; }
		}

		/// <summary>
		/// Returns the index to start the looping.
		/// </summary>
		public int Begin
		{
			get { return begin; }
			set { begin = value; }
		}

		/// <summary>
		/// Returns the index to end the looping.
		/// </summary>
		public int End
		{
			get { return end; }
			set { end = value; }
		}

		/// <summary>
		/// Returns the step to loop.
		/// </summary>
		public int Step
		{
			get { return step; }
			set { step = value; }
		}
	}
}
