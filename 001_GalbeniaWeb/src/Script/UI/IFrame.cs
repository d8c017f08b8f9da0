/*
 * Renders an iframe element whose source is Src as given, or else Url resolved through
 * Page.GetWebResourceUrl. BeginRender checks that an address exists, then writes the opening tag,
 * src and frameborder 0. When Scrolling is false it also writes scrolling="no". EndRender closes
 * the tag.
 */
using System;
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{
	/// <summary>
	/// IFrame。
	/// </summary>
	public class IFrame : WebControl
	{
		#region 外部属性

		/// <summary>
		/// 当前控件宽度。
		/// </summary>
		public int Width
		{
			get { return Style.Width; }
			// Width and Height store two less than the value assigned, so setting 100 and reading
			// it back returns 98.
			set { Style.Width = value - 2; }
		}

		/// <summary>
		/// 当前控件高度。
		/// </summary>
		public int Height
		{
			get { return Style.Height; }
			set { Style.Height = value - 2; }
		}

		private bool scrolling = true;
		/// <summary>
		/// 是否支持 Scrolling。
		/// </summary>
		/// <value>True 支持 Scrolling，False 不支持 Scrolling。</value>
		public bool Scrolling
		{
			get { return scrolling;}
			set { scrolling = value; }
		}
        #endregion

		#region 子类重载方法
		/// <summary>
		/// 得到层叠样式表类名。
		/// </summary>
		/// <returns>层叠样式表类名。</returns>
		protected override string GetCssClass()
		{
			return "IFrame";
		}

		protected override void BeginRender(HtmlTextWriter writer)
		{
			base.BeginRender(writer);

			//先检查URL
			if (String.IsNullOrEmpty(Src) && String.IsNullOrEmpty(url)) throw new MissingAttributeException("Url");

			// Reached only when Src or Url is set; otherwise MissingAttributeException for "Url"
			// has already been thrown.
			writer.WriteBeginIFrame();
						
			// Src takes precedence; Url is resolved only when Src is null or empty.
			writer.WriteSrcAttribute(!String.IsNullOrEmpty(src) ? src : Page.GetWebResourceUrl(url));

			writer.WriteAttribute("frameborder", 0);
			if (!scrolling) writer.WriteAttribute("scrolling", "no");
		}
        

		protected override void EndRender(HtmlTextWriter writer)
		{
			base.EndRender(writer);

			writer.WriteEndTag();
		}
        
		#endregion

		#region 外部属性

		private string url;
        /// <summary>
        /// 当前页面的引用地址
        /// </summary>
		public string Url
		{
			get { return url; }
			set { url = value; }
		}

		private string src;
        /// <summary>
        /// 当前页面的引用地址
        /// </summary>
        public string Src
        {
            get { return src; }
            set { src = value; }
        }

		#endregion
	}
}
