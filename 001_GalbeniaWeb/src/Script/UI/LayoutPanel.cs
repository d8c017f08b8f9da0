/*
 * Declares the horizontal and vertical layout panels, which differ only in the LayoutDirection
 * passed to LayoutGroup. It also declares LayoutItem, which pairs a control with an optional
 * label. HPanel also carries a ColSpan value.
 */
using System;
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{
	internal class LayoutItem
	{
		private string label;
		private IWebControl control;

		internal LayoutItem(string label, IWebControl control)
		{
			this.label = label;
			this.control = control;
		}

		internal string Label
		{
			get { return label; }
		}

		/// <summary>
		/// Null and empty labels both count as no label.
		/// </summary>
		internal bool HasLabel
		{
			get { return !string.IsNullOrEmpty(label); }
		}

		internal IWebControl Control
		{
			get { return control; }
		}
	}

	/// <summary>
	/// HPanel 的摘要说明。
	/// </summary>
	[ChildType(new Type[]{}, TypeName="Control")]			
	public class HPanel : LayoutGroup
	{
		public HPanel() : base(LayoutDirection.Horz)
		{
		}

		private int colSpan;
		public int ColSpan
		{
			get { return colSpan; }
			set { colSpan = value; }
		}
	}

	/// <summary>
	/// VPanel 的摘要说明。
	/// </summary>
	[ChildType(new Type[]{}, TypeName="Control")]		
	public class VPanel : LayoutGroup
	{
		public VPanel() : base(LayoutDirection.Vert)
		{
		}
	}
}
