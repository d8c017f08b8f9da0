<Form>
  <HiddenField Name="Ntype" />
  <HiddenField Name="DealBtypeID" />
  <HiddenField Name="BtypeID" DataField="BtypeID" />
  <HiddenField Name="hCostPrice" />
  <Label Name="Btype1" />
  <Label Name="Stype" />
  <DropDownEdit Name="State" />
  <HPanel Name="BuyHPanel" />
  <CheckBox Name="BuyBill" />
  <CheckBox Name="BuyGoodsExchangeBill" />
  <CheckBox Name="BuyBackBill" />
  <CheckBox Name="StGatherBill" />
  <HPanel Name="SaleHPanel" />
  <CheckBox Name="SaleBill" />
  <CheckBox Name="RetailBill" />
  <CheckBox Name="SaleGoodsExchangeBill" />
  <CheckBox Name="SaleBackBill" />
  <CheckBox Name="WtGatherBill" />
  <CheckBox Name="RetailBackBill" />
  <CheckBox Name="CombinationSaleBill" />
  <CheckBox Name="CombinationSaleBackBill" />
  <HPanel Name="BuyAppraisalHPanel" />
  <CheckBox Name="AppraisalInStockBill" />
  <CheckBox Name="AppraisalBackBill" />
  <HPanel Name="SendHPanel" />
  <CheckBox Name="SendBill" />
  <CheckBox Name="SendBackBill" />
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <Button Name="btnQuery" Text="查询单据" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Stock" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Ptype" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Comment" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWGrid Name="gridptype" />
  <Button Name="showBill" Text="查看单据" />
  <Button Name="btnConfirm" Text="确定按钮" />
</Form>
