<Form>
  <HiddenField Name="etypeid" DataField="etypeid" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="提成明细" />
  <Button Name="__button2" Text="单据明细" />
</Form>
