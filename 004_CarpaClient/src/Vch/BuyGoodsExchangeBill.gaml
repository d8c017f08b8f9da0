<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblTitle" />
  <HiddenField Name="BillType" />
  <HiddenField Name="DefaultQty" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="CheckIndex" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="hdnMngSerial" />
  <HiddenField Name="VipCardCode" />
  <HiddenField Name="GridType" />
  <HiddenField Name="PriceTrack" />
  <HiddenField Name="DoubleUnit" />
  <HiddenField Name="Costing" />
  <HiddenField Name="IfMultiCode" />
  <HiddenField Name="PrintOrder" />
  <HiddenField Name="PrintDraft" />
  <HiddenField Name="UserConfig" />
  <HiddenField Name="MultAtype" />
  <HiddenField Name="isini" DataField="isini" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <TextLabel Name="Checke" />
  <TextLabel Name="UpdateE" />
  <TextLabel Name="Checker" />
  <TextLabel Name="Tallyer" />
  <Label Name="VipCardNote" />
  <NumberEdit Name="Tax" />
  <NumberEdit Name="Discount" />
  <DropDownEdit Name="PriceType" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="ShowBalance" Text="查看往来余额" />
  <MenuItem Name="StockQtyInTime" Text="第二即时库存" />
  <MenuItem Name="ShowHeadDetail" Text="显示单据头详原信息" />
  <MenuItem Name="modifyBill" Text="修改已审核的单据" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="btnBillLog" Text="日志btn" />
  <MenuItem Name="btnUpFile" Text="上传附件" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnBillCustom" Text="doBillCustom" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
  <MenuItem Name="RefreashAccountQty" Text="刷新表体各行的可用库存" />
  <MenuItem Name="DeleteIsQtyZero" Text="DoDeleteIsQtyZero" />
  <VPanel Name="FlowPanelParent" />
  <FlowPanel Name="FlowPanel" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <XWSelectorEdit Name="Btype" DataField="Btype" />
  <XWSelectorEdit Name="Denominated" DataField="Denominated" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="StockOut" DataField="StockOut" />
  <DropDownEdit Name="Currency" />
  <NumberEdit Name="ExchangeRate" />
  <DateLimitEdit Name="AlertDay" />
  <XWSelectorEdit Name="StockIn" DataField="StockIn" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <NumberEdit Name="ChargeOffTotal" />
  <NumberEdit Name="NChargeOffTotal" />
  <XWSelectorEdit Name="Atypeid1CanSelect" />
  <CheckBox Name="IfInvoice" />
  <TextEdit Name="entryCodeOut" />
  <TextEdit Name="entryCodeIn" />
  <NumberEdit Name="CompleteTotal" />
  <NumberEdit Name="InvoiceMoney" />
  <NumberEdit Name="NCompleteTotal" />
  <NumberEdit Name="NInvoiceMoney" />
  <DateLimitEdit Name="warehouseoutday" />
  <TextEdit Name="linkAddr" />
  <TextEdit Name="linkMan" />
  <TextEdit Name="linkTel" />
  <CheckBox Name="IsNeedTransport" />
  <DateLimitEdit Name="StockInDeadline" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <Hotkey Name="__hotkey3" />
  <Hotkey Name="__hotkey4" />
  <cc:FXGrid Name="GridOut">
    <XWSelectorColumn Name="__卍GridOut卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍GridOut卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍GridOut卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍GridOut卍xWSelectorColumn4" />
    <XWSelectorColumn Name="__卍GridOut卍xWSelectorColumn5" />
    <XWSelectorColumn Name="__卍GridOut卍xWSelectorColumn6" />
    <TextColumn Name="__卍GridOut卍textColumn1" />
    <DateColumn Name="__卍GridOut卍dateColumn1" />
    <DateColumn Name="__卍GridOut卍dateColumn2" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn5" />
    <TextColumn Name="__卍GridOut卍textColumn2" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn6" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn7" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn8" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn9" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn10" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn11" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn12" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn13" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn14" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn15" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn16" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn17" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn18" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn19" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn20" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn21" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn22" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn23" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn24" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn25" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn26" />
    <DropDownColumn Name="__卍GridOut卍dropDownColumn1" />
    <XWDynamicColumn Name="__卍GridOut卍xWDynamicColumn1" />
    <Column DataField="curmsaleprice" />
  </cc:FXGrid>
  <cc:FXGrid Name="GridIn">
    <XWSelectorColumn Name="__卍GridIn卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍GridIn卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍GridIn卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍GridIn卍xWSelectorColumn4" />
    <TextColumn Name="__卍GridIn卍textColumn1" />
    <DateColumn Name="__卍GridIn卍dateColumn1" />
    <DateColumn Name="__卍GridIn卍dateColumn2" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn5" />
    <TextColumn Name="__卍GridIn卍textColumn2" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn6" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn7" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn8" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn9" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn10" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn11" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn12" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn13" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn14" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn15" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn16" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn17" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn18" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn19" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn20" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn21" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn22" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn23" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn24" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn25" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn26" />
    <XWDynamicColumn Name="__卍GridIn卍xWDynamicColumn1" />
    <DropDownColumn Name="__卍GridIn卍dropDownColumn1" />
    <XWSelectorColumn Name="__卍GridIn卍xWSelectorColumn5" />
    <Column DataField="curmsaleprice" />
  </cc:FXGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <Button Name="MultAtypeSelect" Text="多账户收款" />
  <XWSelectorEdit Name="Atype" />
  <NumberEdit Name="TotalInmoney" />
  <NumberEdit Name="TotalExMoney" />
  <NumberEdit Name="Preference" />
  <NumberEdit Name="AfterPreference" />
  <DropDownEdit Name="GridSelect" />
  <DropDownEdit Name="UserCodeOrFullName" />
  <TextEdit Name="QueryFilter" />
  <Button Name="QueryPtype" Text="多选商品" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <Button Name="auditBill" Text="审核单据" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <XWPrintButton Name="SerialPrint" />
  <ReportAction Name="__reportAction1" />
  <DropDownEdit Name="SerialPrintNum" DataField="SerialPrintNum" />
  <Button Name="LoadBuyBill" Text="调入原单" />
  <Button Name="LoadAuditBill" Text="加载审批单据" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="VaildataSave" Text="保存单据" />
  <Button Name="btnQueryAtype" Text="查看会计凭证" />
  <Button Name="Import" Text="导入功能" />
  <Button Name="btnQueryBill" Text="doQueryBill" />
  <CloseButton Name="btnClose" />
</Form>
