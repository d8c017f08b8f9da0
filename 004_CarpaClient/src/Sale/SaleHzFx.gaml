<Form>
  <HiddenField Name="btypeid" DataField="btypeid" />
  <Label Name="queryDate" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="__button2" Text="doChangeGridStype" />
  <Button Name="__button3" Text="doChangeGridStypeDetail" />
</Form>
