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
  <GraspXWSelectorEdit Name="Vtype" DataField="Vtype" />
  <GraspXWSelectorEdit Name="Ptype" DataField="Ptype" />
  <GraspXWSelectorEdit Name="Btype" DataField="Btype" />
  <GraspXWSelectorEdit Name="Etype" DataField="Etype" />
  <GraspXWSelectorEdit Name="Ktype" DataField="Ktype" />
  <GraspXWSelectorEdit Name="Ktype2" DataField="Ktype2" />
  <GraspXWSelectorEdit Name="Rtype" DataField="Rtype" />
  <GraspXWSelectorEdit Name="Atype" DataField="Atype" />
  <GraspXWSelectorEdit Name="Etype2" DataField="Etype2" />
</Form>
