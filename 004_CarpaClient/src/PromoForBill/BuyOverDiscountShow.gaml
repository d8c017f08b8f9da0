<Form>
  <TextLabel Name="BillCode" />
  <TextLabel Name="FullName" />
  <XWGrid Name="grid" />
  <CheckBox Name="usediscount" />
  <TextLabel Name="TotalMoney" />
  <TextLabel Name="Dis" />
  <Button Name="__button1" Text="doOk" />
</Form>
