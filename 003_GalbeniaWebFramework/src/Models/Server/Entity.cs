/*
 * Server-side entity definition that can name a replacement type, resolved into a full type name
 * and assembly name when the entity is initialized.
 */
using Galbenia.Serialization.Xml;

namespace Galbenia.Web.Framework.Models.Server {
	public sealed class Entity : ObjectBase {
		#region Replacement

		/// <summary>
		/// 替换类型。
		/// </summary>
		public string Replacement {
			get { return replacement; }
			set { replacement = value; }
		}
		string replacement;

		protected override void DoInit() {
			base.DoInit();

			// Runs after the base initialization and resolves Replacement the same way the base
			// resolves its own type.
			this.ParseType(Replacement, out replacementTypeFullName, out replacementTypeAssemblyName);
		}
		string replacementTypeFullName;
		internal string ReplacementTypeFullName {
			get { return replacementTypeFullName; }
		}
		string replacementTypeAssemblyName;
		internal string ReplacementTypeAssemblyName {
			get { return replacementTypeAssemblyName; }
		}

		#endregion // Replacement
	}
}
