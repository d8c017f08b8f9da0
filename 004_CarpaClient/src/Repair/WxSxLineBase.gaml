<Form>
  <HiddenField Name="showZero" DataField="showZero" />
  <HiddenField Name="startdate" DataField="startdate" />
  <HiddenField Name="enddate1" />
  <HiddenField Name="ifall" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="btnShowZero" Text="Switches the zero-quantity filter" />
  <Button Name="btnMx" Text="doShowDetail" />
  <Button Name="btnSerial" Text="Opens the serial-handling page for the selected row" />
</Form>
