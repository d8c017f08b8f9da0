<Form>
  <TextLabel Name="BillCode" />
  <TextLabel Name="FullName" />
  <TextLabel Name="ReachCondition" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doOk" />
</Form>
