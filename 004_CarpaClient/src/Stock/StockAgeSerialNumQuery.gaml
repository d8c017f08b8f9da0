<Form>
  <HiddenField Name="Stype" />
  <HiddenField Name="enddate" />
  <HPanel Name="HPanel" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
</Form>
