<Form>
  <HiddenField Name="isMod" />
  <HiddenField Name="showPrint" />
  <Label Name="repName" />
  <XWGrid Name="grid" />
  <ReportAction Name="printGrid" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAdd" Text="doAdd" />
  <Button Name="btnModify" Text="doMod" />
  <Button Name="btnDel" Text="doDel" />
</Form>
