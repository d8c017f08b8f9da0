<Form>
  <Label Name="titlelog" />
  <TextLabel Name="txtStartDate" />
  <TextLabel Name="txtEndDate" />
  <TextLabel Name="sfullname" />
  <TextLabel Name="CidName" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <XWPrintButton Name="btnPrintAll" Text="全局打印点击" />
  <ReportAction Name="tAllReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnInput" Text="doInput" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnLine" Text="明细账" />
  <Button Name="btnMx" Text="凭证" />
</Form>
