/*
 * Proxy for the repair-bill parameter settings service. Save sends the settings object and hands
 * an int result to onSuccess.
 */
namespace CarpaServer.QP.Base.Proxy {
    
    
    /// <summary>
    /// 修理单参数设置刷新定义业务接口
    /// </summary>
    public class QP_RepairAutoInfoSetServiceProxy : Carpa.Net.PageServiceProxy {
        
        public QP_RepairAutoInfoSetServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Base.QP_RepairAutoInfoSetService.ajax") {
        }
        
        /// <summary>
        /// 保存修理单参数配置表中
        /// </summary>
        /// <param name="data">存储的数据</param>
        /// <returns>int</returns>
        public void Save(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess) {
            // The data object goes under the key "data". The int comes back only through
            // onSuccess, because the method itself returns void although its doc comment names an
            // int return.
            this.Invoke<int>("Save", new Carpa.Collections.HashObject(new string[] {
                            "data"}, new object[] {
                            data}), onSuccess, null);
        }
    }
}
