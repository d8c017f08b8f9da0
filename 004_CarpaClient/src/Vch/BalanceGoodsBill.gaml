<Form>
  <HiddenField Name="MoneyBillNumberId" />
  <HiddenField Name="GoodsBillNumberId" />
  <HiddenField Name="goodsdetails" />
  <HiddenField Name="nowcompletetotal" />
  <Label Name="BillCode" />
  <Label Name="BillName" />
  <Label Name="EfullName" />
  <Label Name="GoodsCompleteTotal" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="ncompletegoodtotal" />
  </XWGrid>
  <Button Name="btnAutoBalance" Text="自动结算" />
  <Button Name="btnConfirm" Text="确定结算" />
</Form>
