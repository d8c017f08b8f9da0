<Form>
  <TextLabel Name="TimeRange" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="btnSearch" Text="doSearch" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="btnLine" Text="doLine" />
  <Button Name="btnDetail" Text="doDetail" />
</Form>
