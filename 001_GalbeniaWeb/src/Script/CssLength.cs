/*
 * Converts CSS length strings to an integer plus a unit, pixels or percent, and back again. For
 * example, ' 50 % ' normalizes to '50%'.
 */
using System;

namespace Galbenia.Web.Script {
	public static class CssLength {
		public static int Parse(string str, out CssLengthUnit unit) {
			unit = CssLengthUnit.Pixel;
			if (string.IsNullOrEmpty(str)) {
				return 0;
			}

			string s = str.Trim();
			string u = null;
			// The first non-digit splits the number from the unit. '12em' gives 12 in pixels
			// because only '%' is recognised, and '-5px' gives 0 because the sign ends an empty
			// number.
			for (int i = 0; i < s.Length; i++) {
				if (s[i] < '0' || s[i] > '9') {
					u = s.Substring(i).Trim();
					s = s.Substring(0, i).Trim();
					break;
				}
			}

			int l = 0;
			int.TryParse(s, out l);
			if (u == UnitToString(CssLengthUnit.Percent)) {
				unit = CssLengthUnit.Percent;
			}

			return l;
		}

		public static int Parse(string str) {
			CssLengthUnit unit;
			return Parse(str, out unit);
		}

		public static string Normalize(string str, out int length) {
			CssLengthUnit unit;
			length = Parse(str, out unit);
			return ToString(length, unit);
		}

		public static string ToString(int value, CssLengthUnit unit) {
			return value.ToString() + UnitToString(unit);
		}

		public static string UnitToString(CssLengthUnit unit) {
			switch (unit) {
				case CssLengthUnit.Percent:
					return "%";
				default:
					return "px";
			}
		}

		public const string Percent100 = "100%";
	}
}
