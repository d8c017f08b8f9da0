<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="BillType" />
  <HiddenField Name="MultAtype" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="UserConfig" />
  <HiddenField Name="AuditValue" />
  <HiddenField Name="CheckE" />
  <HiddenField Name="IfCheck" />
  <HiddenField Name="dealbtypeid" DataField="dealbtypeid" />
  <TextLabel Name="makebill" />
  <TextLabel Name="Checker" />
  <NumberEdit Name="TotalMoney" />
  <NumberEdit Name="PreperenceMoney" />
  <NumberEdit Name="TotalInMoney" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnSendMessage1" Text="doSendMessage" />
  <VPanel Name="FlowPanelParent" />
  <FlowPanel Name="FlowPanel" />
  <DateEdit Name="BillDate" DataField="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="Denominated" />
  <DropDownEdit Name="Currency" />
  <NumberEdit Name="ExchangeRate" />
  <DateLimitEdit Name="AlertDay" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <XWSelectorEdit Name="Atypeid1CanSelect" />
  <NumberEdit Name="ChargeOffTotal" />
  <NumberEdit Name="NChargeOffTotal" />
  <VPanel Name="customPanel" />
  <cc:FXGrid Name="Grid">
    <TextColumn Name="__卍Grid卍textColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn3" />
    <DateColumn Name="__卍Grid卍dateColumn1" />
  </cc:FXGrid>
  <Button Name="MultAtypeSelector" Text="隔户科目触发事件" />
  <XWSelectorEdit Name="Atype" />
  <NumberEdit Name="TotalMoneySum" />
  <NumberEdit Name="PreperenceMoneySum" />
  <NumberEdit Name="TotalInMoneySum" />
  <Button Name="auditBill" Text="审核单据" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="__reportAction1" />
  <Button Name="LoadAuditBill" Text="加载审批单据" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="暂存" />
  <Button Name="VaildataSave" Text="验证并保存时发生" />
  <Button Name="showatype" Text="查看会计凭证" />
  <CancelButton Name="btnClose" />
</Form>
