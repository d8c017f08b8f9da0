<Form>
  <HiddenField Name="isMod" />
  <HiddenField Name="showPrint" />
  <Label Name="repName" />
  <XWGrid Name="grid" />
  <ReportAction Name="printGrid" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAdd" Text="添加表单" />
  <Button Name="btnModify" Text="编辑表单" />
  <Button Name="btnDel" Text="Deletion runs only after the user confirms" />
</Form>
