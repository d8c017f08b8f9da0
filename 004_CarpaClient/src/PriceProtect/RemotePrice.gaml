<Form>
  <HiddenField Name="startdate" DataField="startdate" />
  <HiddenField Name="enddate" DataField="enddate" />
  <Label Name="hint" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text='"a" opens the edit form in add mode' />
  <Button Name="__button2" Text="Only refreshes after Ok" />
  <Button Name="__button3" Text="doDel" />
  <Button Name="__button4" Text="doFilter" />
  <Button Name="btnImport" Text="doImport" />
</Form>
