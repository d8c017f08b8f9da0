/*
 * Renders a tool bar as a div that holds a one-row table. Its left-aligned items go in the first
 * cell and its right-aligned items go in a right-aligned second cell. Items are collected while
 * the tag body runs, because each ToolItem.DoTag adds itself to Items. They are then split by
 * Align, in their original order, and each part is drawn as its own inner table. Subclasses change
 * the look only through the virtual CSS class getters and the script type name.
 */
using System.Web.UI;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;
using System;

namespace Galbenia.Web.Script.UI
{
	[ChildType(typeof(ToolImage), typeof(ToolSeperator), typeof(ToolButton), TypeName = "ToolItem")]
	public class ToolBar: WebControlEx
	{
		const String cToolBar = "ToolBar";

		private String text;
		private String bgImage;
		/// <summary>
		/// The handle and the bottom line are both shown unless they are turned off.
		/// </summary>
		private Boolean showHandle = true;
		private Boolean showBottomLine = true;
		private String seperatorBgImage;
		private Int32 seperatorWidth;
		private Int32 seperatorHeight;
		/// <summary>
		/// Passed to the inner tables as cell spacing, 1 pixel by default.
		/// </summary>
		private Int32 itemSpacing = 1;

		private ToolItemCollection items = new ToolItemCollection();

		protected override String GetScriptTypeName()
		{
			return cToolBar;
		}

		/// <summary>
		/// With ShowBottomLine false the class string is "ToolBar ToolBarNoBottomLine".
		/// </summary>
		protected override String GetCssClass()
		{
			String className = cToolBar;
			if(!showBottomLine)
				className += " ToolBarNoBottomLine";
			return className;
		}

		protected override void BeginRender(HtmlTextWriter writer)
		{			
			base.BeginRender(writer);
			// This div is closed by the last of the four end tags in EndRender.
			writer.WriteBeginDiv();
		}

		/// <summary>
		/// Returns a new collection on each call, so the shared items list is never changed by the
		/// split.
		/// </summary>
		private ToolItemCollection GetItems(HAlign align)
		{
			ToolItemCollection items = new ToolItemCollection();
			foreach(ToolItem item in this.items)
			{
				if(item.Align == align)
					items.Add(item);
			}
			return items;
		}

		protected override void EndRender(HtmlTextWriter writer)
		{						
			// The background is resolved as a web resource URL and set on the control style before
			// the base end-render step.
			if(!String.IsNullOrEmpty(bgImage))
			{
				Style.BackgroundImageUrl = Page.GetWebResourceUrl(bgImage);
			}
			
			base.EndRender(writer);
			// Child item tags run here and add themselves to Items, so the left/right split below
			// sees no items if it runs before this call.
			InvokeBody(writer);			

			writer.WriteBeginTable();
			writer.WriteTableAttribute();
			writer.WriteWidthAttribute("100%");
			if(Height > 0)
				writer.WriteHeightAttribute(Height);
			writer.WriteBeginTr();
			writer.WriteBeginTd();

			// Example: with three left items and two right items, a separator follows the third
			// left item, and the bar text sits in the right cell before the two right items.
			ToolItemCollection lefts = GetItems(HAlign.Left);
			ToolItemCollection rights = GetItems(HAlign.Right);

			// The handle is drawn only in the left group, and the trailing separator only when a
			// right group exists.
			RenderItems(writer, lefts, showHandle, false, rights.Count > 0);
			
			writer.WriteEndTag();
			writer.WriteBeginTd();
			writer.WriteAlignAttribute("right");

			RenderItems(writer, rights, false, true, false);			

			// The end tags close, in order, the right cell, the row, the outer table and the div
			// opened in BeginRender.
			writer.WriteEndTag();
			writer.WriteEndTag();			
			writer.WriteEndTag();
			writer.WriteEndTag();
		}

		/// <summary>
		/// Writes one inner table row: an optional handle cell, an optional text cell, then one
		/// cell per item carrying its id, visibility, enabled state, class and hint. It adds a
		/// separator before items that begin a group and, when asked, after the last item.
		/// </summary>
		private void RenderItems(HtmlTextWriter writer, ToolItemCollection partItems, Boolean showTheHandle, Boolean renderText, Boolean renderLastSeperator)
		{
			writer.WriteBeginTable();
			writer.WriteTableAttribute(0, itemSpacing, 0);
			writer.WriteBeginTr();

			if(showTheHandle)
			{
				writer.WriteBeginTd();	
				writer.WriteBeginDiv();
				writer.WriteClassAttribute(GetToolBarHandleCssClass());
				writer.WriteEndTag();
				writer.WriteEndTag();
			}

			if(renderText && !String.IsNullOrEmpty(text))
			{
				writer.WriteBeginTd();
				writer.WriteAttribute("valign", "middle");
				// Line height equal to a positive Height centers the caption vertically; zero or
				// less adds no style.
				if(this.Height > 0)
					writer.WriteStyleAttribute(String.Format("line-height:{0}px;", Height));
				// The caption cell gets an id built from ClientID, for example "tb_text" for
				// ClientID "tb".
				writer.WriteIdAttribute(ClientID + "_text");
				writer.WriteText(text + "&nbsp;");
				writer.WriteEndTag();
			}

			for (Int32 i = 0, count = partItems.Count; i < count; i++ )
			{
				ToolItem item = partItems[i];

				
				if(item.BeginGroup)
				{
					// The separator takes the item's visibility, so hiding the item also hides its
					// group separator.
					ToolSeperator.RenderSeperator(writer, item.Visible, GetToolSeperatorCssClass(), Page, seperatorBgImage, seperatorWidth, seperatorHeight);
				}

				writer.WriteBeginTd();
				writer.WriteIdAttribute(item.ClientID);
				writer.WriteVisibleAttribute(item.Visible);
				writer.WriteEnabledAttribute(item.Enabled);
				writer.WriteClassAttribute(item.GetCssClass());
				writer.WriteTitleAttribute(item.Hint);
				writer.WriteAlignAttribute("center");
				writer.WriteAttribute("valign", "middle");
				if(this.Height > 0)
				    writer.WriteStyleAttribute(String.Format("line-height:{0}px;", Height));
				item.RenderTag(writer);
				writer.WriteEndTag();

				// Matches only the last index, so an empty group writes no trailing separator.
				if(renderLastSeperator && i == count -1)
				{
					ToolSeperator.RenderSeperator(writer, true, GetToolSeperatorCssClass(), Page, seperatorBgImage, seperatorWidth, seperatorHeight);
				}
			}
			
			writer.WriteEndTag();
			writer.WriteEndTag();
		}

		protected virtual String GetToolBarHandleCssClass()
		{
			return "ToolBarHandle";
		}

		protected virtual String GetToolSeperatorCssClass()
		{
			return "ToolSeperator";
		}

		/// <summary>
		/// Sets the item's parent before adding it, which the item's ToolBar lookup and RealName
		/// require.
		/// </summary>
		public void AddItem(ToolItem item)
		{
            item.Parent = this;
			items.Add(item);
		}

		/// <summary>
		/// Width and Height read and write the control style directly.
		/// </summary>
		public String Width
		{
			get { return Style.WidthWithUnit; }
			set { Style.WidthWithUnit = value; }
		}

		public Int32 Height
		{
			get { return Style.Height; }
			set { Style.Height = value; }
		}

		public String SeperatorBgImage
		{
			get { return seperatorBgImage; }
			set { seperatorBgImage = value; }
		}

		public Int32 SeperatorWidth
		{
			get { return seperatorWidth; }
			set { seperatorWidth = value; }
		}

		public Int32 SeperatorHeight
		{
			get { return seperatorHeight; }
			set { seperatorHeight = value; }
		}

		public Int32 ItemSpacing
		{
			get { return itemSpacing; }
			set { this.itemSpacing = value; }
		}

		public Boolean ShowHandle
		{
			get { return showHandle; }
			set { showHandle = value; }
		}

		public Boolean ShowBottomLine
		{
			get { return showBottomLine; }
			set { showBottomLine = value; }
		}

		public String Text
		{
			get { return this.text; }
			set { this.text = value; }
		}

		public String BgImage
		{
			get { return this.bgImage; }
			set { this.bgImage = value; }
		}

		public ToolItemCollection Items
		{
			get { return this.items; }
		}
	}
}
