/*
 * Looks up an id from a VIP card number through ZalbenixQryFocusClientForBillDetailService. One
 * overload hands the String result to onSuccess, and the other returns it from the two-argument
 * Invoke. Both send vipCardNo under the same key, so they must change together.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vip.Proxy
{
    /// <summary>
    ///ZalbenixQryFocusClientForBillDetailService页面服务代理类<br />
    ///ZalbenixQryFocusClientForBillDetailService页面服务代理类
    /// </summary>
    public class ZalbenixQryFocusClientForBillDetailServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// ZalbenixQryFocusClientForBillDetailService页面服务代理类
        /// </summary>
        public ZalbenixQryFocusClientForBillDetailServiceProxy(): base(

        "CarpaServer/CarpaServer.Vip.ZalbenixQryFocusClientForBillDetailService.ajax")
        {
            
        }
        /// <summary>
        /// 获取会员卡对应单位id
        /// </summary>
        /// <param name="onSuccess">Post成功执行代码</param>
        public void VipCardId(String vipCardNo, WebServiceSucceedEventHandler<String> onSuccess)
        {
          this.Invoke<String>("VipCardId",new HashObject(
        new String[]{"vipCardNo"},
        new Object[]{vipCardNo}), onSuccess , null);
        }
      
        /// <summary>
        /// 获取会员卡对应单位id
        /// </summary>
        public String VipCardId(String vipCardNo)
        {
            // Sends the same request as the handler version above and returns the String that
            // Invoke produces unchanged.
            return this.Invoke<String>("VipCardId", new HashObject(
        new String[]{"vipCardNo"},
        new Object[]{vipCardNo}));
        }
    }
}
