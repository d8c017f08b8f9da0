/*
 * Extends IDbHelperCreator with a read-only connection string property.
 */
namespace Galbenia.Web.Framework {
	using System;

	using Galbenia.Web.Framework.Common;
    using Galbenia.Web.Script;

	public interface IDbHelperCreatorEx : IDbHelperCreator
	{
		String ConnectionString { get; }
	}
}
