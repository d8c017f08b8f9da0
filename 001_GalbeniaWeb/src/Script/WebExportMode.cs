/*
 * Serializable, so reordering the members changes stored values, and Aspose, being zero, is the
 * default.
 */
using System;

namespace Galbenia.Web.Script
{
        #region 导入导出
        /// <summary>
        /// Excel导出选择方式
        /// Aspose为文件生成模式，NPOI为内存流模式
        /// </summary>
		[Serializable]
        public enum WebExportMode
        {
            Aspose,NPOI
        }
        #endregion
}
