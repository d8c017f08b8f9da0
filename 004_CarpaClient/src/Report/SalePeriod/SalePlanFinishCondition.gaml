<Form>
  <Label Name="TitleLable" />
  <VSpacer Name="FirstSpace" />
  <VPanel Name="SalePlanPanel" />
  <GraspTextEdit Name="SalePlanName" />
  <GraspButton Name="BtnSelectSalePlan" Text="选择销售计划" />
  <HPanel Name="pnlPtype" />
  <GraspXWSelectorEdit Name="Ptype" />
  <HPanel Name="pnlBtype" />
  <GraspXWSelectorEdit Name="Btype" />
  <HPanel Name="pnlRtype" />
  <GraspXWSelectorEdit Name="Rtype" />
  <HPanel Name="pnlEtype" />
  <GraspXWSelectorEdit Name="Etype" />
  <HPanel Name="pnlDtype" />
  <GraspXWSelectorEdit Name="Dtype" />
  <VPanel Name="DataPanel" />
  <GraspDateEdit Name="BeginDate" />
  <GraspDateEdit Name="EndDate" />
  <CheckBox Name="SaveData" />
  <VPanel Name="ChoseSaleBill" />
  <CheckBox Name="BillSale" />
  <CheckBox Name="BillSaleSale" />
  <CheckBox Name="BillSaleSwitch" />
  <CheckBox Name="BillBorrowSale" />
  <CheckBox Name="BillEntrustedSale" />
  <CheckBox Name="BillSuiteSale" />
  <CheckBox Name="BillJMDSale" />
  <CheckBox Name="BillJMDSaleTH" />
  <VSpacer Name="SecondSpace" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
