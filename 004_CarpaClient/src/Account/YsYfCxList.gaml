<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="repLabel" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <XWPrintButton Name="__xWPrintButton1" Text="doFullReportBeforeExecute" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="__button2" Text="doShowLine" />
  <Button Name="__button3" Text="分户账查询" />
</Form>
