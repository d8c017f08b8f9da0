/*
 * Indexer of named values, plus the product name ObjectFactory keys plugins by.
 */
namespace Galbenia.Web.Framework
{
    using System;

    public interface IContext
    {
        String ProductName { get; }
		Object this[String name] { get; set; }
    }
}
