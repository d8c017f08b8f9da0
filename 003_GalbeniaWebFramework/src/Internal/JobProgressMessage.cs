namespace Galbenia.Web.Framework.Internal {
	/// <summary>
	/// 作业消息。
	/// </summary>
	public sealed class JobProgressMessage {
		/// <summary>
		/// 作业消息种类。
		/// </summary>
		public JobProgressMessageKind MessageKind {
			// Tells the reader how to interpret Value, for example a result on success or an error
			// text on failure.
			get { return messageKind; }
			set { messageKind = value; }
		}
		JobProgressMessageKind messageKind;

		/// <summary>
		/// 消息内容。
		/// </summary>
		public object Value {
			get { return val; }
			set { val = value; }
		}
		object val;

	}
}
