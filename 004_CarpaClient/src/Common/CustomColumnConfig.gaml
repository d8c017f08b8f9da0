<Form>
  <HiddenField Name="menuname" />
  <XWGrid Name="grid">
    <TextColumn Name="__卍grid卍textColumn1" />
  </XWGrid>
  <CheckBox Name="UseAllOperator" />
  <Button Name="btnOk" Text="doOk" />
</Form>
