<Form>
  <Label Name="repName" />
  <TextLabel Name="StypeName" />
  <XWGrid Name="grid" />
  <ReportAction Name="printGrid" />
  <HSpacer Name="printPannel" />
  <Button Name="btnSearch" Text="查询" />
  <Button Name="btnItemAdd" Text="btnItemAddClick" />
  <Button Name="btnItemMod" Text="btnItemModClick" />
  <Button Name="btnDel" Text="btnItemDelClick" />
  <Button Name="btnPullInto" Text="btnPullIntoClick" />
</Form>
