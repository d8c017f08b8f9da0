<Form>
  <HiddenField Name="type" DataField="type" />
  <HiddenField Name="parid" />
  <HiddenField Name="editStartEnabled" />
  <Label Name="DisplayTitle" />
  <HPanel Name="stypePanel" />
  <TextLabel Name="stypename" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="btnreportAction" />
  <HSpacer Name="printPannel" />
  <XWNextLayerButton Name="layername" />
  <Button Name="serachbtn" Text="doStypeSelect" />
  <Button Name="showini" Text="doshowini" />
  <Button Name="modifyStart" Text="doEditStart" />
</Form>
