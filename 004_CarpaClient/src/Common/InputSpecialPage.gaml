<Form>
  <Label Name="TitleLable" />
  <VPanel Name="ChooseList" />
  <RadioButtonList Name="ChooseType" />
  <VPanel Name="BaseTypePanel" />
  <GraspXWSelectorEdit Name="Mdtype" />
  <GraspXWSelectorEdit Name="Vtype" />
  <GraspXWSelectorEdit Name="Ptype" DataField="Ptype" />
  <GraspXWSelectorEdit Name="Btype" DataField="Btype" />
  <GraspXWSelectorEdit Name="Ktype" DataField="Ktype" />
  <GraspXWSelectorEdit Name="Etype" DataField="Etype" />
  <GraspXWSelectorEdit Name="Etype2" />
  <GraspXWSelectorEdit Name="Dtype" DataField="Dtype" />
  <GraspXWSelectorEdit Name="Ktype2" DataField="Ktype2" />
  <GraspXWSelectorEdit Name="Atype" DataField="Atype" />
  <GraspXWSelectorEdit Name="Rtype" DataField="Rtype" />
  <GraspXWSelectorEdit Name="SLtype" DataField="SLtype" />
  <VPanel Name="XJJPanel" />
  <GraspTextEdit Name="XJnumber" />
  <GraspXWSelectorEdit Name="XJtype" />
  <VPanel Name="AtypeType" />
  <RadioButton Name="ChooseAtypeS" />
  <RadioButton Name="ChooseAtypeR" />
  <VPanel Name="DateType" />
  <RadioButton Name="SaleDate" />
  <RadioButton Name="PayDate" />
  <VPanel Name="DaysPanel" />
  <NumberEdit Name="BHDays" />
  <VPanel Name="DataPanel" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <CheckBox Name="SaveData" />
  <VPanel Name="YearMonthPanel" />
  <GraspDropDownEdit Name="Year" />
  <VPanel Name="TimePanel" />
  <TimeEdit Name="BeginTime" />
  <TimeEdit Name="EndTime" />
  <SpinEdit Name="TimeInterval" />
  <CheckBox Name="SaveData2" />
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
  <CheckBox Name="BillCollectionSale" />
  <CheckBox Name="BillIsoSale" />
  <CheckBox Name="BillSaleOrder" />
  <CheckBox Name="BillIsoSaleOder" />
  <CheckBox Name="BillJMDSale" />
  <CheckBox Name="BillJMDSaleTH" />
  <GraspOkButton Name="__graspOkButton1" Text="确定" />
</Form>
