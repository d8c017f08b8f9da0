/*
 * Abstract base for query pages. Initialize runs the parent chain first, then stops page setup by
 * throwing InvalidOperationException when the QueryModuleId page parameter or the current user's
 * ID is missing.
 */
using System;

namespace CarpaServer.SysUtils
{
    /// <summary>
    /// 查询界面公用结构，必须提供模块ID【QueryModuleId】且用户ID不能为空
    /// </summary>
    [Serializable]
    public abstract class FzDrpButtonBasePageService : FzDrpBasePageService
    {
        public FzDrpButtonBasePageService() { }

        public override void Initialize()
        {
            base.Initialize();

            string moduleId = base.PageParams.GetValue<string>("QueryModuleId");
            string userId = CarpaServer.AppUtils.UserInfo.UserID;
            // Null and empty strings count alike, so an override that calls this Initialize first
            // only continues when both IDs are present.
            if (string.IsNullOrEmpty(moduleId) || string.IsNullOrEmpty(userId))
            {
                throw new InvalidOperationException("报表初始化异常！\n1.模块ID未定义【QueryModuleId】.\n2.用户ID为空值.");
            }
        }
    }
}
