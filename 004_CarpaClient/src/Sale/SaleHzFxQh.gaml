<Form>
  <HiddenField Name="btypeid" DataField="btypeid" />
  <Label Name="queryDate" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
</Form>
