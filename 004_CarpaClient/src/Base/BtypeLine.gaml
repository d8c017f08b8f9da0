<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="Custom" />
  <Label Name="titleLable" />
  <Label Name="typeNow" />
  <XWGrid Name="grid">
    <XWBaseInfoColumn DataField="typeid" />
    <Column DataField="vpath" />
    <Column DataField="arLimit" />
  </XWGrid>
  <ReportAction Name="report" />
  <Button Name="btnView" Text="doView" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="__button1" Text="doQueryCond" />
  <Button Name="btnShowStopped" Text="doShowStopped" />
  <Button Name="btnStart" Text="doStart" />
  <Button Name="btnStop" Text="doStop" />
  <Button Name="btnDelete" Text="doDelete" />
  <PopupMenu Name="PtypeDropDown" />
  <MenuItem Name="__menuItem1" Text="doFilterDate" />
  <MenuItem Name="btnImport" Text="doImport" />
  <Button Name="__button2" Text="doCustom" />
  <Button Name="btnBatchRevise" Text="doBtypeBatchRevise" />
</Form>
