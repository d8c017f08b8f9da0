<Form>
  <TextLabel Name="BillCode" />
  <TextLabel Name="FullName" />
  <TextLabel Name="CalculateStyle" />
  <CheckBox Name="AccumulatedProfits" />
  <XWGrid Name="grid" />
  <TextLabel Name="TotalMoney" />
  <TextLabel Name="ReduceMoney" />
  <Button Name="BtnOk" Text="doConfirm" />
</Form>
