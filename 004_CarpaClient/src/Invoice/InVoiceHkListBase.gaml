<Form>
  <HiddenField Name="type" DataField="type" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnConfig" Text="doInput" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnMx" Text="doShowDetail" />
  <Button Name="btnLine" Text="doShowLine" />
</Form>
