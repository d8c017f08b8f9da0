<Form>
  <Label Name="repLabel" />
  <TextLabel Name="stype" DataField="stype" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="maoli" />
    <Column DataField="pemaolilu" />
    <Column DataField="stockprice" />
    <Column DataField="stocktotal" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnQuery" Text="doQuery" />
</Form>
