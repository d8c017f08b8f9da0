<Form>
  <HPanel Name="HPanel" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="price" />
    <Column DataField="total" />
    <Column DataField="taxtotal" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doQueryCond" />
  <Button Name="__button2" Text="doOrder" />
  <Button Name="__button3" Text="doShowDetail" />
</Form>
