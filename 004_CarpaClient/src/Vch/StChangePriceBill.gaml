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
  <Hotkey Name="__hotkey1" />
  <TextLabel Name="Checke" />
  <TextLabel Name="UpdateE" />
  <TextLabel Name="Checker" />
  <TextLabel Name="Tallyer" />
  <Label Name="VipCardNote" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="ShowHeadDetail" Text="显示单据头详原信息" />
  <MenuItem Name="modifyBill" Text="修改已审核的单据" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="btnBillLog" Text="日志btn" />
  <MenuItem Name="btnUpFile" Text="DoUpFile" />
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
  <DropDownEdit Name="Currency" />
  <NumberEdit Name="ExchangeRate" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <TextEdit Name="entryCode" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <cc:FXGrid Name="Grid">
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
    <XWDynamicColumn Name="__卍Grid卍xWDynamicColumn1" />
  </cc:FXGrid>
  <DropDownEdit Name="UserCodeOrFullName" />
  <TextEdit Name="QueryFilter" />
  <Button Name="QueryPtype" Text="多选商品" />
  <Button Name="auditBill" Text="审核单据" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="LoadAuditBill" Text="加载审批单据" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="VaildataSave" Text="保存单据" />
  <Button Name="btnQueryAtype" Text="查看会计凭证" />
  <CloseButton Name="btnClose" />
</Form>
