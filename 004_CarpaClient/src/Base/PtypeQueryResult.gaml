<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="usercode" DataField="usercode" />
  <HiddenField Name="fullname" DataField="fullname" />
  <HiddenField Name="Barcode" DataField="Barcode" />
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
  <Button Name="btnView" Text="doView" />
  <Button Name="__button1" Text="doQueryCond" />
  <Button Name="btnTrans" Text="diTrans" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="StopBuyBtn" Text="DoStopBuyClick" />
  <Button Name="btnStart" Text="doStart" />
  <Button Name="btnStop" Text="doStop" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="btnAllDelete" Text="doAllDelete" />
  <PopupMenu Name="PtypeDropDown" />
  <MenuItem Name="btnWjXx" Text="doWJXX" />
  <MenuItem Name="btnShowStopped" Text="doShowStopped" />
  <MenuItem Name="btnImport" Text="doImport" />
  <MenuItem Name="__menuItem1" Text="doCustom" />
  <XWMenuButton Name="FreeItem" />
  <PopupMenu Name="CtypeDropDown" />
  <MenuItem Name="btnBaseItem" Text="BaseClick" />
  <MenuItem Name="btnPlusItem" Text="PlusClick" />
  <Button Name="btnBatchRevise" Text="doPtypeBatchRevise" />
</Form>
