/*
 * Renders an ActiveX object element. BeginRender requires ClassID and throws
 * MissingAttributeException when it is missing, then opens the object tag with name, classid and
 * align attributes. EndRender closes it as an inline tag. Width and Height are kept in Style, and
 * Align starts as Left.
 */
using System;
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{	
	/// <summary>
	/// ActiveX。
	/// </summary>
	public class ObjectTag : WebControl
	{
        #region 外部属性
        /// <summary>
		/// ClassID。
		/// </summary>
		private string classID;
		public string ClassID
		{
			get {return classID; }
			set {classID = value; }
		}
		/// <summary>
		/// 水平对齐方式。
		/// </summary>
		private HAlign align = HAlign.Left;
		public HAlign Align
		{
			get { return align; }
			set { align = value; }
		}
		/// <summary>
		/// 当前控件宽度。
		/// </summary>
		public int Width
		{
			get { return Style.Width; }
			set { Style.Width = value; }
		}
		/// <summary>
		/// 当前控件高度。
		/// </summary>
		public int Height
		{
			get { return Style.Height; }
			set { Style.Height = value; }
		}
		/// <summary>
		/// 外部名称。
		/// </summary>
		private string name;
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
        #endregion
		
        #region 子类重载方法
        protected override void BeginRender(HtmlTextWriter writer)
		{
			base.BeginRender (writer);

			//先检查必要属性
			if (String.IsNullOrEmpty(classID)) throw new MissingAttributeException("ClassID");

			// ClassID must already be set at this point; PosPrint and BarcodePrint set theirs in
			// their constructors.
			writer.WriteBeginObject();
			writer.WriteNameAttribute(name);
			writer.WriteAttribute("classid", classID);
			writer.WriteAlignAttribute(align);
		}

		protected override void EndRender(HtmlTextWriter writer)
		{
			base.EndRender (writer);

            writer.WriteEndInlineTag();
		}
        #endregion
	}
}
