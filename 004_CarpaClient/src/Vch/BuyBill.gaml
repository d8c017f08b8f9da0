<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblTitle" />
  <HiddenField Name="BillType" />
  <HiddenField Name="DefaultQty" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="CheckIndex" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="hdnMngSerial" />
  <HiddenField Name="GridType" />
  <HiddenField Name="PriceTrack" />
  <HiddenField Name="DoubleUnit" />
  <HiddenField Name="Costing" />
  <HiddenField Name="IfMultiCode" />
  <HiddenField Name="PrintOrder" />
  <HiddenField Name="PrintDraft" />
  <HiddenField Name="UserConfig" />
  <HiddenField Name="StartDate" />
  <HiddenField Name="EndDate" />
  <HiddenField Name="MultAtype" />
  <TextLabel Name="BtypeArAp" />
  <HiddenField Name="ktypeinfo" />
  <HiddenField Name="btypePrint" />
  <HiddenField Name="isini" DataField="isini" />
  <HiddenField Name="isyapi" DataField="isyapi" />
  <HiddenField Name="yapiorderid" />
  <HiddenField Name="frombillnumberid" DataField="frombillnumberid" />
  <HiddenField Name="HasOrderId" />
  <TextLabel Name="Checke" />
  <TextLabel Name="UpdateE" />
  <TextLabel Name="Checker" />
  <TextLabel Name="Tallyer" />
  <NumberEdit Name="Tax" />
  <NumberEdit Name="Discount" />
  <DropDownEdit Name="PriceType" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="ShowBalance" Text="查看往来余额" />
  <MenuItem Name="StockQtyInTime" Text="即时库存" />
  <MenuItem Name="StockPriceInfo" Text="价格信息" />
  <MenuItem Name="ptypeDetail" Text="DoPtypeDetailClick" />
  <MenuItem Name="ShowHeadDetail" Text="显示单据头详原信息" />
  <MenuItem Name="mbarPrint" Text="预览条码打印" />
  <MenuItem Name="ImportBill" Text="导入明细" />
  <MenuItem Name="PriceAdjust" Text="价格调整" />
  <MenuItem Name="contrastMenu" Text="对照码" />
  <MenuItem Name="buypriceAnalysis" Text="进价分析" />
  <MenuItem Name="VirtualKcXj" Text="doHistoryKcXj" />
  <MenuItem Name="VkInof" Text="doShowVkInfo" />
  <MenuItem Name="HisSaleInof" Text="查看历史销售详细" />
  <MenuItem Name="HistoryBj" Text="doHistoryBj" />
  <MenuItem Name="HistoryOrder" Text="doHistoryOrder" />
  <MenuItem Name="btnInputGiveBill" Text="doInputGiveBill" />
  <MenuItem Name="btnContactGiveBil" Text="查看关联的赠品单" />
  <MenuItem Name="modifyBill" Text="修改已审核的单据" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="btnExplain" Text="查看备注按钮" />
  <MenuItem Name="btnBillLog" Text="日志btn" />
  <MenuItem Name="btnUpFile" Text="查看上传的附件信息" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnImport" Text="导入进货单明细数据" />
  <MenuItem Name="LoadQuoteAskBill" Text="读取报价单" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnBillCustom" Text="doBillCustom" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
  <MenuItem Name="RefreashAccountQty" Text="刷新表体各行的可用库存" />
  <MenuItem Name="DeleteIsQtyZero" Text="DoDeleteIsQtyZero" />
  <MenuItem Name="SerialPrintPage" Text="DoSerialPrint" />
  <VPanel Name="FlowPanelParent" />
  <FlowPanel Name="FlowPanel" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <XWSelectorEdit Name="Btype" DataField="Btype" />
  <XWSelectorEdit Name="Denominated" DataField="Denominated" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="Stock" DataField="Stock" />
  <DropDownEdit Name="Currency" />
  <NumberEdit Name="ExchangeRate" />
  <DateLimitEdit Name="AlertDay" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <NumberEdit Name="ChargeOffTotal" />
  <NumberEdit Name="NChargeOffTotal" />
  <XWSelectorEdit Name="Atypeid1CanSelect" />
  <CheckBox Name="IfInvoice" />
  <TextEdit Name="Contrast" />
  <TextEdit Name="entryCode" />
  <NumberEdit Name="CompleteTotal" />
  <NumberEdit Name="InvoiceMoney" />
  <NumberEdit Name="NCompleteTotal" />
  <NumberEdit Name="NInvoiceMoney" />
  <CheckBox Name="chkBorrowToBuy" Text="doBorrowToBuyChecked" />
  <DateLimitEdit Name="StockInDeadline" />
  <FlowPanel Name="FlowPanel1" />
  <TextLabel Name="ystotal" />
  <TextLabel Name="yftotal" />
  <TextLabel Name="yustotal" />
  <TextLabel Name="yuftotal" />
  <TextLabel Name="ysyftotal" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <Hotkey Name="__hotkey3" />
  <Hotkey Name="__hotkey4" />
  <Hotkey Name="__hotkey5" />
  <Hotkey Name="__hotkey6" />
  <Hotkey Name="__hotkey7" />
  <Hotkey Name="__hotkey8" />
  <Hotkey Name="__hotkey9" />
  <Hotkey Name="__hotkey10" />
  <Hotkey Name="__hotkey11" />
  <Hotkey Name="__hotkey12" />
  <Hotkey Name="__hotkey13" />
  <Hotkey Name="__hotkey14" />
  <Hotkey Name="__hotkey15" />
  <cc:FXGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn4" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn5" />
    <DateColumn Name="__卍Grid卍dateColumn1" />
    <DateColumn Name="__卍Grid卍dateColumn2" />
    <TextColumn Name="__卍Grid卍textColumn1" />
    <TextColumn Name="__卍Grid卍textColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn5" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn6" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn7" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn8" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn9" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn10" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn11" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn12" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn13" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn14" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn15" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn16" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn17" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn18" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn19" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn20" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn21" />
    <XWDynamicColumn Name="__卍Grid卍xWDynamicColumn1" />
    <DropDownColumn Name="__卍Grid卍dropDownColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn6" />
    <RowDeleteColumn Name="__卍Grid卍rowDeleteColumn1" />
    <Column DataField="curmsaleprice" />
  </cc:FXGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <Button Name="MultAtypeSelect" Text="多账户收款" />
  <XWSelectorEdit Name="Atype" />
  <NumberEdit Name="TotalInmoney" />
  <NumberEdit Name="Preference" />
  <NumberEdit Name="AfterPreference" />
  <Button Name="btnAllDiscount" Text="整单折扣" />
  <TextEdit Name="ShowAllDiscount" />
  <DropDownEdit Name="UserCodeOrFullName" />
  <TextEdit Name="QueryFilter" />
  <Button Name="QueryPtype" Text="多选商品" />
  <Button Name="auditBill" Text="审核单据" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <XWPrintButton Name="SerialPrint" />
  <ReportAction Name="__reportAction1" />
  <DropDownEdit Name="SerialPrintNum" DataField="SerialPrintNum" />
  <Button Name="LoadAuditBill" Text="加载审批单据" />
  <Button Name="LoadOrder" Text="读取订单" />
  <Button Name="LoadOldBorrow" Text="Loads open borrowed-goods lines" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="VaildataSave" Text="保存单据" />
  <Button Name="btnQueryAtype" Text="查看会计凭证" />
  <Button Name="Import" Text="ImportData" />
  <Button Name="btnQueryBill" Text="doQueryBill" />
  <CloseButton Name="btnClose" />
</Form>
