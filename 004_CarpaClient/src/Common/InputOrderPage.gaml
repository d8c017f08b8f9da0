<Form>
  <Label Name="TitleLable" />
  <VSpacer Name="FirstSpace" />
  <VPanel Name="BaseTypePanel" />
  <VPanel Name="DataPanel" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <CheckBox Name="SaveData" />
  <VPanel Name="ChoseBuyBill" />
  <CheckBox Name="BillBuy" />
  <CheckBox Name="BillBuySale" />
  <CheckBox Name="BillBuySwitch" />
  <CheckBox Name="BillBorrowBuy" />
  <CheckBox Name="BillEntrustedBuy" />
  <VPanel Name="ChoseSaleBill" />
  <CheckBox Name="BillSale" />
  <CheckBox Name="BillSaleSale" />
  <CheckBox Name="BillSaleSwitch" />
  <CheckBox Name="BillBorrowSale" />
  <CheckBox Name="BillEntrustedSale" />
  <VSpacer Name="SecondSpace" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
