<Form>
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="总计账面库存" />
    <Column DataField="nqty" />
    <Column DataField="总计成本均价" />
    <Column DataField="总计成本金额" />
    <Column DataField="typeid" />
  </XWGrid>
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <XWPrintButton Name="btnPrintAll" Text="Printing every product can be large" />
  <HSpacer Name="printPannel" />
  <Button Name="btnHiddenZero" Text='showzeroqty "1" asks for rows with zero stock to be hidden' />
  <Button Name="btnShowZero" Text="doShowZeroQty" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="btnorderby" Text="The Ok handler is attached after ExecuteModal" />
  <Button Name="__button2" Text="Double-click opens item detail for the selected product" />
</Form>
