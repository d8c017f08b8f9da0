/*
 * Abstract base for items inside a ToolBar. During tag processing an item adds itself to its
 * parent bar's Items. InitScript sends param, the drop-down menu id, the click handler and the
 * shortcut to the client. RenderImg writes item images from one of three possible sources. An
 * item's id defaults to the bar id joined with the item's name or its position in the bar.
 */
using System;
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{	
	public abstract class ToolItem : ScriptControl
	{
		private String name;
		private Boolean enabled = true;
		private String hint;
		private object param;		
		private Boolean beginGroup;
		private String onClick;
		private String skinName;
		private HAlign align = HAlign.Left;
		private String dropDownMenu;
		private Shortcut shortcut;

		public virtual String GetCssClass()
		{
			// Null by default; ToolBar writes the returned value as the class of the item's cell.
			return null;
		}

		public override void DoTag(HtmlTextWriter writer)
		{
			// Adds to the parent bar's Items, which ToolBar renders later after its body has run.
			ToolBar.Items.Add(this);
		}

		protected override void InitScript()
		{			
			AddScriptProperty("param", param);
			AddScriptProperty("dropDownMenuId", dropDownMenu);

			AddScriptEvent("click", OnClick);

			AddScriptProperty("shortcut", shortcut, Shortcut.None);
		}

		public override void RegisterInitScript(HtmlTextWriter writer)
		{
			String itemId = ID;
			RegisterInitScript(itemId, itemId);
		}

		/// <summary>
		/// Checks only the direct parent and throws ScriptTagException when it is missing or is not
		/// a ToolBar; subclasses such as LargeToolBar pass.
		/// </summary>
		private ToolBar ToolBar
		{
			get { 
				if(parent == null 
					|| !(parent is ToolBar)
					)
					throw new ScriptTagException("该标签必须在 <ToolBar> 标签中使用");
				return (ToolBar)parent; 
			}
		}

		/// <summary>
		/// For bar "tb", an unnamed item at index 2 gives "tb_item2" and an item named "save" gives
		/// "tb_save". An unnamed item not yet in Items gets index -1, giving "tb_item-1".
		/// </summary>
		public String RealName
		{
			get
			{
				ToolBar toolBar = ToolBar;
				return toolBar.ID + "_" + (String.IsNullOrEmpty(name) ? "item" + toolBar.Items.IndexOf(this) : name);
			}
		}

		protected override String GetID()
		{
			// An explicit internal id wins; otherwise the id is derived from RealName.
			return String.IsNullOrEmpty(this.InternalID) ? RealName : base.GetID();
		}

		protected void RenderImg(HtmlTextWriter writer, String imageSrc, String image, String skinImage, Int32 width, Int32 height)
		{
			RenderImg(writer, imageSrc, image, skinImage, width, height, null);
		}

		/// <summary>
		/// Source precedence is imageSrc through Context.ConvertUrl, then the skin image under
		/// skinName, then the web resource image. The method throws MissingAttributeException when
		/// all three are empty.
		/// </summary>
		protected void RenderImg(HtmlTextWriter writer, String imageSrc, String image, String skinImage, Int32 width, Int32 height, String cursor)
		{
			Boolean hasImageSrc = !String.IsNullOrEmpty(imageSrc);
			Boolean hasSkinImage = !String.IsNullOrEmpty(skinImage);
			if(String.IsNullOrEmpty(image) && !hasImageSrc && !hasSkinImage)
				throw new MissingAttributeException("Icon 或 Image");

			writer.WriteBeginImg();
			writer.WriteWidthAttribute(width);
			writer.WriteHeightAttribute(height);
            writer.WriteAlignAttribute("absmiddle");
			writer.WriteSrcAttribute(
				hasImageSrc 
					? Context.ConvertUrl(imageSrc)
					: (
						hasSkinImage
							? Page.GetSkinResourceUrl(skinName, skinImage)
							: Page.GetWebResourceUrl(image)
					) 
				);
			
			if(!String.IsNullOrEmpty(cursor))
				writer.WriteStyleAttribute("cursor:" + cursor);

			writer.WriteEndTag();
		}

        /// <summary>
        /// Write-only; it is read only by the skin image branch of RenderImg.
        /// </summary>
        internal String SkinName
        {
            set { skinName = value; }
        }

		public String Name
		{
			get { return name; }
			set { name = value; }
		}
		
		public Boolean Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}

		public String Hint
		{
			get { return hint; }
			set { hint = value; }
		}

		public Boolean BeginGroup
		{
			get { return beginGroup; }
			set { beginGroup = value; }
		}

		public String OnClick
		{
			get { return onClick; }
			set { onClick = value; }
		}

		public object Param
		{
			get { return param; }
			set { param = value; }
		}

		public HAlign Align
		{
			get { return align; }
			set { align = value; }
		}

		public String DropDownMenu
		{
			get { return dropDownMenu; }
			set { dropDownMenu = value; }
		}

		public Shortcut Shortcut
		{
			get { return shortcut; }
			set { shortcut = value; }
		}
	}
}
