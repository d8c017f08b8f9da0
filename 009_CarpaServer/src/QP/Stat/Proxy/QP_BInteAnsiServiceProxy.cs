/*
 * Proxy for the member points statistics service that only passes its path to the base class.
 */
namespace CarpaServer.QP.Stat.Proxy {
    
    
    /// <summary>
    /// 会员积分统计业务接口
    /// </summary>
    public class QP_BInteAnsiServiceProxy : Carpa.Net.PageServiceProxy {
        
        public QP_BInteAnsiServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Stat.QP_BInteAnsiService.ajax") {
        }
    }
}
