<Form>
  <VPanel Name="RadioPanel" />
  <RadioButtonList Name="ListType" />
  <VPanel Name="BaseTypePanel" />
  <GraspXWSelectorEdit Name="Ptype" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspXWSelectorEdit Name="Ktype" />
  <VPanel Name="DataPanel" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <CheckBox Name="SaveData" />
  <VPanel Name="ChoseSaleBill" />
  <CheckBox Name="BillSale" />
  <CheckBox Name="BillSaleSale" />
  <CheckBox Name="BillSaleSwitch" />
  <CheckBox Name="BillEntrustedSale" />
  <CheckBox Name="BillIsoSale" />
  <CheckBox Name="BillJMDSale" />
  <CheckBox Name="BillJMDSaleTH" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
