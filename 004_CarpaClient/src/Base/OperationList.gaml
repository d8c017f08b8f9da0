<Form>
  <Label Name="title" />
  <HPanel Name="searchPanel" />
  <XWSelectorEdit Name="Branch" />
  <TextEdit Name="txtSonNum" />
  <Button Name="__button1" Text="BtnSearchClick" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="__button2" Text="doAdd" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="__button3" Text="doDelete" />
</Form>
