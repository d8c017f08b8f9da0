<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="Custom" />
  <HiddenField Name="DelParams" />
  <XWGrid Name="grid">
    <Column DataField="presaleprice1" />
    <Column DataField="presaleprice2" />
    <Column DataField="presaleprice3" />
    <Column DataField="presaleprice4" />
    <Column DataField="presaleprice5" />
    <Column DataField="presaleprice6" />
    <Column DataField="presaleprice7" />
    <Column DataField="presaleprice8" />
    <Column DataField="presaleprice9" />
    <Column DataField="presaleprice10" />
    <Column DataField="prebuyprice1" />
    <Column DataField="prebuyprice2" />
    <Column DataField="prebuyprice3" />
    <Column DataField="prebuyprice4" />
    <Column DataField="prebuyprice5" />
    <Column DataField="topbuyprice" />
    <Column DataField="retailprice" />
    <Column DataField="topsaleprice" />
    <Column DataField="lowsaleprice" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <Button Name="btnView" Text="查看" />
  <Button Name="btnEdit" Text="修改" />
  <Button Name="__button1" Text="查询条件" />
  <Button Name="StopBuyBtn" Text="DoStopBuyClick" />
  <Button Name="btnStart" Text="启用" />
  <Button Name="btnStop" Text="停用" />
  <Button Name="btnDelete" Text="删除" />
  <Button Name="btnAllDelete" Text="全部删除" />
  <PopupMenu Name="PtypeDropDown" />
  <MenuItem Name="btnWjXx" Text="doWJXX" />
  <MenuItem Name="btnShowStopped" Text="显示停用资料" />
  <MenuItem Name="btnCreateBarCode" Text="createBarcode" />
  <MenuItem Name="btnImport" Text="导入" />
  <MenuItem Name="__menuItem1" Text="自定义属性" />
  <XWMenuButton Name="FreeItem" />
  <PopupMenu Name="CtypeDropDown" />
  <MenuItem Name="btnBaseItem" Text="基本属性" />
  <MenuItem Name="btnPlusItem" Text="PlusClick" />
  <Button Name="btnBatchRevise" Text="批量修改商品资料" />
</Form>
