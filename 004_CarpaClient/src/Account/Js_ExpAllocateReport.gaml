<Form>
  <HiddenField Name="parid" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <XWNextLayerButton Name="layername" />
  <Button Name="btnStype" Text="Opens the branch picker as a modal dialog" />
  <Button Name="btnMx" Text="doShowDetail" />
</Form>
