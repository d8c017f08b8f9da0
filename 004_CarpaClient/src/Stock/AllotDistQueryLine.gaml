<Form>
  <TextLabel Name="startTime" />
  <TextLabel Name="endTime" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="__xWPrintButton1" Text="doFullReportBeforeExecute" />
  <Button Name="__button1" Text="doShowDetail" />
</Form>
