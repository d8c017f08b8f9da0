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
  <HiddenField Name="isyapi" />
  <HiddenField Name="yapiorderid" />
  <HiddenField Name="frombillnumberid" />
  <HiddenField Name="Rate" />
  <TextLabel Name="Checke" />
  <TextLabel Name="Checker" />
  <TextLabel Name="UpdateE" />
  <TextLabel Name="Tallyer" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="ShowHeadDetail" Text="显示表头详细信息" />
  <MenuItem Name="btnBillLog" Text="日志btn" />
  <MenuItem Name="btnUpFile" Text="附件" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="RedWord" Text="红冲单据" />
  <MenuItem Name="btnBillCustom" Text="单据自定义字段" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Subsite" />
  <DropDownEdit Name="ChargeOffType" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <DropDownEdit Name="Currency" />
  <TextEdit Name="ExchangeRate" />
  <XWSelectorEdit Name="DynamicBtype1" />
  <TextEdit Name="DynamicZK1" />
  <XWSelectorEdit Name="Explain" />
  <DateLimitEdit Name="Alertday" />
  <XWSelectorEdit Name="DynamicBtype2" />
  <TextEdit Name="DynamicZK2" />
  <XWSelectorEdit Name="Comment" />
  <NumberEdit Name="TotalMoney" />
  <NumberEdit Name="ChargeOffTotal" />
  <NumberEdit Name="NChargeOffTotal" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <cc:FXGrid Name="GridOut">
    <XWNumberColumn Name="__卍GridOut卍xWNumberColumn1" />
  </cc:FXGrid>
  <cc:FXGrid Name="GridIn">
    <XWNumberColumn Name="__卍GridIn卍xWNumberColumn1" />
  </cc:FXGrid>
  <Button Name="auditBill" Text="审核单据" />
  <Button Name="btnBalanceProcess" Text="查看结算过程" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="btnQueryAtype" Text="查看会计凭证" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <Button Name="LoadSelfBill" Text="调本类单据" />
  <Button Name="LoadAuditBill" Text="加载审批单据" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="VaildataSave" Text="保存单据" />
  <CloseButton Name="btnClose" />
</Form>
