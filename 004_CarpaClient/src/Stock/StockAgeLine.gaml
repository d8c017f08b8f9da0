<Form>
  <HiddenField Name="Stype" />
  <HiddenField Name="enddate" DataField="enddate" />
  <HPanel Name="HPanel" />
  <XWGrid Name="grid">
    <Column DataField="total" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="__button2" Text="doShowDetail" />
</Form>
