using System.Collections;

namespace Galbenia.Web.Script.Core
{
	/// <summary>
	/// The &lt;jstl:foreach&gt; tag is used to iterate over a list of items.
	/// </summary>
	public class ForEachTag : CustomForTag
	{
		private IExpression items;
		/// <summary>
		/// 处理节点功能
		/// </summary>
		/// <param name="writer">启动脚本逻辑的输出流</param>
		public override void DoTag(HtmlTextWriter writer)
		{
			if (items == null)
			{
				throw new MissingAttributeException("Items");
			}
			try
			{
				IEnumerator i = items.EvaluateAsEnumerator(context);

				int count = 0;
				// Skips the first begin elements; count is the index of the next element.
				while (count < begin && i.MoveNext())
				{
					++count;
				}

				while (i.MoveNext())
				{
					// end is inclusive: with begin 0, end 2, step 1, elements 0, 1 and 2 are used.
					if (count > end)
					{ // 超过结束索引
						break;
					}
					object element = i.Current;
					if (var != null)
					{
						context[var] = element;
					}
					if (indexVar != null)
					{
						context[indexVar] = count;
					}
					bool eof = false;
					++count;
					// Skips step - 1 elements after the current one; with step 2 the indexes used
					// are 0, 2, 4.
					for (int s = 1; s < step && !eof; s++, count++)
					{
						if (!i.MoveNext())
						{
							eof = true;
						}
					}
					// The body runs after the skip, so variables set in the body do not affect
					// which element comes next.
					InvokeBody(writer);
				}
			}
			catch (BreakException)
			{
				// ignore
			}
		}

		/// <summary>
		/// Returns the items
		/// </summary>
		public IExpression Items
		{
			get { return items; }
			set { items = value; }
		}
	}
}
