<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="BillType" />
  <HiddenField Name="DefaultQty" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="CheckIndex" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="hdnMngSerial" />
  <HiddenField Name="VipCardNo" />
  <HiddenField Name="VipCardKl" />
  <HiddenField Name="GridType" />
  <HiddenField Name="PriceTrack" />
  <HiddenField Name="DoubleUnit" />
  <HiddenField Name="Costing" />
  <HiddenField Name="IfMultiCode" />
  <HiddenField Name="PrintOrder" />
  <HiddenField Name="PrintDraft" />
  <HiddenField Name="UserConfig" />
  <TextLabel Name="Checke" />
  <TextLabel Name="Checker" />
  <Label Name="VipCardNote" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnBillCustom" Text="doBillCustom" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
  <VPanel Name="FlowPanelParent" />
  <FlowPanel Name="FlowPanel" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Subsite" DataField="Subsite" />
  <XWSelectorEdit Name="Department" />
  <DropDownEdit Name="Currency" />
  <TextEdit Name="ExchangeRate" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <cc:FXGrid Name="Grid">
    <XWDynamicColumn Name="__卍Grid卍xWDynamicColumn1" />
  </cc:FXGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRun" />
  <Button Name="auditBill" Text="审核单据" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="__reportAction1" />
  <XWPrintButton Name="SerialPrint" />
  <ReportAction Name="__reportAction2" />
  <Button Name="LoadAuditBill" Text="加载审批单据" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="VaildataSave" Text="保存单据" />
  <CloseButton Name="btnClose" />
</Form>
