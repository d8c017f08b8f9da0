/*
 * Proxy bound to the coupon type edit service path, with no remote methods declared.
 */
namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 卡券类型编辑服务类
    /// </summary>
    public class CouponDetailEditServiceProxy : Carpa.Net.PageServiceProxy
    {
        public CouponDetailEditServiceProxy() : base("CarpaServer/CarpaServer.Vch.CouponDetailEditService.ajax") {}
    }
}
