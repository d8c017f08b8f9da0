/*
 * Proxy for the branch-info entry page: its checks and its Save call each wrap one remote method
 * of the same name, sending either the whole branch record under the key "obj" or just the id
 * under "branchid". Most checks exist twice, one handing the result to onSuccess and one returning
 * it from Invoke<T>, while ExistsFullName and Save have only the callback form. The proxy holds no
 * fields, so nothing is kept between calls and each check goes to the server afresh.
 */
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Base.Proxy {
    /// <summary>
    /// 机构信息录入界面后台服务
    /// </summary>
    public class BranchInfoEditServiceProxy : PageServiceProxy {

        /// <summary>
        /// 机构信息录入界面后台服务
        /// </summary>
        public BranchInfoEditServiceProxy(): base("CarpaServer/CarpaServer.Base.BranchInfoEditService.ajax") {
        }
        /// <summary>
        /// 判断机构编码字段是否合法
        /// </summary>
        /// <param name="obj">BranchInfo的Model</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void ExistsUserCode(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess){
            // The result is a string, not a bool, so the callback gets the text the server sends
            // back for the code check.
            Invoke("ExistsUserCode", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        /// <summary>
        /// 判断机构编码字段是否合法
        /// </summary>
        /// <param name="obj">BranchInfo的Model</param>
        public string ExistsUserCode(IHashObject obj){
            return Invoke<string>("ExistsUserCode", new HashObject(new string[] { "obj" }, new object[] { obj }));
        }
        /// <summary>
        /// 判断机构名称字段是否合法
        /// </summary>
        /// <param name="obj">BranchInfo的Model</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void ExistsFullName(IHashObject obj, WebServiceSucceedEventHandler<string> onSuccess){
            // Only a callback form exists, so code that needs the name check's result inline has
            // to wait for onSuccess.
            Invoke("ExistsFullName", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }
        /// <summary>
        /// 机构信息录入界面保存数据
        /// </summary>
        /// <param name="obj">BranchInfo的Model</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess){
            // Save takes the record under the same key "obj" as the checks above, and its bool
            // result is seen only in onSuccess.
            Invoke("Save", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }
        /// <summary>
        /// 判断该机构是否被使用（限新增时)
        /// </summary>
        /// <param name="branchid">机构标识</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void IsBranchUsed(string branchid, WebServiceSucceedEventHandler<bool> onSuccess){
            // Unlike the record-based checks, this one sends only the branch id as a string under
            // "branchid".
            Invoke("IsBranchUsed", new HashObject(new string[] { "branchid" }, new object[] { branchid }), onSuccess);
        }

        /// <summary>
        /// 判断该机构是否被使用（限新增时)
        /// </summary>
        /// <param name="branchid">机构标识</param>
        public bool IsBranchUsed(string branchid){
            return Invoke<bool>("IsBranchUsed", new HashObject(new string[] { "branchid" }, new object[] { branchid }));
        }
        /// <summary>
        /// 判断该机构是否被仓库引用
        /// </summary>
        /// <param name="obj">BranchInfo的Model</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void IsKtypeReference(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess){
            // Both the callback and returning forms of this check send the whole record, not just
            // its id.
            Invoke("IsKtypeReference", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        /// <summary>
        /// 判断该机构是否被仓库引用
        /// </summary>
        /// <param name="obj">BranchInfo的Model</param>
        public bool IsKtypeReference(IHashObject obj){
            return Invoke<bool>("IsKtypeReference", new HashObject(new string[] { "obj" }, new object[] { obj }));
        }
        /// <summary>
        /// [是否启用明细对账]
        /// </summary>
        /// <param name="obj">BranchInfo的Model</param>
        /// <param name="onSuccess">成功时调用的回调函数</param>
        public void IsMutilCargo(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess){
            Invoke("IsMutilCargo", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        /// <summary>
        /// [是否启用明细对账]
        /// </summary>
        /// <param name="obj">BranchInfo的Model</param>
        public bool IsMutilCargo(IHashObject obj){
            // Returns the bool from Invoke<bool>; the callback form above sends the same key and
            // record.
            return Invoke<bool>("IsMutilCargo", new HashObject(new string[] { "obj" }, new object[] { obj }));
        }
    }
}
//END OF FILE
