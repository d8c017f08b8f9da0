<Form>
  <GraspXWSelectorEdit Name="Btype" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspXWSelectorEdit Name="Ptype" />
  <GraspXWSelectorEdit Name="Etype2" />
  <GraspXWSelectorEdit Name="Ktype" />
  <GraspXWSelectorEdit Name="Dtype" />
  <GraspXWSelectorEdit Name="Atype" />
  <TextEdit Name="Number" />
  <GraspXWSelectorEdit Name="Vtype" />
  <TextEdit Name="Summary" />
  <TextEdit Name="Comment" />
  <TextEdit Name="Memo" />
  <DropDownEdit Name="VipCard" />
  <DropDownEdit Name="Preferential" />
  <DropDownEdit Name="PtypePrice" />
  <NumberEdit Name="PtypePriceValue" />
  <DropDownEdit Name="PtypeDiscount" />
  <NumberEdit Name="PtypeDiscountValue" />
  <DropDownEdit Name="PtypeTaxRate" />
  <NumberEdit Name="PtypeTaxRateValue" />
  <CheckBox Name="SerchTime" Text="Ticking the checkbox always resets the times to a full day" />
  <GraspDateEdit Name="BeginDate" DataField="BeginDate" />
  <GraspDateEdit Name="EndDate" DataField="EndDate" />
  <GraspTimeEdit Name="BeginTime" />
  <GraspTimeEdit Name="EndTime" />
  <CheckBox Name="SaveData" />
  <GraspButton Name="__graspButton1" Text="DoHelp" />
  <GraspButton Name="__graspButton2" Text="DoReSet" />
  <GraspButton Name="__graspButton3" Text="查看单据" />
  <GraspCancelButton Name="__graspCancelButton1" Text="DoCancel" />
</Form>
