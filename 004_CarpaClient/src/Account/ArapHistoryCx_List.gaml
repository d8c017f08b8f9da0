<Form>
  <Label Name="lblTitle" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="report" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="__button2" Text="查看明细帐" />
  <Button Name="__button3" Text="时间过滤" />
  <Button Name="__button4" Text="查看对账帐" />
  <Button Name="__button5" Text="往来单位账信息" />
</Form>
