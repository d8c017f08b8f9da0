<Form>
  <HiddenField Name="TypeField" />
  <Label Name="lblReport" />
  <HPanel Name="HPanel" />
  <Label Name="lblData" />
  <XWGrid Name="grid">
    <Column DataField="ptotal" />
    <Column DataField="ctotal" />
    <Column DataField="mtotal" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="tReport" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="__button2" Text="doShowDetail" />
</Form>
