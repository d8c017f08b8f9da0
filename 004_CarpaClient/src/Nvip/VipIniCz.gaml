<Form>
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="btnEdit" Text="doModify" />
  <Button Name="btnImport" Text="ImportData" />
</Form>
