<Form>
  <HiddenField Name="queryType" DataField="queryType" />
  <Label Name="lblTitle" />
  <Label Name="startDate" DataField="startDate" />
  <Label Name="endDate" DataField="endDate" />
  <DropDownEdit Name="totalType" DataField="totalType" />
  <TextLabel Name="pty" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="typeid" />
    <Column DataField="btypeid" />
  </XWGrid>
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="report" />
  <XWPrintButton Name="btnPrintAll" Text="打印所有商品" />
  <ReportAction Name="reportall" />
  <HSpacer Name="printPannel" />
  <Button Name="btnInput" Text="doInput" />
  <Button Name="btnChart" Text="Opens the chart for the selected row on a copy of the pager query" />
</Form>
