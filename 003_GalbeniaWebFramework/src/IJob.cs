/*
 * A unit of work whose Execute call returns an object result.
 */
namespace Galbenia.Web.Framework {
    public interface IJob {
        object Execute();
    }
}
