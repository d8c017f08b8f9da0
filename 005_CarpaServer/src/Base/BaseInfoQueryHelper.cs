/*
 * Declares an empty helper class that has only a parameterless constructor.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    public class BaseInfoQueryHelper
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseInfoQueryHelper()
        {
        }

    }
}
