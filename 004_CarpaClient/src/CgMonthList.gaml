<Form>
  <HiddenField Name="queryType" DataField="queryType" />
  <Label Name="lblTitle" />
  <Label Name="startDate" DataField="startDate" />
  <Label Name="endDate" DataField="endDate" />
  <DropDownEdit Name="totalType" DataField="totalType" />
  <TextLabel Name="pty" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="report" />
  <XWPrintButton Name="btnPrintAll" Text="DoPrintAll" />
  <ReportAction Name="reportall" />
  <HSpacer Name="printPannel" />
  <Button Name="btnInput" Text="doInput" />
  <Button Name="btnLine" Text="doShowLine" />
  <Button Name="btnChart" Text="查看图形" />
</Form>
