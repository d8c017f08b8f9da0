<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="ktypeid1" />
  <TextLabel Name="ktypeid" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="btnReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="Maps the grid's &quot;ptypeid&quot; to the detail page's &quot;typeid&quot;" />
</Form>
