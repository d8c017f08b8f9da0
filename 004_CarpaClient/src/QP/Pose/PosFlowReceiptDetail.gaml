<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <TextLabel Name="posname" DataField="posname" />
  <TextLabel Name="QueryType" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="Asks the receipt detail query again with the current parameters and shows its answer" />
  <Button Name="__button2" Text="Opens the selected receipt's retail bill once the service confirms it still exists" />
</Form>
