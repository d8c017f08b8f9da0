<Form>
  <TextLabel Name="BillCode" />
  <TextLabel Name="FullName" />
  <TextLabel Name="ReachCondition" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="返回选择的结果信息体" />
</Form>
