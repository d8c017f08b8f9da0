<Form>
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
</Form>
