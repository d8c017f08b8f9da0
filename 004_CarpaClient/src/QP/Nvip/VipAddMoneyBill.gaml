<Form>
  <HiddenField Name="vipcardid" DataField="vipcardid" />
  <HiddenField Name="BillType" />
  <HiddenField Name="checke" />
  <HiddenField Name="PrintOrder" />
  <HiddenField Name="PrintDraft" />
  <HiddenField Name="billtype" DataField="billtype" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="MultAtype" />
  <HiddenField Name="ifyearbill" DataField="ifyearbill" />
  <TextLabel Name="makebill" />
  <TextLabel Name="Checker" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <SelectorEdit Name="VipCardSeletor" DataField="VipCardSeletor" />
  <TextEdit Name="vipcard" DataField="vipcard" />
  <Button Name="ReadCard" Text="doReadVipCard" />
  <TextEdit Name="bname" DataField="bname" />
  <XWSelectorEdit Name="PlateNumber" />
  <XWSelectorEdit Name="btype" />
  <DateLimitEdit Name="AlertDay" />
  <TextEdit Name="state" DataField="state" />
  <XWSelectorEdit Name="Employee" DataField="Employee" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="Department" DataField="Department" />
  <DropDownEdit Name="Currency" />
  <NumberEdit Name="ExchangeRate" />
  <TextEdit Name="Atypeid1Name" />
  <HiddenField Name="Atypeid1" />
  <TextEdit Name="vipCZMoney" />
  <TextEdit Name="vipczhmoney" />
  <NumberEdit Name="TotalMoney" DataField="TotalMoney" />
  <NumberEdit Name="PreferenceMoney" />
  <NumberEdit Name="TotalInMoney" />
  <DateEdit Name="endate" />
  <XWSelectorEdit Name="Atype" />
  <Button Name="MultAtypeSelector" Text="付款账户 【 Form.MultAtypeSelector 】多账户每次回来之后" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <NumberEdit Name="NChargeOffTotal" />
  <Label Name="LabelTip" />
  <Button Name="auditBill" Text="储值充值检查审核的回调函数" />
  <Button Name="btnSendMessage" Text="doSendMessage" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="__reportAction1" />
  <Button Name="btnBalanceProcess" Text="查看出纳平衡" />
  <Button Name="LoadDraft" Text="doLoadDraft" />
  <Button Name="VaildataDraft" Text="doVaildata" />
  <Button Name="VaildataSave" Text="doVaildata" />
  <Button Name="showatype" Text="查看会计凭证" />
  <CloseButton Name="btnClose" />
</Form>
