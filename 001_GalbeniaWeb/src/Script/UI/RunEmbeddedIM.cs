/*
 * RunEmbeddedIM builds the HTML of embedded IM objects. With a tag, only the IMs whose account
 * property on that tag is non-empty are produced. With a null tag, every IM is produced, which
 * IMStatusColumn relies on to build its template table. GetIMHash keys each HTML string by IMName;
 * RenderHTML concatenates them in enumeration order, QQ before AliIM.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// 主要用与计算出所有的IM所生成HTML，并取出对应IM的HTML
    /// </summary>
    class RunEmbeddedIM
    {
        #region internal method: GetIMHash，取得IM，生成的对应HTML的散对象
        
        public Dictionary<string, string> GetIMHash() 
        {
            Dictionary<string, string> outputHash = new Dictionary<string, string>();
            
            IEnumerator<IEmbeddedIM> imEnumerator = createNewEmbeddedObj();
            while (imEnumerator.MoveNext())
            {
                IEmbeddedIM ims = imEnumerator.Current;
                // Dictionary.Add throws if two IMs share an IMName.
                outputHash.Add(ims.IMName, ims.GeneratorEmbeddedHtml());
            }
            return outputHash;
        }

        #endregion
        #region internal method: RenderHTML,生成Html
        public string RenderHTML()
        {
            StringBuilder sb = new StringBuilder();
            IEnumerator<IEmbeddedIM> imEnumerator = createNewEmbeddedObj();
            while (imEnumerator.MoveNext())
            {
                sb.Append(imEnumerator.Current.GeneratorEmbeddedHtml()); 
            }
            // Empty when the tag has no accounts set.
            return sb.ToString();
        }
        #endregion
        #region constructor,构造函数
        public RunEmbeddedIM(IMStatusTag imStatusTag)
        {
            this.imStatusTag = imStatusTag;
        }

        #endregion
        #region Properties
        private IMStatusTag imStatusTag;


        private WeakReference outputHash = new WeakReference(null);
        #endregion
        #region private method: createNewEmbeddedObj()建立相关的IM对象
        /// <summary>
        /// An iterator: the IM objects are created lazily as the caller moves through it, and each
        /// call starts a fresh sequence.
        /// </summary>
        private IEnumerator<IEmbeddedIM> createNewEmbeddedObj()
        {
            //IM状态
            if(null==imStatusTag || !string.IsNullOrEmpty(imStatusTag.QQ))
            {
                yield return new EmbeddedQQ(imStatusTag);
            }
            if (null == imStatusTag || !string.IsNullOrEmpty(imStatusTag.AliIM)) 
            {
                yield return new EmbeddedAliIM(imStatusTag);
            }
        }
        #endregion
    }
}
