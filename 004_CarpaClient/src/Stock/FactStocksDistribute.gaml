<Form>
  <HPanel Name="HPanel" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
</Form>
