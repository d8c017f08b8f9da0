<Form>
  <HPanel Name="HPanel" />
  <Label Name="lbldata" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doQueryCond" />
  <Button Name="__button2" Text="doOrder" />
  <Button Name="__button3" Text="doShowDetail" />
</Form>
