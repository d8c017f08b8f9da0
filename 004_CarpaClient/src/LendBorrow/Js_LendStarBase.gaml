<Form>
  <HiddenField Name="editStartEnabled" />
  <HiddenField Name="Stypeid" />
  <XWSelectorEdit Name="btypeid" DataField="btypeid" />
  <XWSelectorEdit Name="ktypeid" DataField="ktypeid" />
  <XWGrid Name="grid" />
  <ReportAction Name="btnReportName" />
  <HSpacer Name="printPannel" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnModify" Text="Opens the balance editor for the selected row" />
  <Button Name="__button1" Text="借 入" />
  <Button Name="__button2" Text="借 出" />
  <Button Name="__button3" Text="doStypeSelect" />
  <Button Name="__button4" Text="doTishi" />
  <Button Name="btnImport" Text="Sends the current user and feature switches" />
</Form>
