<Form>
  <HiddenField Name="vipcardid" DataField="vipcardid" />
  <HiddenField Name="billtype" DataField="billtype" />
  <HiddenField Name="Checke" />
  <HiddenField Name="PrintOrder" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="billnumberid" DataField="billnumberid" />
  <HiddenField Name="MultAtype" />
  <HiddenField Name="ifyearbill" DataField="ifyearbill" />
  <TextLabel Name="makebill" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <SelectorEdit Name="VipCardSeletor" DataField="VipCardSeletor" />
  <TextEdit Name="vipcard" DataField="vipcard" />
  <XWSelectorEdit Name="PlateNumber" />
  <XWSelectorEdit Name="btype" />
  <TextEdit Name="state" DataField="state" />
  <TextEdit Name="bname" DataField="bname" />
  <XWSelectorEdit Name="Employee" DataField="Employee" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="Department" />
  <TextEdit Name="vipCZMoney" />
  <TextEdit Name="vipczhmoney" />
  <NumberEdit Name="wxtotal" DataField="wxtotal" />
  <NumberEdit Name="totalmoney" DataField="totalmoney" />
  <NumberEdit Name="TotalInMoney" />
  <DateEdit Name="enddate" DataField="enddate" />
  <XWSelectorEdit Name="atypeFullName" />
  <Button Name="__button1" Text="doMultAtypeSelector" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <Label Name="LabelTip" />
  <Button Name="btnSendMessage" Text="doSendMessage" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="__reportAction1" />
  <Button Name="btnBalanceProcess" Text="显示结算明细页面" />
  <Button Name="VaildataSave" Text="doVaildata" />
  <Button Name="showAtype" Text="弹出会计凭证" />
  <CloseButton Name="btnClose" />
</Form>
