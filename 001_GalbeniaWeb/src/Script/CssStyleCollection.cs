/*
 * Stores inline CSS declarations as name/value pairs and exposes typed properties for common ones,
 * writing pixel lengths through CssLength. Most properties read and write the underlying entry
 * directly. Left, Top, Width and Height also keep an int field, and their getters return that
 * field instead of parsing the entry. The WithUnit setters parse through CssLength.Normalize,
 * storing the normalized string in the collection and the number in those same fields. Value emits
 * each entry as 'name:value;' and then appends AdditionalValue unchanged.
 */
using System;
using System.Text;
using System.Collections.Specialized;

namespace Galbenia.Web.Script {
	public sealed class CssStyleCollection : NameValueCollection {
		/// <summary>
		/// An entry set to an empty string counts as absent, the same as a missing one.
		/// </summary>
		public bool HasProperty(string name) {
			return !string.IsNullOrEmpty(this[name]);
		}

		private const char Delimiter = ':';

		private static class CssConsts {
			public const string Bold = "bold";
			public const string Underline = "underline";
		}

		private static class CssDisplay {
			public const string None = "none";
			public const string Block = "block";
			public const string Inline = "inline";
		}

		private static class CssFloat {
			public const string Left = "left";
			public const string Right = "right";
		}

		internal static class CssProperties {
			public const string Display = "display";
			public const string Visibility = "visibility";
			public const string Left = "left";
			public const string Top = "top";
			public const string Width = "width";
			public const string Height = "height";
			public const string MinWidth = "min-width";
			public const string MinHeight = "min-height";
			public const string Color = "color";
			public const string Border = "border";
			public const string BorderLeft = "border-left";
			public const string BorderRight = "border-right";
			public const string Background = "background";
			public const string BackgroundColor = "background-color";
			public const string BackgroundImage = "background-image";
			public const string FontSize = "font-size";
			public const string LineHeight = "line-height";
			public const string FontWeight = "font-weight";
			public const string TextDecoration = "text-decoration";
			public const string Float = "float";
			public const string Position = "position";
			public const string Margin = "margin";
			public const string MarginLeft = "margin-left";
			public const string MarginRight = "margin-right";
			public const string Overflow = "overflow";
			public const string TextAlign = "text-align";
			public const string BorderCollapse = "border-collapse";
			public const string Padding = "padding";
			public const string PaddingLeft = "padding-left";
			public const string PaddingRight = "padding-right";
			public const string Cursor = "cursor";
			public const string WhiteSpace = "white-space";
		}

		internal static class CssBorderCollapse {
			public const string Collapse = "collapse";
		}

		public string Display {
			get { return this[CssProperties.Display]; }
			set { this[CssProperties.Display] = value; }
		}

		/// <summary>
		/// Visible maps onto display, and only the exact value 'none' reads as not visible. Making
		/// it visible removes the entry rather than writing 'block' or 'inline'.
		/// </summary>
		public bool Visible {
			get { return CssDisplay.None != Display; }
			set {
				if (value) {
					Remove(CssProperties.Display);
				} else {
					Display = CssDisplay.None;
				}
			}
		}

		/// <summary>
		/// Hidden uses the separate visibility property, so Visible and Hidden can both be true at
		/// once.
		/// </summary>
		public bool Hidden {
			get { return "hidden" == this[CssProperties.Visibility]; }
			set {
				if (value) {
					this[CssProperties.Visibility] = "hidden";
				} else {
					Remove(CssProperties.Visibility);
				}
			}
		}

		/// <summary>
		/// A missing or non-numeric entry parses to 0. The unit is discarded, so '50%' also reads
		/// as 50.
		/// </summary>
		private int GetLength(string name) {
			string str = this[name];
			return CssLength.Parse(str);
		}

		/// <summary>
		/// Always writes a pixel value, e.g. 12 becomes '12px'.
		/// </summary>
		private void SetLength(string name, int value) {
			this[name] = CssLength.ToString(value, CssLengthUnit.Pixel);
		}

		/// <summary>
		/// The getter returns this field, which changes only through this setter. Setting or
		/// removing the 'left' entry by name leaves it unchanged.
		/// </summary>
		private int left;
		public int Left {
			get { return left; }
			set {
				SetLength(CssProperties.Left, value);
				this.left = value;
			}
		}

		private int top;
		public int Top {
			get { return top; }
			set {
				SetLength(CssProperties.Top, value);
				this.top = value;
			}
		}

		/// <summary>
		/// Written by Width, WidthWithUnit and MinWidthWithUnit; the Width getter returns it
		/// without consulting the 'width' entry.
		/// </summary>
		private int width;
		public int Width {
			get { return width; }
			set {
				SetLength(CssProperties.Width, value);
				this.width = value;
			}
		}

		/// <summary>
		/// Accepts a string with a unit. '50%' is stored as '50%' and Width becomes 50. 'auto' has
		/// no digits, so it is stored as '0px' and Width becomes 0.
		/// </summary>
		public string WidthWithUnit {
			get { return this[CssProperties.Width]; }
			set {
				this[CssProperties.Width] = CssLength.Normalize(value, out width);
			}
		}

		private int height;
		public int Height {
			get { return height; }
			set {
				SetLength(CssProperties.Height, value);
				this.height = value;
			}
		}

		public string HeightWithUnit {
			get { return this[CssProperties.Height]; }
			set {
				this[CssProperties.Height] = CssLength.Normalize(value, out height);
			}
		}

		/// <summary>
		/// The parsed minimum also goes into the width field. After this setter, Width returns the
		/// minimum while the 'width' entry reads 'auto'.
		/// </summary>
		public string MinWidthWithUnit {
			get { return this[CssProperties.MinWidth]; }
			set {
				this[CssProperties.MinWidth] = CssLength.Normalize(value, out width);
				this[CssProperties.Width] = "auto";
			}
		}

		/// <summary>
		/// As with MinWidthWithUnit, the parsed minimum replaces the height field and the 'height'
		/// entry becomes 'auto'.
		/// </summary>
		public string MinHeightWithUnit {
			get { return this[CssProperties.MinHeight]; }
			set {
				this[CssProperties.MinHeight] = CssLength.Normalize(value, out height);
				this[CssProperties.Height] = "auto";
			}
		}

		public string Color {
			get { return this[CssProperties.Color]; }
			set { this[CssProperties.Color] = value; }
		}

		/// <summary>
		/// Unlike Width, FontSize parses the entry on every get. Setting it also adds line-height
		/// 1.2 when none is present, keeping any existing line height.
		/// </summary>
		public int FontSize {
			get {
				return GetLength(CssProperties.FontSize);
			}
			set {
				SetLength(CssProperties.FontSize, value);
				if (!HasProperty(CssProperties.LineHeight)) {
					LineHeight = "1.2";
				}
			}
		}

		public string LineHeight {
			get {
				return this[CssProperties.LineHeight];
			}
			set {
				this[CssProperties.LineHeight] = value;
			}
		}

		public string FontWeight {
			get { return this[CssProperties.FontWeight]; }
			set { this[CssProperties.FontWeight] = value; }
		}

		/// <summary>
		/// Only the exact string 'bold' reads as true, so numeric weights such as '700' read as
		/// false. Clearing removes font-weight entirely.
		/// </summary>
		public bool BoldFont {
			get { return CssConsts.Bold == FontWeight; }
			set {
				if (value) {
					FontWeight = CssConsts.Bold;
				} else {
					Remove(CssProperties.FontWeight);
				}
			}
		}

		public string TextDecoration {
			get { return this[CssProperties.TextDecoration]; }
			set { this[CssProperties.TextDecoration] = value; }
		}

		/// <summary>
		/// Only an exact 'underline' reads as true; combined values like 'underline overline' read
		/// as false.
		/// </summary>
		public bool UnderlineFont {
			get { return CssConsts.Underline == TextDecoration; }
			set {
				if (value) {
					TextDecoration = CssConsts.Underline;
				} else {
					Remove(CssProperties.TextDecoration);
				}
			}
		}

		public string Border {
			get { return this[CssProperties.Border]; }
			set { this[CssProperties.Border] = value; }
		}

		public string BorderLeft {
			get { return this[CssProperties.BorderLeft]; }
			set { this[CssProperties.BorderLeft] = value; }
		}

		public string BorderRight {
			get { return this[CssProperties.BorderRight]; }
			set { this[CssProperties.BorderRight] = value; }
		}

		public string Padding {
			get { return this[CssProperties.Padding]; }
			set { this[CssProperties.Padding] = value; }
		}

		public string PaddingLeft {
			get { return this[CssProperties.PaddingLeft]; }
			set { this[CssProperties.PaddingLeft] = value; }
		}

		/// <summary>
		/// Pixel view of padding-left: reads parse the entry (0 when absent), and writes always
		/// store px.
		/// </summary>
		public int PaddingLeftPixel {
			get { return GetLength(CssProperties.PaddingLeft); }
			set { SetLength(CssProperties.PaddingLeft, value); }
		}

		public string PaddingRight {
			get { return this[CssProperties.PaddingRight]; }
			set { this[CssProperties.PaddingRight] = value; }
		}

		public int PaddingRightPixel {
			get { return GetLength(CssProperties.PaddingRight); }
			set { SetLength(CssProperties.PaddingRight, value); }
		}

		public string Background {
			get { return this[CssProperties.Background]; }
			set { this[CssProperties.Background] = value; }
		}

		public string BackgroundColor {
			get { return this[CssProperties.BackgroundColor]; }
			set { this[CssProperties.BackgroundColor] = value; }
		}

		public string BackgroundImage {
			get { return this[CssProperties.BackgroundImage]; }
			set { this[CssProperties.BackgroundImage] = value; }
		}

		/// <summary>
		/// Wraps the value as url('...') on write. The getter returns the wrapped string, so
		/// 'a.png' reads back as url('a.png').
		/// </summary>
		public string BackgroundImageUrl {
			get { return this.BackgroundImage; }
			set { this.BackgroundImage = "url('" + value + "')"; }
		}

		/// <summary>
		/// Any float value other than left or right, including a missing entry, reads as None.
		/// Setting None or any other value removes the entry.
		/// </summary>
		public FloatPosition Float {
			get {
				switch (this[CssProperties.Float]) {
					case CssFloat.Left:
						return FloatPosition.Left;
					case CssFloat.Right:
						return FloatPosition.Right;
					default:
						return FloatPosition.None;
				}
			}
			set {
				switch (value) {
					case FloatPosition.Left:
						this[CssProperties.Float] = CssFloat.Left;
						break;
					case FloatPosition.Right:
						this[CssProperties.Float] = CssFloat.Right;
						break;
					default:
						Remove(CssProperties.Float);
						break;
				}
			}
		}

		public string Position {
			get { return this[CssProperties.Position]; }
			set { this[CssProperties.Position] = value; }
		}

		public string Margin {
			get { return this[CssProperties.Margin]; }
			set { this[CssProperties.Margin] = value; }
		}

		public string MarginLeft {
			get { return this[CssProperties.MarginLeft]; }
			set { this[CssProperties.MarginLeft] = value; }
		}

		public string MarginRight {
			get { return this[CssProperties.MarginRight]; }
			set { this[CssProperties.MarginRight] = value; }
		}

		public string Overflow {
			get { return this[CssProperties.Overflow]; }
			set { this[CssProperties.Overflow] = value; }
		}

		public string BorderCollapse {
			get { return this[CssProperties.BorderCollapse]; }
			set { this[CssProperties.BorderCollapse] = value; }
		}

		/// <summary>
		/// Only 'center' and 'right' are recognised; a missing or other value, such as 'justify',
		/// maps to Left.
		/// </summary>
		private static HAlign StringToHAlign(string str) {
			switch(str) {
				case "center":
					return HAlign.Center;
				case "right":
					return HAlign.Right;
				default:
					return HAlign.Left;
			}
		}

		public HAlign TextAlign {
			get { return StringToHAlign(this[CssProperties.TextAlign]); }
			set { this[CssProperties.TextAlign] = HtmlTextWriter.HAlignToString(value, false); }
		}

		public string Cursor {
			get { return this[CssProperties.Cursor]; }
			set { this[CssProperties.Cursor] = value; }
		}

		/// <summary>
		/// Raw CSS text appended after the generated declarations in Value. It is not a collection
		/// entry, so Count and HasProperty ignore it.
		/// </summary>
		private string additionalValue;
		public string AdditionalValue {
			get { return additionalValue; }
			set { additionalValue = value; }
		}

		/// <summary>
		/// A missing white-space entry reads as wrapping; only 'nowrap' reads as false.
		/// </summary>
		internal bool WordWrap {
			get {
				return this[CssProperties.WhiteSpace] != "nowrap";
			}
			set {
				this[CssProperties.WhiteSpace] = value ? "normal" : "nowrap";
			}
		}

		/// <summary>
		/// Entries come out in collection order, followed by AdditionalValue. For example,
		/// display=none then width=10px gives 'display:none;width:10px;'.
		/// </summary>
		public string Value {
			get {
				StringBuilder stringBuilder = new StringBuilder();
				string name;
				string value;
				for(int i=0;i<this.Count;i++) {
					name = this.GetKey(i);
					value = this[name];
					stringBuilder.Append(name).Append(Delimiter).Append(value).Append(";");
				}
				stringBuilder.Append(additionalValue);
				return stringBuilder.ToString();
			}
		}
	}
}
