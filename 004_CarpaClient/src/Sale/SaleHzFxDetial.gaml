<Form>
  <HiddenField Name="btypeid" DataField="btypeid" />
  <Label Name="queryDate" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
</Form>
