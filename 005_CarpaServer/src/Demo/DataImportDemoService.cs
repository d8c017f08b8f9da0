/*
 * A page service whose single web method, DoBaseInfoTest, exercises BaseInfoUtils for the "ptype"
 * base-info type in two ways: first through an instance bound to that type, then through static
 * calls that repeat the type name on every call. Both paths fetch the cache and config objects,
 * the whole record for key "00003", its display value and its "sonnum" field, and keep the results
 * only in locals.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Demo
{
    public class DataImportDemoService : PageService
    {
        public override void Initialize()
        {
            // 注意，一定要执行父类的此方法，否则Context属性将为null。
            base.Initialize();
        }

        #region 基础信息处理演示
        /// <summary>
        /// 基础信息缓存、配置类演示代码
        /// </summary>
        [WebMethod]
        public void DoBaseInfoTest()
        {
            //基础信息处理类示例
            InstanceUseMethod();
            StaticUseMethod();
        }

        /// <summary>
        /// 基础信息处理类示例
        /// </summary>
        private void InstanceUseMethod()
        {
            // The constructor argument fixes the base-info type, so the calls below pass only the
            // key.
            BaseInfoUtils baseUt = new BaseInfoUtils("ptype");
            Galbenia.XiWa.Script.XWBaseInfoCache cache = baseUt.BaseInfoCache;
            Galbenia.XiWa.Script.XWBaseInfoConfig config = baseUt.BaseInfoConfig;
            IHashObject hoValue = baseUt.GetBaseInfoObject("00003");
            string strValue = baseUt.GetBaseInfoDisplayValue("00003");
            string strValue2 = baseUt.GetBaseInfoValue("00003", "sonnum");
        }

        /// <summary>
        /// 基础信息操作工具类的使用者可以直接使用静态方式访问基础信息缓存、配置类
        /// </summary>
        private void StaticUseMethod()
        {
            Galbenia.XiWa.Script.XWBaseInfoCache cache = BaseInfoUtils.GetBaseInfoCache("ptype");
            Galbenia.XiWa.Script.XWBaseInfoConfig config = BaseInfoUtils.GetBaseInfoConfig("ptype");
            IHashObject hoValue = BaseInfoUtils.GetBaseInfoObject("ptype", "00003");
            string strValue = BaseInfoUtils.GetBaseInfoDisplayValue("ptype", "00003");
            string strValue2 = BaseInfoUtils.GetBaseInfoValue("ptype", "00003", "sonnum");

        }
        #endregion
    }
}
