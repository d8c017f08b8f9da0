/*
 * Abstract job base whose Execute just runs the subclass's DoExecute and returns its result, with
 * JobObject's session, assert and progress members.
 */
namespace Galbenia.Web.Framework
{
    /// <summary>
    /// 异步任务
    /// </summary>
    public abstract class AsyncJob : JobObject, IJob
    {
        #region 抽象方法
        /// <summary>
        /// 执行任务
        /// </summary>
        protected abstract object DoExecute();
        #endregion

        #region IJob 成员
        public object Execute()
        {
            return this.DoExecute();
        }
        #endregion
    }
}
