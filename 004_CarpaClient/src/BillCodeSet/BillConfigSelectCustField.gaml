<Form>
  <HiddenField Name="SelectId" />
  <HiddenField Name="SelectName" />
  <XWGrid Name="FieldGrid" />
  <Button Name="__button1" Text="选择客户化字段" />
</Form>
