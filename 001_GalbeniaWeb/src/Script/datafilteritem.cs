/*
 * Describes sort and filter settings. DataOrder pairs a field with a direction. DataFilterItem
 * turns a field, a filter type and up to three string values into one SQL-style condition through
 * SqlExpr, escaping the column name and values with its private helpers. IsValid tells callers
 * whether an item carries enough input to produce a condition.
 */
using System;

namespace Galbenia.Web.Script
{
	[Serializable]
	public sealed class DataOrder
	{
		private string dataField;
		private bool ascending;
		public DataOrder(string dataField, bool ascending)
		{
			this.dataField = dataField;
			this.ascending = ascending;
		}
		public string DataField
		{
			get
			{
				return this.dataField;
			}
		}
		public bool Ascending
		{
			get
			{
				return this.ascending;
			}
		}
	}
	[Serializable]
	public sealed class DataFilterItem
	{
		private string dataField;
		private string value;
		private DataFilterType type;
		private string value1;
		private string value2;
		public DataFilterItem(string dataField, string value, DataFilterType type, string value1, string value2)
		{
			this.dataField = dataField;
			this.value = value;
			this.type = type;
			this.value1 = value1;
			this.value2 = value2;
		}
		public string DataField
		{
			get
			{
				return this.dataField;
			}
		}
		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}
		/// <summary>
		/// A Range item needs at least one bound. An Equals item is always valid, because an empty
		/// value still means "empty or null". Every other type needs a non-empty Value.
		/// </summary>
		internal bool IsValid
		{
			get
			{
				if (this.type == DataFilterType.Range)
				{
					return (!string.IsNullOrEmpty(this.value1) || !string.IsNullOrEmpty(this.value2));
				}
				return this.type == DataFilterType.Equals || !string.IsNullOrEmpty(this.value);
			}
		}
		internal string SqlExpr
		{
			get
			{
				// Backslashes and closing brackets in the field name are escaped first, so a name
				// containing "]" cannot end the bracketed column early.
				string text = "[" + DataFilterItem.EscapeColumnName(this.dataField) + "]";
				switch (this.type)
				{
				case DataFilterType.Like:
					// The value is wrapped in % for a substring match, after its own wildcard
					// characters are made literal by ReplaceValue.
					return string.Format("{0} LIKE '%{1}%'", text, this.ReplaceValue(this.value));
				case DataFilterType.Range:
				{
					bool flag = !string.IsNullOrEmpty(this.value1);
					bool flag2 = !string.IsNullOrEmpty(this.value2);
					// Both bounds give a closed interval. For example, Price with "1" and "5"
					// becomes [Price]>=1 AND [Price]<=5. A single bound gives an open-ended
					// comparison.
					if (flag && flag2)
					{
						return string.Format("{0}>={1} AND {0}<={2}", text, DataFilterItem.FormatValue(this.value1), DataFilterItem.FormatValue(this.value2));
					}
					if (flag)
					{
						return string.Format("{0}>={1}", text, DataFilterItem.FormatValue(this.value1));
					}
					return string.Format("{0}<={1}", text, DataFilterItem.FormatValue(this.value2));
				}
				case DataFilterType.Equals:
				{
					string text2 = string.Format("{0}='{1}'", text, (this.value != null) ? this.value.Replace("'", "''") : string.Empty);
					// An empty or null value also matches nulls. For example, Name with "" becomes
					// [Name]='' or [Name] is null.
					if (string.IsNullOrEmpty(this.value))
					{
						text2 += string.Format(" or {0} is null", text);
					}
					return text2;
				}
				// An Expression item returns Value unchanged as the whole condition, and the
				// column name is not used.
				case DataFilterType.Expression:
					return this.value;
				default:
					throw new ArgumentOutOfRangeException("type", this.type, "类型错");
				}
			}
		}
		/// <summary>
		/// %, *, [ and ] are each wrapped in brackets to match literally, and quotes are doubled.
		/// For example, "50%" becomes "50[%]".
		/// </summary>
		private object ReplaceValue(string value)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			string text = value;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				switch (c)
				{
				case '%':
				case '*':
				case '[':
				case ']':
					stringBuilder.Append(new char[]
					{
						'[',
						c,
						']'
					});
					break;
				default:
					if (c == '\'')
					{
						stringBuilder.Append("''");
					}
					else
					{
						stringBuilder.Append(c);
					}
					break;
				}
			}
			return stringBuilder.ToString();
		}
		private static string EscapeColumnName(string name)
		{
			if (name == null)
			{
				return name;
			}
			return name.Replace("\\", "\\\\").Replace("]", "\\]");
		}
		/// <summary>
		/// The value is parsed as a decimal in the current culture and written back in invariant
		/// form. For example, "3,5" under a comma-decimal culture becomes 3.5. Text that is not a
		/// number is quoted, with its quotes doubled.
		/// </summary>
		private static string FormatValue(string value)
		{
			decimal num;
			if (decimal.TryParse(value, out num))
			{
				return num.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			return "'" + (value != null ? value.Replace("'", "''") : value) + "'";
		}
		public DataFilterType Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}
		public string Value1
		{
			get
			{
				return this.value1;
			}
			set
			{
				this.value1 = value;
			}
		}
		public string Value2
		{
			get
			{
				return this.value2;
			}
			set
			{
				this.value2 = value;
			}
		}
	}
}
