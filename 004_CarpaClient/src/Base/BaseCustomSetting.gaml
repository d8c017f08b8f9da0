<Form>
  <HiddenField Name="tableName" />
  <XWGrid Name="grid" />
  <CheckBox Name="checkallop" DataField="checkallop" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
