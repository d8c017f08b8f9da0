<Form>
  <VPanel Name="CkPanel" />
  <CheckBox Name="CkAll" Text="DoAll" DataField="CkAll" />
  <CheckBox Name="CkCostPrice" />
  <HPanel Name="PricePanel" />
  <CheckBox Name="CkPrice" />
  <DropDownEdit Name="drpDx" />
  <DropDownEdit Name="drpPrice" />
  <HPanel Name="TotalPanel" />
  <CheckBox Name="CkTotal" />
  <NumberEdit Name="total1" DataField="total1" />
  <NumberEdit Name="total2" DataField="total2" />
  <HPanel Name="QtyPanel" />
  <CheckBox Name="CkQty" />
  <NumberEdit Name="qty1" DataField="qty1" />
  <NumberEdit Name="qty2" DataField="qty2" />
  <HPanel Name="MlPanel" />
  <CheckBox Name="CkMl" />
  <NumberEdit Name="ml1" DataField="ml1" />
  <NumberEdit Name="ml2" DataField="ml2" />
  <CheckBox Name="CkXy" />
  <CheckBox Name="CkYs" />
  <GraspButton Name="__graspButton1" Text="DoOK" />
</Form>
