<Form>
  <HiddenField Name="lblStypeId" />
  <Label Name="lblTitle" />
  <TextLabel Name="typePath" />
  <XWGrid Name="grid" />
  <ReportAction Name="AssetsCategory" />
  <HSpacer Name="printPannel" />
  <Button Name="btnStypeChange" Text="Switching branch asks for new conditions in a dialog" />
  <Button Name="btnAddNew" Text="增加资产类别的处理" />
  <Button Name="btnEdit" Text="编辑资产类别的处理" />
  <Button Name="btnDelete" Text="删除资产类别的处理" />
</Form>
