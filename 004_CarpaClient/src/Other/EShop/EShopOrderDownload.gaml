<Form>
  <GraspDateEdit Name="StartDate" />
  <TimeEdit Name="StartTime" />
  <GraspDateEdit Name="EndDate" />
  <TimeEdit Name="EndTime" />
  <VPanel Name="Order" />
  <CheckBox Name="Updata" Text="Turning updating off clears every sub-option and selects every warehouse in the list" />
  <CheckBox Name="UpDataZero" />
  <RadioButton Name="ALLStock" Text="OnChoseStockChange" />
  <RadioButton Name="ChoseStock" Text="OnChoseStockChange" />
  <CheckBoxList Name="KtypeData" />
  <GraspButton Name="Download" Text="Checks the input" />
</Form>
