<Form>
  <HiddenField Name="MoneyBillNumberId" />
  <HiddenField Name="GoodsBillNumberId" />
  <HiddenField Name="NoCost" />
  <Label Name="BillCode" />
  <Label Name="BillName" />
  <Label Name="EfullName" />
  <Label Name="GoodsCompleteTotal" />
  <XWGrid Name="grid">
    <Column DataField="completetotal" />
    <Column DataField="totalmoney" />
  </XWGrid>
</Form>
