namespace CarpaServer.Common.Proxy
{ /// <summary>
/// 单据状态
/// </summary>
    public enum BillState:int
    {
        /// <summary>
        /// 通过凭证
        /// </summary>
        PassVch,
        /// <summary>
        /// 审核中
        /// </summary>
        Auditing,
        /// <summary>
        /// 红冲
        /// </summary>
        RedBill,
        /// <summary>
        /// 订单已完成
        /// </summary>
        OrderDone,
        /// <summary>
        /// 订单已终止
        /// </summary>
        OrderEnd,
        /// <summary>
        /// 订单制单执行中
        /// </summary>
        OrderUsing,
        /// <summary>
        /// 订单生成销售单或者采购单
        /// </summary>
        OrderBuildSale,
        /// <summary>
        /// 订单引用生成主单
        /// </summary>
        IncludeFile,
        /// <summary>
        /// 订单已生产完成
        /// </summary>
        InText,
        /// <summary>
        /// 订单采购日期上限暂停
        /// </summary>
        StopBuy,
        /// <summary>
        /// 订单采购货品暂停采购
        /// </summary>
        PtypeStop,
        /// <summary>
        /// 订单终止
        /// </summary>
        CompleteTotal,
        /// <summary>
        /// 求购单已处理
        /// </summary>
        Solved,
        /// <summary>
        /// 求购单空
        /// </summary>
        SateNull,
        /// <summary>
        /// 订单点数
        /// </summary>
        Tally,
        /// <summary>
        /// 送审
        /// </summary>
        ReCheck,
        /// <summary>
        /// 确认
        /// </summary>
        FConfirm,
        /// <summary>
        /// 作废
        /// </summary>
        Invaild,
        /// <summary>
        /// 接受
        /// </summary>
        Accept,
        /// <summary>
        /// 驳回
        /// </summary>
        Reject,
        /// <summary>
        /// 参照
        /// </summary>
        Refrence,
        // The server's codes (005 CarpaServer.Common.BillState) under the names the bill pages use.
        // After an upload with files, CreatePopupIncludeFile shows its stamp only for IncludeFile
        // (7, "billincludefile"; AllotBillAction passes (BillState)7):
        Accounted = IncludeFile, AddNew = IncludeFile, AlreadyAddFile = IncludeFile,
        AttachmentFile = IncludeFile, Audit = IncludeFile, Auditied = IncludeFile, BillDraft = IncludeFile,
        Change = IncludeFile, CheckedCopyIni = IncludeFile, DRAFT = IncludeFile, Disable = IncludeFile,
        Doing = IncludeFile, Draft = IncludeFile, EDITED = IncludeFile, Edit = IncludeFile,
        FormIncludeFile = IncludeFile, HaveUpload = IncludeFile, HaveUploadAttachment = IncludeFile,
        InUse = IncludeFile, Jine = IncludeFile, LOAD = IncludeFile, LoadDraft = IncludeFile,
        Modify = IncludeFile, NoApproved = IncludeFile, NotApproved = IncludeFile, NotReview = IncludeFile,
        OrderDocumentPart = IncludeFile, Over = IncludeFile, P = IncludeFile, SAVED = IncludeFile,
        SAVE_DATA = IncludeFile, SHOWMODE = IncludeFile, Save = IncludeFile, StockAccounting = IncludeFile,
        StockBill = IncludeFile, Submited = IncludeFile, UN_SAVE = IncludeFile, USING = IncludeFile,
        UpFile = IncludeFile, Update = IncludeFile, UploaAttachments = IncludeFile, Used = IncludeFile,
        ViewFile = IncludeFile, drafting_advantage_bill = IncludeFile, hasFile = IncludeFile,
        isalter = IncludeFile, 两联单2 = IncludeFile, 填制 = IncludeFile, 实际值 = IncludeFile, 已变更 = IncludeFile,
        已审核 = IncludeFile, 已附件 = IncludeFile, 已记帐 = IncludeFile,
        // Auditing, as SaleOrderBillAction's AuditingBill and the same test in CombinationOrderBillAction
        AuditingBill = Auditing, OrderInProcess = Auditing,
        // PassVch 已审核 (005) and 过账: the audited (AuditValue 1) and posted (ifcheck "t") stamps
        Pass = PassVch, APPROVAL = PassVch, Audited = PassVch, OrderNotChecked = PassVch, TcBillDataDone = PassVch,
        // 红冲, 作废 (the Invalid button), the recognisedin stamp, 复核 and 记账 (the voucher stamps)
        REDPAPER = RedBill, Void = Invaild, Rejected = Reject, RECOGNISED = FConfirm, 复核 = ReCheck, 记账 = Tally,
        // no file numbers these codes
        Close = 21, CreateBy, Endlose, Finish, Modified, NoChange, OrderChecked, OrderOut, OrderPartOut,
        OrderSubOut, ReadOnly, ReversePuchWarehousing, SaleDelivery, SaleInvoice, ToBeDelivered, Updated,
        ValuationSettleAccounts, ZHURU, 已入档, 已复核, 未复核,
        AllBillState, Commit, End
    }

}
