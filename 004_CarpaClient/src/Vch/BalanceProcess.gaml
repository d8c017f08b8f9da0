<Form>
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="BalanceType" />
  <HiddenField Name="BillType" />
  <TextLabel Name="BillDate" />
  <TextLabel Name="BillCode" />
  <TextLabel Name="TotalMoney" />
  <TextLabel Name="TotalinMoney" />
  <TextLabel Name="Efullname" />
  <TextLabel Name="Bfullname" />
  <TextLabel Name="Sfullname" />
  <TextLabel Name="Comment" />
  <XWGrid Name="grid" />
  <Button Name="btnShowBill" Text="doShowBill" />
  <Button Name="btnReBalance" Text="doReBalance" />
  <Button Name="btnPtypeBalance" Text="doShowPtypeBalance" />
  <Button Name="btnLanvatoBalance" Text="doShowLanvatoBalance" />
  <XWPrintButton Name="btnPrint" />
</Form>
