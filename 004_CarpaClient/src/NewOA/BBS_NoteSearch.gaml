<Form>
  <HiddenField Name="searchparams" />
  <TextEdit Name="Keywords" />
  <CheckBox Name="Scope_Title" />
  <CheckBox Name="Scope_Content" />
  <CheckBox Name="Scope_Author" />
  <DropDownEdit Name="DateTime" />
  <Button Name="__button1" Text="执行搜索" />
</Form>
