<Form>
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="PrintOrder" />
  <HiddenField Name="PrintDraft" />
  <HiddenField Name="UserConfig" />
  <HiddenField Name="IfCheck" />
  <HiddenField Name="ifauditbill" DataField="ifauditbill" />
  <HiddenField Name="ifredword" />
  <HiddenField Name="BillGuid" />
  <TextLabel Name="Checke" />
  <TextLabel Name="UpdateE" />
  <TextLabel Name="Checker" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="modifyBill" Text="修改已审核的单据" />
  <MenuItem Name="btnBillLog" Text="日志btn" />
  <MenuItem Name="btnUpFile" Text="DoUpFile" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnSendMessage1" Text="办理消息" />
  <DateEdit Name="BillDate" DataField="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <DropDownEdit Name="TransferType" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="SubsiteIn" />
  <DropDownEdit Name="Currency" />
  <NumberEdit Name="ExchangeRateInput" />
  <NumberEdit Name="ExchangeRate" />
  <DropDownEdit Name="FeeDeductType" />
  <CheckBox Name="IfConfirm" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <VPanel Name="customPanel" />
  <XWGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn4" />
    <Column DataField="bankaccountout" />
    <Column DataField="bankaccountin" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <Button Name="auditBill" Text="审核单据" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <Button Name="LoadAuditBill" Text="高级审核" />
  <Button Name="LoadDraft" Text="加载草稿单" />
  <Button Name="VaildataDraft" Text="保存草稿" />
  <Button Name="VaildataSave" Text="保存" />
  <Button Name="ConfirmSave" Text="确认入账" />
  <Button Name="btnQueryAtype" Text="查看会计凭证" />
  <CancelButton Name="btnClose" />
  <ReportAction Name="__reportAction1" />
</Form>
