<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="ktypeid1" />
  <TextLabel Name="ktypeid" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="printGrid" />
  <HSpacer Name="printPannel" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="打开录入页面" />
  <Button Name="__button2" Text="显示明细" />
  <Button Name="__button3" Text="显示线图" />
</Form>
