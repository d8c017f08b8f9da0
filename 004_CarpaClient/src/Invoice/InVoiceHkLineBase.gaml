<Form>
  <HiddenField Name="type" DataField="type" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="btnMx" Text="Drills down from the selected row" />
</Form>
