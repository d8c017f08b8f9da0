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
  <HiddenField Name="Costing" />
  <HiddenField Name="PrintOrder" />
  <HiddenField Name="PrintDraft" />
  <HiddenField Name="UserConfig" />
  <TextLabel Name="Checke" />
  <TextLabel Name="Checker" />
  <Label Name="VipCardNote" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="modifyBill" Text="修改已审核的单据" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="ShowHeadDetail" Text="显示表头详细信息" />
  <MenuItem Name="btnBillLog" Text="日志btn" />
  <MenuItem Name="btnUpFile" Text="DoUpFile" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnBillCustom" Text="单据自定义字段" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
  <VPanel Name="FlowPanelParent" />
  <FlowPanel Name="FlowPanel" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="Department" />
  <DropDownEdit Name="Currency" />
  <TextEdit Name="ExchangeRate" />
  <DropDownEdit Name="ShareMode" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <XWGrid Name="GridFy" />
  <cc:FXGrid Name="GridRI" />
  <Button Name="auditBill" Text="审核单据" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <Button Name="btnAmortize" Text="doAmortize" />
  <Button Name="btnSelectExpense" Text="获取费用单" />
  <Button Name="btnSelectBuybill" Text="查出库单" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="__reportAction1" />
  <Button Name="LoadAuditBill" Text="加载审批单据" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="VaildataSave" Text="保存单据" />
  <CloseButton Name="btnClose" />
</Form>
