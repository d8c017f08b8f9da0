<Form>
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
</Form>
