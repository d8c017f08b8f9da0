<Form>
  <HPanel Name="hpSearch" />
  <TextEdit Name="txtSearch" />
  <Button Name="btnSearch" Text="doSearch" />
  <XWGrid Name="grid" />
  <CheckBox Name="IsPrint" />
  <Label Name="labIsPrint" />
  <Button Name="btnOk" Text="doOk" />
</Form>
