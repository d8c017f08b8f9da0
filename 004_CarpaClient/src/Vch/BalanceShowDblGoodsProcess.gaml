<Form>
  <HiddenField Name="MoneyBillNumberId" />
  <HiddenField Name="GoodsBillNumberId" />
  <HiddenField Name="GoodsBillType" />
  <HiddenField Name="NoCost" />
  <Label Name="BillCode" />
  <Label Name="BillName" />
  <Label Name="EfullName" />
  <Label Name="GoodsCompleteTotal" />
  <VPanel Name="pMain" />
  <Label Name="outtext" />
  <XWGrid Name="gridout" />
  <Label Name="intext" />
  <XWGrid Name="gridin" />
</Form>
