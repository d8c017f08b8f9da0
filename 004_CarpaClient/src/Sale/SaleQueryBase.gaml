<Form>
  <Label Name="lblTitle" />
  <TextLabel Name="StockName" />
  <Label Name="lbldata" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="Reopens the query-input dialog with the current report kind" />
  <Button Name="__button2" Text="doOrder" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button3" Text="doShowLine" />
  <Button Name="__button4" Text="doShowDetail" />
  <Button Name="SendPtypeData" Text="Flips the shipped-goods flag and reloads" />
</Form>
