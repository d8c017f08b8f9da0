/*
 * Loads the product list from Server.config in the bin folder and works out each product's full
 * plugin list, including the plugins of the products it depends on, recursively. A missing config
 * file yields an empty list. IsDependsProcessed marks products already resolved, so each is
 * expanded once even when several products depend on it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Galbenia.Web.Framework.Common;
using Galbenia.Web.Framework.Models.Server;

namespace Galbenia.Web.Framework.Plugins
{
    /// <summary>
    /// 产品管理者
    /// </summary>
    sealed class ProductManager
    {
        #region 字段和构造
        /// <summary>
        /// 产品列表
        /// </summary>
        IList<Product> products;

        /// <summary>
        /// 创建实例
        /// </summary>
        public ProductManager()
        {
            Load();
        }
        #endregion

        #region 加载
        private void Load()
        {
            string configFilename = Path.Combine(ConfigUtils.BinPath, "Server.config");
            if (!File.Exists(configFilename))
            {
                this.products = new List<Product>();
                return;
            }

            Models.Server.Server server = ConfigUtils.LoadConfig<Models.Server.Server>(configFilename);
            this.products = server.Items;

            foreach (Product product in products)
            {
                product.Init();
                CheckProcessDepends(product);
            }
        }
        /// <summary>
        /// 检查产品是否已经处理过了依赖产品
        /// </summary>
        private void CheckProcessDepends(Product product)
        {
            if (!product.IsDependsProcessed)
            {
                ProcessDepends(product);
            }
        }
        /// <summary>
        /// 处理依赖产品的插件
        /// </summary>
        private void ProcessDepends(Product product)
        {
            IList<string> dependList = product.DependList;
            if (dependList.Count == 0)
            {
                // With no dependencies the product's own plugins are copied as listed, duplicates
                // included.
                product.FullPluginList.AddRange(product.PluginList);
            }
            else
            {
                // Example: if A depends on B, B lists [x, y] and A lists [y, z], A's full list
                // becomes [x, y, z]: dependency plugins first, in dependency order, then A's own,
                // skipping names already present.
                foreach (string name in dependList)
                {
                    Product subProduct = GetProductByName(name);
                    // Resolves the dependency first so its FullPluginList is complete before it is
                    // merged.
                    CheckProcessDepends(subProduct);
                    // 将依赖产品的插件合并
                    AddUniqueToList(subProduct.FullPluginList, product.FullPluginList);
                }
                // 合并产品自身的插件
                AddUniqueToList(new List<string>(product.PluginList), product.FullPluginList);
            }

            product.IsDependsProcessed = true;
        }
        internal Product GetProductByName(string key)
        {
            foreach (Product product in products)
            {
                // Exact name match; an unknown dependency name throws.
                if (product.Name == key)
                {
                    return product;
                }
            }
            throw new InvalidOperationException(string.Format("找不到Name为“{0}”的产品", key));
        }

        private static void AddUniqueToList(List<string> fromList, List<string> toList)
        {
            foreach (string name in fromList)
            {
                // Linear Contains check, so the order of first appearance is kept.
                if (!toList.Contains(name))
                {
                    toList.Add(name);
                }
            }
        }
        #endregion
    }

}
