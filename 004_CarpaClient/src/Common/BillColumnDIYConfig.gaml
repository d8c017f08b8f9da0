<Form>
  <XWGrid Name="grid" />
  <CheckBox Name="UseAllOperator" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
