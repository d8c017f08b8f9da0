/*
 * Client-side helper that forwards each base-data request to BaseUtilsClientForServerServiceProxy
 * unchanged. It covers category checks, limit checks, tree data and the tree-visibility setting.
 * It keeps no state of its own.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy; 

namespace CarpaClient.Base
{
    public class BaseUtilsClientForServer
    {
        /// <summary>
        /// Each access builds a new proxy, so every call gets its own instance.
        /// </summary>
        BaseUtilsClientForServerServiceProxy serviceProxy
        {
            get { return new BaseUtilsClientForServerServiceProxy(); }
        }

        /// <summary>
        /// 检查资料类型添加
        /// </summary>
        /// <param name="obj"></param>
        public void BaseInfoCategoryCheck(IHashObject obj)
        {
            serviceProxy.BaseInfoCategoryCheck(obj);
        }

        /// <summary>
        /// 取得树状结构目录
        /// </summary>
        /// <param name="dbname"></param>
        /// <param name="parentnode"></param>
        /// <returns></returns>
        public IHashObject getTreeViewData(string parid, string dbname, string parentnode)
        {
            return serviceProxy.getTreeViewData(parid, dbname, parentnode);
        }

        /// <summary>
        /// 增加复制资料类别时验证是否超过限制
        /// </summary>
        /// <param name="parid"></param>
        /// <param name="baseType">资料类型</param>
        /// <param name="type">1-新增;2-编辑复制</param>
        public void CheckLimitAddCopyCategory(string parid, string baseType, int type)
        {
            // Per the doc comment, type is 1 for add and 2 for edit-copy; this helper passes it
            // through unchanged.
            serviceProxy.CheckLimitAddCopyCategory(parid, baseType, type);
        }

        public void SaveTreeIsShow(string dbname, Boolean IsShow)
        {
            // The completion callback is empty, so nothing happens on the client when the save
            // finishes.
            serviceProxy.SaveTreeIsShow(dbname, IsShow, () => {
            });
        }

    }
}
