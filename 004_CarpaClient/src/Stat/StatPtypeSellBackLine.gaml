<Form>
  <HPanel Name="HPanel" />
  <Label Name="startdate" />
  <Label Name="enddate" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doShowDetail" />
</Form>
