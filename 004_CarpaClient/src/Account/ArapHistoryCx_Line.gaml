<Form>
  <Label Name="lblTitle" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="report" />
  <Button Name="__button1" Text="过滤" />
  <Button Name="__button2" Text="明细账查看" />
</Form>
