/*
 * Forwards bill-list requests to a remote page service, reached through the one route string
 * passed to the base class constructor. Each public method puts an operation name in a local
 * string and packs its arguments into a HashObject built from a key array and a value array of
 * equal length. It hands both to an Invoke method inherited from PageServiceProxy. Most operations
 * have two forms: one takes a WebServiceSucceedEventHandler and passes it on with null as the last
 * argument, the other returns what Invoke returns, or nothing when the non-generic Invoke is used.
 * The class keeps no fields of its own, and nothing in it ties one call to another, so the methods
 * can be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Stock.Proxy
{
    /// <summary>
    /// 系统自动生成，不可修改[请在Web类中修改并重新生成]。<br />
    /// 服务实现文件:<see cref="CarpaServer.Stock.PosAllotApplyBillListService" /><br />
    /// 服务路径:<b>CarpaServer/CarpaServer.Stock.PosAllotApplyBillListService.ajax</b>
    /// </summary>
    //${summary.end}
    public class PosAllotApplyBillListServiceProxy : PageServiceProxy, CarpaServer.Vch.Proxy.IBillIndexListService
    {
        /// <summary>
        /// 系统自动生成，不可修改[请在Web类中修改并重新生成]。
        /// </summary>
        //${ctor.begin}
        public PosAllotApplyBillListServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.PosAllotApplyBillListService.ajax")
        {
        }
        //${ctor.end}
        
        //${method.begin}
        //${GetOMPrompt.summary}
        /// <summary>
        /// 自动显示提醒
        /// </summary>
        //${GetOMPrompt.param.summary}
        /// <param name="billids">单据id拼接语字段 例如'1,2,3'</param>
        //${GetOMPrompt.return.summary}
        public void GetOMPrompt(string billids, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // This string is the operation name given to Invoke. In every method of the class it
            // equals the C# method's own name, so renaming the C# method leaves the remote call
            // unchanged, while editing this string changes which operation is asked for.
            String _service = "GetOMPrompt";
            // Keys repeat the C# parameter names letter for letter. The key array and the value
            // array below must keep the same length and order, because HashObject is built from
            // the two side by side.
            String[] _keys = new String[] {"billids"};
            // The joined id list travels as one string. For "1,2,3" the hash holds a single entry,
            // billids -> "1,2,3". The ids are not split, trimmed or checked in this method, so an
            // empty string goes on as it came in.
            Object[] _values = new Object[] {billids};
            // This form returns void, so the string result can reach the caller only through
            // onSuccess. Null is passed as the last argument of Invoke.
            base.Invoke<string>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public string GetOMPrompt(string billids)
        {
            // This is the synchronous twin of the method above, with the same operation name, key
            // and value. The two forms must be edited together so that both still make the same
            // remote call.
            String _service = "GetOMPrompt";
            String[] _keys = new String[] {"billids"};
            Object[] _values = new Object[] {billids};
            // The string from Invoke<string> is handed straight back with no local checks, so the
            // caller sees exactly what the call produced.
            return base.Invoke<string>(_service, new HashObject(_keys, _values));
        }
        //${GetOMPrompt.end}
        
        //${AuditingBill.summary}
        /// <summary>
        /// 单据的多选审核
        /// </summary>
        //${AuditingBill.param.summary}
        /// <param name="nBillIds">-1：全选 其他：单据ids</param>
        //${AuditingBill.return.summary}
        public void AuditingBill(string nBillIds, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // AuditingBill has only an asynchronous form, so a caller that needs the outcome must
            // supply onSuccess.
            String _service = "AuditingBill";
            String[] _keys = new String[] {"nBillIds"};
            // nBillIds holds either the special marker or a joined id list, as one string. The
            // method never reads it, so the value goes into the hash exactly as typed.
            Object[] _values = new Object[] {nBillIds};
            // The result is requested as IHashObject, so the handler receives a key-value object
            // rather than a count or a flag.
            base.Invoke<IHashObject>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        //${AuditingBill.end}
        
        //${DelBatchBill.summary}
        /// <summary>
        /// 批量删除单据
        /// </summary>
        //${DelBatchBill.param.summary}
        /// <param name="nBillIds">单据ids 拼接字符串 例如 "1,2,3"</param>
        //${DelBatchBill.return.summary}
        public void DelBatchBill(string nBillIds, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Like AuditingBill, DelBatchBill has no synchronous overload.
            String _service = "DelBatchBill";
            String[] _keys = new String[] {"nBillIds"};
            Object[] _values = new Object[] {nBillIds};
            // The remote result is requested as int, and onSuccess is typed to match.
            base.Invoke<int>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        //${DelBatchBill.end}
        
        //${CheckCustom_ColumnTable.summary}
        /// <summary>
        /// 判断T_Sys_Custom_ColumnTable表中是否含有记录
        /// </summary>
        //${CheckCustom_ColumnTable.param.summary}
        /// <param name="billtype">单据类型 (166)</param>
        //${CheckCustom_ColumnTable.return.summary}
        public void CheckCustom_ColumnTable(string billtype, WebServiceSucceedEventHandler onSuccess)
        {
            // CheckCustom_ColumnTable uses the non-generic Invoke, so no typed result is asked
            // for, unlike the generic calls in most other methods here.
            String _service = "CheckCustom_ColumnTable";
            String[] _keys = new String[] {"billtype"};
            Object[] _values = new Object[] {billtype};
            // onSuccess is the non-generic WebServiceSucceedEventHandler, which matches the
            // untyped Invoke on this line.
            base.Invoke(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public void CheckCustom_ColumnTable(string billtype)
        {
            // The synchronous form returns void and reads nothing back from Invoke, so a caller
            // learns only that the call returned control.
            String _service = "CheckCustom_ColumnTable";
            String[] _keys = new String[] {"billtype"};
            // billtype is a string here, so a numeric type such as 7 must be passed as "7". No
            // conversion from int happens in this method.
            Object[] _values = new Object[] {billtype};
            base.Invoke(_service, new HashObject(_keys, _values));
        }
        //${CheckCustom_ColumnTable.end}
        
        //${CheckSerialIsUsed.summary}
        /// <summary>
        /// 修改删除验证是否使用序列号
        /// </summary>
        //${CheckSerialIsUsed.param.summary}
        /// <param name="billnumberid">连接的单据id "1,2,3"</param>
        //${CheckSerialIsUsed.return.summary}
        public void CheckSerialIsUsed(string billnumberid, WebServiceSucceedEventHandler onSuccess)
        {
            // This follows the same untyped pattern as CheckCustom_ColumnTable: a non-generic
            // Invoke and handler, with a void synchronous twin.
            String _service = "CheckSerialIsUsed";
            String[] _keys = new String[] {"billnumberid"};
            // billnumberid holds a joined id list despite its singular name. For "4,5" the hash
            // gets one entry, billnumberid -> "4,5".
            Object[] _values = new Object[] {billnumberid};
            base.Invoke(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public void CheckSerialIsUsed(string billnumberid)
        {
            // This form is kept identical to the asynchronous one above, key for key, so both
            // reach the same remote operation with the same argument.
            String _service = "CheckSerialIsUsed";
            String[] _keys = new String[] {"billnumberid"};
            Object[] _values = new Object[] {billnumberid};
            // No value is returned to the caller, because the untyped Invoke is used and the
            // method is void.
            base.Invoke(_service, new HashObject(_keys, _values));
        }
        //${CheckSerialIsUsed.end}
        
        //${IfUseEntryCode.summary}
        /// <summary>
        /// 是否使用款码
        /// </summary>
        //${IfUseEntryCode.param.summary}
        /// <param name="billnumberid">单据ID  183(采购退货)，184（采购入库），215（调价单），219（拆卸单），162（采购订单）</param>
        //${IfUseEntryCode.return.summary}
        public void IfUseEntryCode(string billnumberid, int billtype, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // IfUseEntryCode sends two entries: a string id list and an int type.
            String _service = "IfUseEntryCode";
            // Position matters: billnumberid is at index 0 in both arrays and billtype at index 1.
            // Reordering one array without the other would attach the id string to the billtype
            // key.
            String[] _keys = new String[] {"billnumberid", "billtype"};
            // billtype is an int and is boxed when stored in the object array. For
            // IfUseEntryCode("9", 184) the hash holds billnumberid -> "9" and billtype -> 184.
            Object[] _values = new Object[] {billnumberid, billtype};
            base.Invoke<bool>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public bool IfUseEntryCode(string billnumberid, int billtype)
        {
            String _service = "IfUseEntryCode";
            String[] _keys = new String[] {"billnumberid", "billtype"};
            Object[] _values = new Object[] {billnumberid, billtype};
            // The bool from Invoke<bool> is returned directly, with nothing checked on this side.
            return base.Invoke<bool>(_service, new HashObject(_keys, _values));
        }
        //${IfUseEntryCode.end}
        
        //${GetIsAuditing.summary}
        /// <summary>
        /// 取得单据是否审核
        /// </summary>
        //${GetIsAuditing.param.summary}
        /// <param name="billnumberid">单据Id</param>
        //${GetIsAuditing.return.summary}
        public void GetIsAuditing(int billnumberid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // GetIsAuditing takes the id as an int rather than a joined string, so each call asks
            // about a single bill.
            String _service = "GetIsAuditing";
            String[] _keys = new String[] {"billnumberid"};
            // The int id is boxed into the value array. An id of 42 becomes the entry billnumberid
            // -> 42.
            Object[] _values = new Object[] {billnumberid};
            // The result is requested as int rather than bool, so the caller receives a number
            // whose meaning is fixed by the remote operation.
            base.Invoke<int>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public int GetIsAuditing(int billnumberid)
        {
            String _service = "GetIsAuditing";
            String[] _keys = new String[] {"billnumberid"};
            Object[] _values = new Object[] {billnumberid};
            // The int from Invoke is returned unchanged.
            return base.Invoke<int>(_service, new HashObject(_keys, _values));
        }
        //${GetIsAuditing.end}
        
        //${CheckWdOrder.summary}
        /// <summary>
        /// 验证单据是否被销货订单、销售发票、采购订单、采购发票引用
        /// </summary>
        //${CheckWdOrder.param.summary}
        /// <param name="billnumberid">单据Id</param>
        /// <param name="flag">0 销货订单、销售发票 1：采购订单、采购发票 2：采购订单、采购发票、采购退货 3:销售出库/销售退货单 4: 盘点单 5: 报损/溢单 6: 采购订单/采购发票/付款单 7销售订单（报价单）/销售发票/收款单</param>
        //${CheckWdOrder.return.summary}
        public void CheckWdOrder(string billnumberid, int flag, WebServiceSucceedEventHandler onSuccess)
        {
            // CheckWdOrder follows the untyped pattern: a non-generic Invoke, a plain handler, and
            // a synchronous form that returns void.
            String _service = "CheckWdOrder";
            String[] _keys = new String[] {"billnumberid", "flag"};
            // flag is boxed as an int. For CheckWdOrder("12", 3) the hash holds billnumberid ->
            // "12" and flag -> 3. No range check is made on flag here, so values outside those
            // listed above still go out.
            Object[] _values = new Object[] {billnumberid, flag};
            base.Invoke(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public void CheckWdOrder(string billnumberid, int flag)
        {
            String _service = "CheckWdOrder";
            String[] _keys = new String[] {"billnumberid", "flag"};
            Object[] _values = new Object[] {billnumberid, flag};
            // No result is read back, so a caller of this form gets only the return of control.
            base.Invoke(_service, new HashObject(_keys, _values));
        }
        //${CheckWdOrder.end}
        
        //${CheckAduditingBillSerial.summary}
        /// <summary>
        /// 检查单据类型编号是否有使用,如果有，则查找使用的编号，返回字符串，
        /// </summary>
        //${CheckAduditingBillSerial.param.summary}
        /// <param name="billtype">被删除单据类型 166 出库</param>
        /// <param name="billnumberid">单据Id</param>
        //${CheckAduditingBillSerial.return.summary}
        public void CheckAduditingBillSerial(string billtype, string billnumberid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Both arguments are strings here, including billtype, unlike IfUseEntryCode, where
            // billtype is an int.
            String _service = "CheckAduditingBillSerial";
            String[] _keys = new String[] {"billtype", "billnumberid"};
            // The values follow the key order: billtype first, billnumberid second. For ("7",
            // "30") the hash holds billtype -> "7" and billnumberid -> "30".
            Object[] _values = new Object[] {billtype, billnumberid};
            // The code asks Invoke for an int, and onSuccess is typed for int to match.
            base.Invoke<int>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public int CheckAduditingBillSerial(string billtype, string billnumberid)
        {
            String _service = "CheckAduditingBillSerial";
            String[] _keys = new String[] {"billtype", "billnumberid"};
            Object[] _values = new Object[] {billtype, billnumberid};
            // The synchronous twin returns that int directly.
            return base.Invoke<int>(_service, new HashObject(_keys, _values));
        }
        //${CheckAduditingBillSerial.end}
        
        //${IsContainSerial.summary}
        /// <summary>
        /// 批量单据是否包含序列号   true:包含  false:不包含
        /// </summary>
        //${IsContainSerial.param.summary}
        /// <param name="nbillids">批量单据 115,116,</param>
        //${IsContainSerial.return.summary}
        public void IsContainSerial(string nbillids, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // nbillids is one joined string and is sent exactly as given. A trailing comma, as in
            // "8,9,", is not trimmed in this method.
            String _service = "IsContainSerial";
            String[] _keys = new String[] {"nbillids"};
            Object[] _values = new Object[] {nbillids};
            base.Invoke<bool>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public bool IsContainSerial(string nbillids)
        {
            String _service = "IsContainSerial";
            String[] _keys = new String[] {"nbillids"};
            Object[] _values = new Object[] {nbillids};
            // The bool result of Invoke<bool> is returned without change.
            return base.Invoke<bool>(_service, new HashObject(_keys, _values));
        }
        //${IsContainSerial.end}
        
        //${IfVoucher.summary}
        /// <summary>
        /// /**
        ///          创建凭证减少无谓的调用 若已做凭证不能修改单据
        ///          */
        /// </summary>
        //${IfVoucher.param.summary}
        /// <param name="billnumberid">单据id</param>
        public void IfVoucher(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // IfVoucher has no synchronous overload, so the bool reaches a caller only through
            // onSuccess.
            String _service = "IfVoucher";
            String[] _keys = new String[] {"billnumberid"};
            // The id string goes in as the single entry billnumberid. It is not parsed here, so a
            // non-numeric value goes out unchanged.
            Object[] _values = new Object[] {billnumberid};
            base.Invoke<bool>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        //${IfVoucher.end}
        
        //${CanBeCopy.summary}
        /// <summary>
        /// 是否能复制
        /// </summary>
        //${CanBeCopy.param.summary}
        /// <param name="billnumberid"></param>
        //${CanBeCopy.return.summary}
        public void CanBeCopy(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // CanBeCopy asks for a bool with one string id, and it has both an asynchronous and a
            // synchronous form.
            String _service = "CanBeCopy";
            String[] _keys = new String[] {"billnumberid"};
            Object[] _values = new Object[] {billnumberid};
            base.Invoke<bool>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public bool CanBeCopy(string billnumberid)
        {
            String _service = "CanBeCopy";
            String[] _keys = new String[] {"billnumberid"};
            Object[] _values = new Object[] {billnumberid};
            // The synchronous form passes the same single-entry hash and returns Invoke's bool
            // directly.
            return base.Invoke<bool>(_service, new HashObject(_keys, _values));
        }
        //${CanBeCopy.end}
        
        //${CanBeBackCopy.summary}
        /// <summary>
        /// 是否能退单
        ///          true---是
        ///          false---否 已被出库
        /// </summary>
        //${CanBeBackCopy.param.summary}
        /// <param name="billnumberid"></param>
        //${CanBeBackCopy.return.summary}
        public void CanBeBackCopy(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // CanBeBackCopy has the same shape as CanBeCopy and differs only in its operation
            // name, so that string alone decides which check runs.
            String _service = "CanBeBackCopy";
            String[] _keys = new String[] {"billnumberid"};
            Object[] _values = new Object[] {billnumberid};
            base.Invoke<bool>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public bool CanBeBackCopy(string billnumberid)
        {
            String _service = "CanBeBackCopy";
            String[] _keys = new String[] {"billnumberid"};
            Object[] _values = new Object[] {billnumberid};
            // The bool from Invoke is returned as is.
            return base.Invoke<bool>(_service, new HashObject(_keys, _values));
        }
        //${CanBeBackCopy.end}
        
        //${UpdateBillCwCheck.summary}
        /// <summary>
        /// 更新财务审核
        /// </summary>
        //${UpdateBillCwCheck.param.summary}
        /// <param name="hashParams">采购订单：AdoptOrderAli:{nBillNumberId:'单据ID',nBillNumber:'单据编号',nAudit:'修改状态'}
        ///          采购发票：PurchaseTicketAli:{}
        ///          采购退货单 CancelStockAli:{}
        ///           采购入库单单 IoStockAli:{billnumberid:'单据Id',iscwcheck:'修改状态'}
        ///          付款单 PaymentBillAli:{}
        ///          销售订单 SellOrderAli:{}
        ///          销售发票 SellTicketAli:{}
        ///          销售出库 SellExportStockAli:{}
        ///          销售退货 SellCancelStockAli:{}
        ///          收款单 RecBillAli:{}
        ///          盘点单 StocktakingAli:{}
        ///          溢单/报损单 WasteTruckageAli:{}
        ///          调价单 AdjustBill:{nBillNumberId:'单据id',iscwcheck:'状态'}
        ///          库存期初 InitialBill InitialBillAli:{nBillNumberId:'单据ID',nAudit:'单据状态';vInitInfo:'初始化单据信息'}
        ///          费用单 CostBillAli:{nBillNumberId,nBillNumber...}
        ///          拆卸单 CloseBill CloseBillAli:{nBillNumberId,nBillNumber...}
        ///          资金转账 IscwChs
        ///         
        /// </param>
        public void UpdateBillCwCheck(IHashObject hashParams, WebServiceSucceedEventHandler onSuccess)
        {
            // An already-built IHashObject is wrapped under the single key hashParams, so the
            // remote side gets a hash nested inside the outer hash, not its entries at the top
            // level. A parameter holding nBillNumberId and nAudit goes out as hashParams ->
            // {nBillNumberId, nAudit}.
            String _service = "UpdateBillCwCheck";
            String[] _keys = new String[] {"hashParams"};
            Object[] _values = new Object[] {hashParams};
            // This call is untyped and has no synchronous twin, so the plain handler is the only
            // way to learn the call finished.
            base.Invoke(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        //${UpdateBillCwCheck.end}
        
        //${UpdateBillCwCheckAll.summary}
        /// <summary>
        /// 批量反审核更新财务审核
        /// </summary>
        //${UpdateBillCwCheckAll.param.summary}
        /// <param name="data">采购订单：AdoptOrderAli:{nBillNumberId:'单据ID',nBillNumber:'单据编号',nAudit:'修改状态'}
        /// 采购发票：PurchaseTicketAli:{}
        /// 采购退货单 CancelStockAli:{}
        /// 采购入库单单 IoStockAli:{billnumberid:'单据Id',iscwcheck:'修改状态'}
        /// 付款单 PaymentBillAli:{}
        /// 销售订单 SellOrderAli:{}
        /// 销售发票 SellTicketAli:{}
        /// 销售出库 SellExportStockAli:{}
        /// 销售退货 SellCancelStockAli:{}
        /// 收款单 RecBillAli:{}
        /// 盘点单 StocktakingAli:{}
        /// 溢单/报损单 WasteTruckageAli:{}
        /// 调价单 AdjustBill:{nBillNumberId:'单据id',iscwcheck:'状态'}
        /// 库存期初 InitialBill InitialBillAli:{nBillNumberId:'单据ID',nAudit:'单据状态';vInitInfo:'初始化单据信息'}
        /// 费用单 CostBillAli:{nBillNumberId,nBillNumber...}
        /// 拆卸单 CloseBill CloseBillAli:{nBillNumberId,nBillNumber...}</param>
        public void UpdateBillCwCheckAll(IList data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // data is an IList of per-bill objects, placed whole under the key data. The list is
            // not walked or checked here, so an empty list is sent as it is.
            String _service = "UpdateBillCwCheckAll";
            String[] _keys = new String[] {"data"};
            Object[] _values = new Object[] {data};
            // The result is requested as bool and reaches the caller only through onSuccess.
            base.Invoke<bool>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        //${UpdateBillCwCheckAll.end}
        
        //${IsCanModifyAuditBill.summary}
        /// <summary>
        /// 是否可修改已审核单据  0：可修改 1：不能修改 2:下级单据已引用 ，提示将从下级单据里清除单据并返回数量不改动
        /// </summary>
        //${IsCanModifyAuditBill.param.summary}
        /// <param name="data">req数据  nBillNumberId:'单据Id'  SellTicketAli 销售发票 销售发票 WdOrder|销售订单引用 BillNumber|销售发票编号 
        /// SellExportStockAli 销售出库       WdOrder|销售订单引用  BillNumber|销售出库编号 
        /// SellOrderAli 销售订单       BillNumber|销售订单编号 
        /// SellCancelStockAli 销售退货       BillNumber|销售退货编号  
        /// PurchaseTicketAli 采购发票 WdOrder|采购订单引用 BillNumber|采购发票编号  
        /// IoStockAli 采购入库       WdOrder|采购订单引用  BillNumber|采购入库编号 
        /// PaymentBillAli 付款单       BillNumber|付款单编号  
        /// CancelStockAli 采购退货       WdOrder|采购订单引用 BillNumber|采购退货编号 
        /// AdoptOrderAli 采购订单      BillNumber|采购订单编号 
        /// InitialBillAli 库存期初  BillNumber|期初单编号 
        /// WasteTruckageAli  报损/溢单   BillNumber|报损/溢单编号 
        /// StocktakingAli 盘点  BillNumber|盘点单编号 
        /// AdjustBill 调价 BillNumber|调价单编号 
        /// RecBillAli 收款 BillNumber|收款单编号 
        /// CloseBillAli 拆卸 BillNumber|拆卸单编号 
        /// AssignAli 组装 BillNumber|组装编号
        /// </param>
        //${IsCanModifyAuditBill.return.summary}
        public void IsCanModifyAuditBill(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The request hash is nested under the key data. The int result is delivered only
            // through onSuccess, because this operation has no synchronous form.
            String _service = "IsCanModifyAuditBill";
            String[] _keys = new String[] {"data"};
            Object[] _values = new Object[] {data};
            base.Invoke<int>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        //${IsCanModifyAuditBill.end}
        
        //${DeleteBill.summary}
        /// <summary>
        /// 删除单据
        /// </summary>
        //${DeleteBill.param.summary}
        /// <param name="data">单据参数
        /// {"vTableName":"请求表名",vBillNumber:"单据编号","nBillNumberId":"单据id"}
        /// </param>
        //${DeleteBill.return.summary}
        public void DeleteBill(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // DeleteBill also nests its input hash under data and passes the entries it describes
            // through without reading them.
            String _service = "DeleteBill";
            String[] _keys = new String[] {"data"};
            Object[] _values = new Object[] {data};
            // The answer is requested as IHashObject, so the handler receives a key-value object
            // rather than a simple flag.
            base.Invoke<IHashObject>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        //${DeleteBill.end}
        
        //${CanBeRedWord.summary}
        /// <summary>
        /// 是否能红冲
        ///          true---能
        ///          false---不能 已销货 
        /// </summary>
        //${CanBeRedWord.param.summary}
        /// <param name="billnumberid"></param>
        //${CanBeRedWord.return.summary}
        public void CanBeRedWord(string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // CanBeRedWord sends one string id and asks for a bool. It is built like CanBeCopy but
            // names a different remote operation.
            String _service = "CanBeRedWord";
            String[] _keys = new String[] {"billnumberid"};
            Object[] _values = new Object[] {billnumberid};
            base.Invoke<bool>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public bool CanBeRedWord(string billnumberid)
        {
            String _service = "CanBeRedWord";
            String[] _keys = new String[] {"billnumberid"};
            Object[] _values = new Object[] {billnumberid};
            // The synchronous form returns Invoke's bool unchanged.
            return base.Invoke<bool>(_service, new HashObject(_keys, _values));
        }
        //${CanBeRedWord.end}
        
        //${PrintCount.summary}
        /// <summary>
        /// 单据打印次数
        /// </summary>
        //${PrintCount.param.summary}
        /// <param name="billnumberids">单据id 多个id 逗号分隔</param>
        //${PrintCount.return.summary}
        public void PrintCount(string billnumberids, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // billnumberids is sent as one comma-separated string. For "3,4" the hash holds
            // billnumberids -> "3,4".
            String _service = "PrintCount";
            String[] _keys = new String[] {"billnumberids"};
            Object[] _values = new Object[] {billnumberids};
            // The result is requested as IList, so onSuccess receives a list. There is no
            // synchronous twin.
            base.Invoke<IList>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        //${PrintCount.end}
        
        //${AutoFinishTemplate.summary}
        /// <summary>
        /// 提醒已结清的客户或供应商
        /// </summary>
        //${AutoFinishTemplate.param.summary}
        /// <param name="data">数据格式
        /// "payID":"供应商或客户ID",payName:"客户或供应商名称",type:"1客户，2供应商"
        /// </param>
        //${AutoFinishTemplate.return.summary}
        public void AutoFinishTemplate(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // The caller's hash is nested whole under the key data, and its fields are not read or
            // validated here.
            String _service = "AutoFinishTemplate";
            String[] _keys = new String[] {"data"};
            Object[] _values = new Object[] {data};
            base.Invoke<IList>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public IList AutoFinishTemplate(IHashObject data)
        {
            String _service = "AutoFinishTemplate";
            String[] _keys = new String[] {"data"};
            Object[] _values = new Object[] {data};
            // The synchronous form returns the IList from Invoke directly.
            return base.Invoke<IList>(_service, new HashObject(_keys, _values));
        }
        //${AutoFinishTemplate.end}
        
        //${GetStypeID.summary}
        /// <summary>
        /// 获取单据的汇总类型（）  
        ///               
        /// </summary>
        //${GetStypeID.param.summary}
        /// <param name="billids">1单据Ids</param>
        /// <param name="billType">2单据类型</param>
        //${GetStypeID.return.summary}
        public void GetStypeID(string billids, int billType, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // GetStypeID mixes a string id list with an int type. For ("3,4", 7) the hash holds
            // billids -> "3,4" and billType -> 7 (boxed). The key keeps the capital T of the
            // parameter name, unlike the lowercase billtype used elsewhere.
            String _service = "GetStypeID";
            String[] _keys = new String[] {"billids", "billType"};
            Object[] _values = new Object[] {billids, billType};
            // The result is requested as IList, and only an asynchronous form exists.
            base.Invoke<IList>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        //${GetStypeID.end}
        
        //${HasCreateVoucher.summary}
        /// <summary>
        /// 是否已做凭证，返回true/false
        /// </summary>
        //${HasCreateVoucher.param.summary}
        /// <param name="billnumberid">单据id</param>
        //${HasCreateVoucher.return.summary}
        public void HasCreateVoucher(int billnumberid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // HasCreateVoucher takes an int id, so one bill is asked about per call. The id is
            // boxed into the value array.
            String _service = "HasCreateVoucher";
            String[] _keys = new String[] {"billnumberid"};
            Object[] _values = new Object[] {billnumberid};
            base.Invoke<bool>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public bool HasCreateVoucher(int billnumberid)
        {
            String _service = "HasCreateVoucher";
            String[] _keys = new String[] {"billnumberid"};
            Object[] _values = new Object[] {billnumberid};
            // The bool from Invoke<bool> is returned as it comes.
            return base.Invoke<bool>(_service, new HashObject(_keys, _values));
        }
        //${HasCreateVoucher.end}
        
        //${JSCanBeRedWord.summary}
        /// <summary>
        /// 是否能红冲
        ///          true---能
        ///          false---不能 已引用
        /// </summary>
        //${JSCanBeRedWord.param.summary}
        /// <param name="billnumberid">单据ID</param>
        /// <param name="billtype">单据类型166报损单：166  167溢单：167</param>
        //${JSCanBeRedWord.return.summary}
        public void JSCanBeRedWord(string billnumberid, string billtype, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Both arguments are strings here. For ("20", "7") the hash holds billnumberid -> "20"
            // and billtype -> "7".
            String _service = "JSCanBeRedWord";
            String[] _keys = new String[] {"billnumberid", "billtype"};
            Object[] _values = new Object[] {billnumberid, billtype};
            base.Invoke<bool>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public bool JSCanBeRedWord(string billnumberid, string billtype)
        {
            String _service = "JSCanBeRedWord";
            String[] _keys = new String[] {"billnumberid", "billtype"};
            Object[] _values = new Object[] {billnumberid, billtype};
            // The synchronous twin uses the same two keys in the same order and returns the bool
            // directly.
            return base.Invoke<bool>(_service, new HashObject(_keys, _values));
        }
        //${JSCanBeRedWord.end}
        
        //${ValidModifyBill.summary}
        /// <summary>
        ///  修改单据时验证单据的货品是否修改
        ///           *  @ return:'Y',//货品有没修改过，如果返回Y表示至少修改过一条
        ///          
        /// </summary>
        //${ValidModifyBill.param.summary}
        /// <param name="bill">采购订单：AdoptOrderAli:{nBillNumberId:'单据ID',nBillNumber:'单据编号'}
        /// 采购发票：PurchaseTicketAli:{}
        /// 采购退货单 CancelStockAli:{}
        /// 采购入库单单 IoStockAli:{billnumberid:'单据Id'}
        /// 付款单 PaymentBillAli:{}
        /// 销售订单 SellOrderAli:{}
        /// 销售发票 SellTicketAli:{}
        /// 销售出库 SellExportStockAli:{}
        /// 销售退货 SellCancelStockAli:{}
        /// 收款单 RecBillAli:{}
        /// 盘点单 StocktakingAli:{}
        /// 溢单/报损单 WasteTruckageAli:{}
        /// 调价单 AdjustBill:{nBillNumberId:'单据id'}
        /// 库存期初 InitialBill InitialBillAli:{nBillNumberId:'单据ID',nAudit:'单据状态',vInitInfo:'期初单据初始化信息'}
        /// 拆卸单 CloseBillAli:{nBillNumberId:单据ID}
        /// 组装单 AssignAli:{nBillNumberId:单据ID}
        /// 款台销售 BaseSellAli:{}</param>
        //${ValidModifyBill.return.summary}
        public void ValidModifyBill(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The bill hash is nested under the key bill, and the result is requested as
            // IHashObject.
            String _service = "ValidModifyBill";
            String[] _keys = new String[] {"bill"};
            Object[] _values = new Object[] {bill};
            base.Invoke<IHashObject>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public IHashObject ValidModifyBill(IHashObject bill)
        {
            String _service = "ValidModifyBill";
            String[] _keys = new String[] {"bill"};
            Object[] _values = new Object[] {bill};
            // The synchronous form returns that IHashObject without inspecting it.
            return base.Invoke<IHashObject>(_service, new HashObject(_keys, _values));
        }
        //${ValidModifyBill.end}
        
        //${doDeletedVoucher.summary}
        /// <summary>
        /// 批量删除凭证   返回对应的删除的凭证编号  记账凭证的清除上级凭证Id
        /// </summary>
        //${doDeletedVoucher.param.summary}
        /// <param name="billIds">单据ids 改单据已存在凭证searchVoucherReferenceBill 返回数据 </param>
        //${doDeletedVoucher.return.summary}
        public void doDeletedVoucher(string billIds, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The operation name keeps the lowercase first letter of the C# method name
            // doDeletedVoucher, and this string is what Invoke receives.
            String _service = "doDeletedVoucher";
            String[] _keys = new String[] {"billIds"};
            Object[] _values = new Object[] {billIds};
            base.Invoke<IHashObject>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public IHashObject doDeletedVoucher(string billIds)
        {
            String _service = "doDeletedVoucher";
            String[] _keys = new String[] {"billIds"};
            Object[] _values = new Object[] {billIds};
            // The IHashObject result is handed back unchanged.
            return base.Invoke<IHashObject>(_service, new HashObject(_keys, _values));
        }
        //${doDeletedVoucher.end}
        
        //${BatchCreateVoucher.summary}
        /// <summary>
        /// 批量单据生成凭证
        /// </summary>
        //${BatchCreateVoucher.param.summary}
        /// <param name="billids">billids  单据ids</param>
        /// <param name="billtype">billtype  单据类型・</param>
        /// <param name="atidObject">原值对象{采购退货销售退货:'费用子目支出'，采购订单:'预付账款'，采购发票:"库存商品未开票",采购入库:"库存商品未收票",付款单:"预付账款"  付款单:{"负债","现金(银行）"},//收款单现金{"资产","现金(银行）"} ,销售订单:'预收帐款',
        /// 销售发票:"预收帐款" ,销售库存未开票:"主营业务收入" ,销售出库未开票:"主营业务收入"，收款单:"99",费用：费用子目支出}
        ///             </param>
        public void BatchCreateVoucher(string billids, int billtype, IHashObject atidObject, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // BatchCreateVoucher sends three entries of three kinds. For ("1,2", 7, obj) the hash
            // holds billids -> "1,2", billtype -> 7 (boxed) and atidObject -> obj, nested whole.
            String _service = "BatchCreateVoucher";
            String[] _keys = new String[] {"billids", "billtype", "atidObject"};
            Object[] _values = new Object[] {billids, billtype, atidObject};
            // The result is requested as IList and reaches the caller only through onSuccess.
            base.Invoke<IList>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        //${BatchCreateVoucher.end}
        
        //${DoRemoveRedBillExits.summary}
        /// <summary>
        /// 取消单据已红冲
        /// </summary>
        //${DoRemoveRedBillExits.param.summary}
        /// <param name="ids">单据ids 1,2,3</param>
        //${DoRemoveRedBillExits.return.summary}
        public void DoRemoveRedBillExits(string ids, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // ids is a joined id string, and a string result is requested.
            String _service = "DoRemoveRedBillExits";
            String[] _keys = new String[] {"ids"};
            Object[] _values = new Object[] {ids};
            base.Invoke<string>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public string DoRemoveRedBillExits(string ids)
        {
            String _service = "DoRemoveRedBillExits";
            String[] _keys = new String[] {"ids"};
            Object[] _values = new Object[] {ids};
            // The synchronous form returns Invoke's string directly.
            return base.Invoke<string>(_service, new HashObject(_keys, _values));
        }
        //${DoRemoveRedBillExits.end}
        
        //${GetCapitalTransferBill.summary}
        /// <summary>
        /// 获取资金转账单 （查询详单据 关联查询  进出账户 转账金额 费用）
        /// </summary>
        //${GetCapitalTransferBill.param.summary}
        /// <param name="BillNumberId"></param>
        /// <param name="BillCode">单据编号</param>
        //${GetCapitalTransferBill.return.summary}
        public void GetCapitalTransferBill(string BillNumberId, string BillCode, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The keys keep the capitalised parameter names BillNumberId and BillCode, and both
            // values are strings.
            String _service = "GetCapitalTransferBill";
            String[] _keys = new String[] {"BillNumberId", "BillCode"};
            Object[] _values = new Object[] {BillNumberId, BillCode};
            // An IHashObject result is requested, and no synchronous form exists.
            base.Invoke<IHashObject>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        //${GetCapitalTransferBill.end}
        
        //${ConfirmCapitalTransfer.summary}
        /// <summary>
        /// 专项资金库资金转账红冲
        /// </summary>
        //${ConfirmCapitalTransfer.param.summary}
        /// <param name="billnumerId">单据编号</param>
        //${ConfirmCapitalTransfer.return.summary}
        public void ConfirmCapitalTransfer(string billnumerId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The key is spelled billnumerId, exactly as the parameter is, and any change to one
            // has to be matched in the other.
            String _service = "ConfirmCapitalTransfer";
            String[] _keys = new String[] {"billnumerId"};
            Object[] _values = new Object[] {billnumerId};
            base.Invoke<IHashObject>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public IHashObject ConfirmCapitalTransfer(string billnumerId)
        {
            String _service = "ConfirmCapitalTransfer";
            String[] _keys = new String[] {"billnumerId"};
            Object[] _values = new Object[] {billnumerId};
            // The IHashObject from Invoke is returned unchanged.
            return base.Invoke<IHashObject>(_service, new HashObject(_keys, _values));
        }
        //${ConfirmCapitalTransfer.end}
        
        //${CheckCapitalBill.summary}
        /// <summary>
        /// 过滤资金转账单
        /// </summary>
        //${CheckCapitalBill.param.summary}
        /// <param name="billids"></param>
        //${CheckCapitalBill.return.summary}
        public void CheckCapitalBill(string billids, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // CheckCapitalBill sends one joined id string and asks for a bool.
            String _service = "CheckCapitalBill";
            String[] _keys = new String[] {"billids"};
            Object[] _values = new Object[] {billids};
            base.Invoke<bool>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public bool CheckCapitalBill(string billids)
        {
            String _service = "CheckCapitalBill";
            String[] _keys = new String[] {"billids"};
            Object[] _values = new Object[] {billids};
            // The synchronous form returns that bool directly.
            return base.Invoke<bool>(_service, new HashObject(_keys, _values));
        }
        //${CheckCapitalBill.end}
        
        //${CheckOnlyHasCostBill.summary}
        /// <summary>
        /// 过滤费用单
        /// </summary>
        //${CheckOnlyHasCostBill.param.summary}
        /// <param name="billids"></param>
        //${CheckOnlyHasCostBill.return.summary}
        public void CheckOnlyHasCostBill(string billids, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // CheckOnlyHasCostBill is shaped like CheckCapitalBill and differs only in its
            // operation name.
            String _service = "CheckOnlyHasCostBill";
            String[] _keys = new String[] {"billids"};
            Object[] _values = new Object[] {billids};
            base.Invoke<bool>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public bool CheckOnlyHasCostBill(string billids)
        {
            String _service = "CheckOnlyHasCostBill";
            String[] _keys = new String[] {"billids"};
            Object[] _values = new Object[] {billids};
            // The bool from Invoke is returned without local checks.
            return base.Invoke<bool>(_service, new HashObject(_keys, _values));
        }
        //${CheckOnlyHasCostBill.end}
        
        //${CheckBillIsBeCalled.summary}
        /// <summary>
        /// v2.5版本，prompt
        ///检查当前单据是否被引用了，如果是直接默认提示单据不能做相应的操作  
        ///true -->>单据被引用
        ///false-->>单据没有被引用
        /// </summary>
        //${CheckBillIsBeCalled.param.summary}
        /// <param name="billtype">单据类型</param>
        /// <param name="billnumberid">单据Id</param>
        //${CheckBillIsBeCalled.return.summary}
        public void CheckBillIsBeCalled(int billtype, string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Here the int type comes first and the string id second, the reverse of the order in
            // JSCanBeRedWord. For (5, "20") the hash holds billtype -> 5 and billnumberid -> "20".
            String _service = "CheckBillIsBeCalled";
            String[] _keys = new String[] {"billtype", "billnumberid"};
            Object[] _values = new Object[] {billtype, billnumberid};
            base.Invoke<bool>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public bool CheckBillIsBeCalled(int billtype, string billnumberid)
        {
            String _service = "CheckBillIsBeCalled";
            String[] _keys = new String[] {"billtype", "billnumberid"};
            Object[] _values = new Object[] {billtype, billnumberid};
            // The synchronous form keeps the same key order and returns the bool directly.
            return base.Invoke<bool>(_service, new HashObject(_keys, _values));
        }
        //${CheckBillIsBeCalled.end}
        
        //${CheckBillIsCouponUsed.summary}
        /// <summary>
        /// 批发(销售订单)是否被优惠券使用了，如果被使用了做相应提示 
        /// 
        ///真---- 单据被使用过了  假---没有被使用
        /// </summary>
        //${CheckBillIsCouponUsed.param.summary}
        /// <param name="billtype">单据类型 ：销售订单</param>
        /// <param name="billnumberid">单据Id</param>
        //${CheckBillIsCouponUsed.return.summary}
        public void CheckBillIsCouponUsed(int billtype, string billnumberid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // CheckBillIsCouponUsed is shaped like CheckBillIsBeCalled: an int type, a string id
            // and a bool result.
            String _service = "CheckBillIsCouponUsed";
            String[] _keys = new String[] {"billtype", "billnumberid"};
            Object[] _values = new Object[] {billtype, billnumberid};
            base.Invoke<bool>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public bool CheckBillIsCouponUsed(int billtype, string billnumberid)
        {
            String _service = "CheckBillIsCouponUsed";
            String[] _keys = new String[] {"billtype", "billnumberid"};
            Object[] _values = new Object[] {billtype, billnumberid};
            // The bool result is returned as it comes.
            return base.Invoke<bool>(_service, new HashObject(_keys, _values));
        }
        //${CheckBillIsCouponUsed.end}
        
        //${HasWxAliPayBill.summary}
        /// <summary>
        /// 批发单据是否含有微信支付宝
        /// </summary>
        //${HasWxAliPayBill.param.summary}
        /// <param name="nBillId">单据Id</param>
        /// <param name="billtype">单据类型 161 销货出库 163 销货退货 191 销售发票</param>
        //${HasWxAliPayBill.return.summary}
        public void HasWxAliPayBill(int nBillId, int billtype, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Both arguments are ints and are boxed into the value array. For (10, 161) the hash
            // holds nBillId -> 10 and billtype -> 161.
            String _service = "HasWxAliPayBill";
            String[] _keys = new String[] {"nBillId", "billtype"};
            Object[] _values = new Object[] {nBillId, billtype};
            base.Invoke<bool>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public bool HasWxAliPayBill(int nBillId, int billtype)
        {
            String _service = "HasWxAliPayBill";
            String[] _keys = new String[] {"nBillId", "billtype"};
            Object[] _values = new Object[] {nBillId, billtype};
            // The synchronous form returns the bool from Invoke<bool> unchanged.
            return base.Invoke<bool>(_service, new HashObject(_keys, _values));
        }
        //${HasWxAliPayBill.end}
        
        //${GetCheckeValue.summary}
        /// <summary>
        /// 返回是否存在制单未审核的后续单据
        /// 调用数量较大的接口优化
        ///          采购订单下是否做过到货、采购发票
        ///          采购发票下是否做过付款
        ///          采购入库下是否做了采购发票
        ///          采购退货下 是否做过付款
        ///          付款单 是否做过预付冲应付
        ///          销售订单 下是否做过出库、销售发票
        ///          销售发票 下是否做过收款
        ///          销售出库 下是否做过销售发票
        ///          销售退货 下是否做了收款
        ///          收款单 是否做过预收冲应收
        /// </summary>
        //${GetCheckeValue.param.summary}
        /// <param name="nBillId"></param>
        /// <param name="billtype"></param>
        //${GetCheckeValue.return.summary}
        /// <returns>1 存在制单未审核的后续单据  0：不存在制单未审核的后续单据</returns>
        public void GetCheckeValue(string nBillId, string billtype, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // Both arguments are strings, and the result is requested as a string, so a value of 1
            // comes back as the text "1" rather than as a number.
            String _service = "GetCheckeValue";
            String[] _keys = new String[] {"nBillId", "billtype"};
            Object[] _values = new Object[] {nBillId, billtype};
            base.Invoke<string>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        public string GetCheckeValue(string nBillId, string billtype)
        {
            String _service = "GetCheckeValue";
            String[] _keys = new String[] {"nBillId", "billtype"};
            Object[] _values = new Object[] {nBillId, billtype};
            // The synchronous form returns that string directly.
            return base.Invoke<string>(_service, new HashObject(_keys, _values));
        }
        //${GetCheckeValue.end}
        
        //${DeletePassRedBill.summary}
        /// <summary>
        /// 保留单据
        /// </summary>
        //${DeletePassRedBill.param.summary}
        /// <param name="data"></param>
        //${DeletePassRedBill.return.summary}
        public void DeletePassRedBill(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The input hash is nested under data, and an int result is requested. Only the
            // asynchronous form exists.
            String _service = "DeletePassRedBill";
            String[] _keys = new String[] {"data"};
            Object[] _values = new Object[] {data};
            base.Invoke<int>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        //${DeletePassRedBill.end}
        
        //${RedWordAndDelete.summary}
        /// <summary>
        /// 红冲单据并解除红冲关系保留单据 可批量操作
        /// </summary>
        //${RedWordAndDelete.param.summary}
        /// <param name="data"></param>
        //${RedWordAndDelete.return.summary}
        public void RedWordAndDelete(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The body is identical to DeletePassRedBill apart from the operation name, so this
            // string alone decides which remote operation runs.
            String _service = "RedWordAndDelete";
            String[] _keys = new String[] {"data"};
            Object[] _values = new Object[] {data};
            base.Invoke<int>(_service, new HashObject(_keys, _values), onSuccess, null);
        }
        //${RedWordAndDelete.end}
        //${method.end}
    }
}
