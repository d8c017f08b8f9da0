<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" />
  <HiddenField Name="inicanmodify" />
  <HiddenField Name="operaterid" />
  <HiddenField Name="Custom" />
  <HiddenField Name="ptypeid" />
  <Label Name="typePath" />
  <TreeView Name="tree1" />
  <SpeedButton Name="showTree" />
  <XWGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <XWNextLayerButton Name="layername" />
  <Button Name="btnUp" Text="往上" />
  <Button Name="btnDown" Text="往下" />
  <Button Name="btnSortSave" Text="doSortSave" />
</Form>
