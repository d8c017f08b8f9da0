/*
 * Declares four NewOA proxies; two only fix a service path, and two each add one call that sends
 * its IHashObject argument nested under the key "data".
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.NewOA.Proxy
{
    public class FilterRangeServiceProxy: Carpa.Net.PageServiceProxy{
        public FilterRangeServiceProxy():base("CarpaServer/CarpaServer.NewOA.FilterRangeService.ajax"){}
    }
    public class BBS_PersonalNoteServiceProxy: Carpa.Net.PageServiceProxy{
        public BBS_PersonalNoteServiceProxy():base("CarpaServer/CarpaServer.NewOA.BBS_PersonalNoteService.ajax"){}
        /// <summary>
        /// The answer reaches onSuccess as an int, unlike Del in the inbox proxy, which delivers a
        /// bool.
        /// </summary>
        public void DelNote(IHashObject data,WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke<int>("DelNote",new HashObject(new String []{"data"},new Object []{data}),onSuccess,null);

        }
    }
    public class BBS_PersonalInboxServiceProxy: Carpa.Net.PageServiceProxy{
        public BBS_PersonalInboxServiceProxy():base("CarpaServer/CarpaServer.NewOA.BBS_PersonalInboxService.ajax"){}/// <summary>
        /// "删除记录"
        /// </summary>
        public void Del(IHashObject data,WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Like DelNote, it nests data under "data" and passes null as the last Invoke
            // argument, but the result type handed to onSuccess is bool.
            this.Invoke<bool>("Del",new HashObject(new String []{"data"},new Object []{data}),onSuccess,null);

        }
    }
    public class BBS_AddArticleServiceProxy: Carpa.Net.PageServiceProxy{
        public BBS_AddArticleServiceProxy():base("CarpaServer/CarpaServer.NewOA.BBS_AddArticleService.ajax"){}
    }
}
