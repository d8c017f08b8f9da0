<Form>
  <VPanel Name="RadioPanel" />
  <RadioButtonList Name="ListType" />
  <VPanel Name="BaseTypePanel" />
  <GraspXWSelectorEdit Name="Vtype" />
  <GraspXWSelectorEdit Name="Ptype" DataField="Ptype" />
  <GraspXWSelectorEdit Name="Btype" DataField="Btype" />
  <GraspXWSelectorEdit Name="Etype" DataField="Etype" />
  <GraspXWSelectorEdit Name="Ktype" DataField="Ktype" />
  <GraspXWSelectorEdit Name="Ktype2" DataField="Ktype2" />
  <GraspXWSelectorEdit Name="Atype" DataField="Atype" />
  <GraspXWSelectorEdit Name="Rtype" DataField="Rtype" />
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
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
