<Form>
  <TextLabel Name="BillCode" />
  <TextLabel Name="FullName" />
  <TextLabel Name="Calculatestyle" />
  <TextLabel Name="ReachCondition" />
  <XWGrid Name="grid" />
  <CheckBox Name="usediscount" />
  <Button Name="__button1" Text="doOk" />
</Form>
