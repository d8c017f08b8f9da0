<Form>
  <HiddenField Name="MoneyBillNumberId" />
  <HiddenField Name="GoodsBillNumberId" />
  <Label Name="BillCode" />
  <Label Name="BillName" />
  <Label Name="EfullName" />
  <Label Name="CompleteTotal" />
  <XWGrid Name="grid" />
</Form>
