/*
 * Wraps one remote operation, UpdateArticle, which sends two hash objects and reports a boolean
 * result through a callback.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy {
    public class BBS_ReplyArticleServiceProxy : PageServiceProxy {
        public BBS_ReplyArticleServiceProxy():base("CarpaServer/CarpaServer.NewOA.BBS_ReplyArticleService.ajax"){}
        /// <summary>
        /// Values follow the key array's order, so data goes under "data" and saveData under
        /// "saveData".
        /// </summary>
        public void UpdateArticle(Carpa.Collections.IHashObject data,Carpa.Collections.IHashObject saveData,WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("UpdateArticle",new HashObject(new String[]{"data","saveData"},data,saveData),onSuccess,null);
        }
    }
}
