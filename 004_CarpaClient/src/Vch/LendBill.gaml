<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="BillType" />
  <HiddenField Name="DefaultQty" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="CheckIndex" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="hdnMngSerial" />
  <HiddenField Name="GridType" />
  <HiddenField Name="DoubleUnit" />
  <HiddenField Name="Costing" />
  <HiddenField Name="IfMultiCode" />
  <HiddenField Name="PrintOrder" />
  <HiddenField Name="PrintDraft" />
  <HiddenField Name="UserConfig" />
  <TextLabel Name="Checke" />
  <TextLabel Name="Checker" />
  <TextLabel Name="UpdateE" />
  <Label Name="VipCardNote" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnUpFile" Text="DoUpFile" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnBillCustom" Text="doBillCustom" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
  <MenuItem Name="modifyBill" Text="修改已审核的单据" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="btnBillLog" Text="日志btn" />
  <MenuItem Name="DeleteIsQtyZero" Text="DoDeleteIsQtyZero" />
  <MenuItem Name="ShowHeadDetail" Text="显示单据头详原信息" />
  <VPanel Name="FlowPanelParent" />
  <FlowPanel Name="FlowPanel" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <XWSelectorEdit Name="Btype" DataField="Btype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="Stock" DataField="Stock" />
  <DropDownEdit Name="Currency" />
  <TextEdit Name="ExchangeRate" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <cc:FXGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn3" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn3" />
    <XWDynamicColumn Name="__卍Grid卍xWDynamicColumn1" />
  </cc:FXGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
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
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="LoadAuditBill" Text="加载审批单据" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="VaildataSave" Text="保存单据" />
  <CloseButton Name="btnClose" />
</Form>
