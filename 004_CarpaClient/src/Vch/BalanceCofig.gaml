<Form>
  <TextEdit Name="title" />
  <HiddenField Name="ids" />
  <CheckBox Name="IS100" />
  <Label Name="is100" />
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <NumberColumn Name="__卍grid卍numberColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="保存模板配置" />
</Form>
