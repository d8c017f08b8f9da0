<Form>
  <Label Name="repLabel" />
  <XWGrid Name="grid">
    <Column DataField="salecost" />
    <Column DataField="salebackcost" />
    <Column DataField="maoli" />
    <Column DataField="maolilu" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="Query" Text="doQuery" />
</Form>
