<Form>
  <Label Name="title" />
  <HPanel Name="searchPanel" />
  <TextEdit Name="txtUserCode" />
  <TextEdit Name="txtPMName" />
  <Button Name="__button1" Text="BtnSearchClick" />
  <XWGrid Name="grid" />
  <XWGrid Name="gridDetail" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="__button2" Text="doAdd" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="__button3" Text="doDelete" />
</Form>
