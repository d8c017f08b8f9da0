/*
 * Proxy for the BBS reply-article service. UpdateArticle sends the searched data and the changed
 * data in one request and reports a bool through onSuccess.
 */
namespace CarpaServer.NewOA.Proxy {
    
    
    /// <summary>
    /// 批复回复数业务接口
    /// </summary>
    public class BBS_ReplyArticleServiceProxy : Carpa.Net.PageServiceProxy {
        
        public BBS_ReplyArticleServiceProxy() : 
                base("CarpaServer/CarpaServer.NewOA.BBS_ReplyArticleService.ajax") {
        }
        
        /// <summary>
        /// 批复回复数方法
        /// </summary>
        /// <param name="data">搜索取得的数据</param>
        /// <param name="saveData">修改的数据</param>
        public void UpdateArticle(Carpa.Collections.IHashObject data, Carpa.Collections.IHashObject saveData, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            // Both objects travel in one HashObject under "data" and "saveData". The two arrays
            // list them in the same order.
            this.Invoke<bool>("UpdateArticle", new Carpa.Collections.HashObject(new string[] {
                            "data",
                            "saveData"}, new object[] {
                            data,
                            saveData}), onSuccess, null);
        }
    }
}
