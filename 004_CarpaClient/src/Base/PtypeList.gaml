<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="inicanmodify" />
  <HiddenField Name="operaterid" />
  <HiddenField Name="Custom" />
  <HiddenField Name="ptypeid" DataField="ptypeid" />
  <Label Name="typePath" />
  <TreeView Name="tree1" />
  <SpeedButton Name="showTree" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <HSpacer Name="printPannel" />
  <XWNextLayerButton Name="layername" Text="doNext" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnCopy" Text="doReplicate" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnCatetory" Text="doCategory" />
  <Button Name="btnLine" Text="显示分类" />
  <Button Name="__button1" Text="doQueryCond" />
  <Button Name="StopBuyBtn" Text="停止采购 / 取消停止采购 of the selected goods" />
  <Button Name="btnStart" Text="doStart" />
  <Button Name="btnStop" Text="Goods with stock are marked for the stop" />
  <Button Name="btnDelete" Text="doDelete" />
  <PopupMenu Name="PtypeDropDown" />
  <MenuItem Name="btnWjXx" Text="物价信息" />
  <MenuItem Name="btnShowStopped" Text="doShowStopped" />
  <MenuItem Name="btnCreateBarCode" Text="批量生成商品条码" />
  <MenuItem Name="btnBatchDelete" Text="分类删除" />
  <MenuItem Name="btnImport" Text="doImport" />
  <MenuItem Name="__menuItem1" Text="doCustom" />
  <MenuItem Name="__menuItem2" Text="doBatchSetGoodsNumber" />
  <MenuItem Name="__menuItem3" Text="doBatchSetEntryCode" />
  <MenuItem Name="__menuItem4" Text="doBatchSetSerial" />
  <XWMenuButton Name="FreeItem" />
  <Button Name="btnSortPage" Text="商品排序" />
  <PopupMenu Name="CtypeDropDown" />
  <MenuItem Name="btnBaseItem" Text="基本属性" />
  <MenuItem Name="btnPlusItem" Text="附加属性" />
</Form>
