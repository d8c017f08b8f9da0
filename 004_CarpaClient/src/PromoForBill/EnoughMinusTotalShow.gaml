<Form>
  <TextLabel Name="BillCode" />
  <TextLabel Name="FullName" />
  <TextLabel Name="CalculateStyle" />
  <TextLabel Name="ReachCondition" />
  <XWGrid Name="grid" />
  <TextLabel Name="ReduceMoney" />
  <Button Name="btnOK" Text="doConfirm" />
</Form>
