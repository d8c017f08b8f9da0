<Form>
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="BalanceType" />
  <HiddenField Name="BillTypes" />
  <TextLabel Name="BillDate" />
  <TextLabel Name="BillCode" />
  <TextLabel Name="TotalMoney" />
  <TextLabel Name="TotalinMoney" />
  <TextLabel Name="Efullname" />
  <TextLabel Name="Bfullname" />
  <TextLabel Name="Sfullname" />
  <TextLabel Name="Comment" />
  <TextLabel Name="cfullname" />
  <TextLabel Name="dfullname" />
  <TextLabel Name="dealbfullname" />
  <XWGrid Name="grid" />
  <Button Name="btnShowBill" Text="doShowBill" />
  <Button Name="btnSettleByPtype" Text="打开对应的按商品结算过程窗口" />
</Form>
