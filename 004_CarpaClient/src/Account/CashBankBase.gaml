<Form>
  <Label Name="titlelog" />
  <TextLabel Name="sfullname" />
  <TextLabel Name="CidName" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnStype" Text="doShowStypeSelect" />
  <XWPrevLayerButton Name="btnPrevLayer" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnMx" Text="doShowDetail" />
  <Button Name="btnList" Text="doShowList" />
</Form>
