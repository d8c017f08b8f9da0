<Form>
  <Label Name="repLabel" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="printGrid" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
