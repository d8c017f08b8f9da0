/*
 * Configuration model of one plugin: its assembly, its dependencies string and its child items,
 * with location values derived from Filename.
 */
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using Galbenia.Serialization.Xml;
namespace Galbenia.Web.Framework.Models.Server
{
    [ContentProperty("Items")]
    public sealed class Plugin
    {
        #region Name属性
        IList items = new ArrayList();

        /// <summary>
        /// 程序集的名称
        /// </summary>
        [NotEmpty]
        public string Assembly { get; set; }


        /// <summary>
        /// 要求依赖的产品
        /// </summary>
        public string Depends { get; set; }
        #endregion

        /// <summary>
        /// 插件的构造项
        /// </summary>
        public IList Items
        {
            get { return items; }
        }

        internal string Filename { get; set; }

        internal string BaseDirectory
        {
            get { return Path.GetDirectoryName(Filename); }
        }
        internal string Name
        {
            // Example: a Filename of "Plugins/Orders/plugin.config" gives BaseDirectory
            // "Plugins/Orders" and Name "Orders".
            get { return Path.GetFileName(BaseDirectory); }
        }
    }

}
