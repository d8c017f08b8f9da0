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
  <HiddenField Name="isini" DataField="isini" />
  <HiddenField Name="hdTax" />
  <HiddenField Name="LanvatoBalance" />
  <TextLabel Name="Checke" />
  <TextLabel Name="UpdateE" />
  <TextLabel Name="Checker" />
  <TextLabel Name="Tallyer" />
  <DropDownEdit Name="FaPiaoType" />
  <NumberEdit Name="Tax" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="ShowBalance" Text="查看往来余额" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="btnBillLog" Text="日志btn" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnBillCustom" Text="doBillCustom" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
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
  <TextEdit Name="FaPiaoCode" />
  <DropDownEdit Name="Currency" />
  <NumberEdit Name="ExchangeRate" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <XWSelectorEdit Name="Atypeid1CanSelect" />
  <DateLimitEdit Name="AlertDay" />
  <NumberEdit Name="ChargeOffTotal" />
  <NumberEdit Name="NChargeOffTotal" />
  <NumberEdit Name="NCompleteTotal" />
  <TextLabel Name="jsstyle" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <Hotkey Name="__hotkey1" />
  <Hotkey Name="__hotkey2" />
  <cc:FXGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <TextColumn Name="__卍Grid卍textColumn1" />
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
    <XWDynamicColumn Name="__卍Grid卍xWDynamicColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn15" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn16" />
    <DropDownColumn Name="__卍Grid卍dropDownColumn1" />
    <RowDeleteColumn Name="__卍Grid卍rowDeleteColumn1" />
  </cc:FXGrid>
  <Button Name="btnLanvatoBalance" Text="Groups the bill rows by brand and opens the brand settlement dialog" />
  <Button Name="auditBill" Text="审核单据" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="LoadBill" Text="doLoadBill" />
  <Button Name="LoadAuditBill" Text="加载审批单据" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="VaildataSave" Text="保存单据" />
  <Button Name="btnQueryAtype" Text="查看会计凭证" />
  <Button Name="btnQueryTransferAtype" Text="查看会计凭证" />
  <Button Name="btnQueryBill" Text="doQueryBill" />
  <CloseButton Name="btnClose" />
</Form>
