/*
 * Sets up the multi-select repair item type selector without requiring a login, exposing a paged
 * type data source and whether a filter was passed; Query contributes no result.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Data.SqlClient;
using System.Data;

namespace CarpaServer.QP.Base
{
    /// <summary>
    /// 多选维修项目类型服务
    /// </summary>
    [NoNeedLogin]
    public class MultRITypeSelectorService : QP_Selector_Service
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["sysCount"] = 5;
            Context["riTypeDataSource"] = new RITypeSelectorPagerSource(PageParams);
            // True when the filter parameter is missing or empty.
            Context["filterQuery"] = string.IsNullOrEmpty(Convert.ToString(PageParams.GetValue<string>("filter")));
        }

        public override IHashObject Query(HashObject info)
        {
            return null;
        }
    }
}
