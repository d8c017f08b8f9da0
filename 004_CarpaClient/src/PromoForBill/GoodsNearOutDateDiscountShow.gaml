<Form>
  <TextLabel Name="BillCode" />
  <TextLabel Name="FullName" />
  <XWGrid Name="grid" />
  <CheckBox Name="usediscount" />
  <Button Name="__button1" Text="doOk" />
</Form>
