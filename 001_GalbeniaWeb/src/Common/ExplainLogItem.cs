/*
 * Log item made of public string fields, one per plan column plus the SQL text, with no behaviour
 * beyond what LogItem provides.
 */
using System;
using System.Web;

namespace Galbenia.Web.Common {
	internal class ExplainLogItem : LogItem {

		public string SelectType;
		public string TableName;
		public string Type;
		public string PossibleKeys;
		public string Key;
		public string KeyLen;
		public string Ref;
		public string Rows;
		public string Extra;
		public string SqlString;
	}
}
