<Form xmlns:cc="CarpaClient.Controls">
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
  <TextLabel Name="Checke" />
  <TextLabel Name="UpdateE" />
  <TextLabel Name="Checker" />
  <TextLabel Name="Tallyer" />
  <Label Name="VipCardNote" />
  <Button Name="CaclPrice" Text="计算成本价" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="StockQtyInTime" Text="第二即时库存" />
  <MenuItem Name="LoadProduceModel" Text="调入配方" />
  <MenuItem Name="ShowHeadDetail" Text="显示单据头详原信息" />
  <MenuItem Name="mbarPrint" Text="多条码打印" />
  <MenuItem Name="ImportBill" Text="导入单据明细" />
  <MenuItem Name="modifyBill" Text="修改已审核的单据" />
  <MenuItem Name="btnBillLog" Text="日志btn" />
  <MenuItem Name="btnUpFile" Text="附件" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnBillCustom" Text="doBillCustom" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
  <MenuItem Name="RefreshVirtualStock" Text="刷新虚拟库存" />
  <MenuItem Name="DeleteIsQtyZero" Text="DoDeleteIsQtyZero" />
  <VPanel Name="FlowPanelParent" />
  <FlowPanel Name="FlowPanel" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="StockOut" DataField="StockOut" />
  <XWSelectorEdit Name="StockIn" />
  <DropDownEdit Name="Currency" />
  <TextEdit Name="ExchangeRate" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <TextEdit Name="entryCodeOut" />
  <TextEdit Name="entryCodeIn" />
  <DateLimitEdit Name="warehouseoutday" />
  <DateLimitEdit Name="StockInDeadline" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <cc:FXGrid Name="GridOut">
    <XWSelectorColumn Name="__卍GridOut卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍GridOut卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍GridOut卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍GridOut卍xWSelectorColumn4" />
    <XWSelectorColumn Name="__卍GridOut卍xWSelectorColumn5" />
    <XWSelectorColumn Name="__卍GridOut卍xWSelectorColumn6" />
    <DateColumn Name="__卍GridOut卍dateColumn1" />
    <DateColumn Name="__卍GridOut卍dateColumn2" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn2" />
    <TextColumn Name="__卍GridOut卍textColumn1" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn5" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn6" />
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn7" />
  </cc:FXGrid>
  <cc:FXGrid Name="GridIn">
    <XWSelectorColumn Name="__卍GridIn卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍GridIn卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍GridIn卍xWSelectorColumn3" />
    <XWSelectorColumn Name="__卍GridIn卍xWSelectorColumn4" />
    <DateColumn Name="__卍GridIn卍dateColumn1" />
    <DateColumn Name="__卍GridIn卍dateColumn2" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn2" />
    <TextColumn Name="__卍GridIn卍textColumn1" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn5" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn6" />
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn7" />
    <XWSelectorColumn Name="__卍GridIn卍xWSelectorColumn5" />
  </cc:FXGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <DropDownEdit Name="GridSelect" />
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
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="VaildataSave" Text="保存单据" />
  <Button Name="btnQueryAtype" Text="查看会计凭证" />
  <CloseButton Name="btnClose" />
</Form>
