<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <Label Name="cfullname" DataField="cfullname" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="report" />
  <Button Name="btnQuery" Text="查询按钮的点击事件" />
  <Button Name="__button1" Text="结算" />
</Form>
