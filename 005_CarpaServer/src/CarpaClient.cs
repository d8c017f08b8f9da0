/*
 * A page class whose Initialize only runs the base setup, with a nested static class holding one
 * function id constant.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer
{
    public class CarpaClient : Page
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 业务员列表（GetOperationInfos）按单据类型取的又一种业务。没有文件给它编号：接在 VchOperateKind 之后
        /// </summary>
        public static class VchFuncID
        {
            public const int ZDDHTJ = 255;
        }
    }
}
