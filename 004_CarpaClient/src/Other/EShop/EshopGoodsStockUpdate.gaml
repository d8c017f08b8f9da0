<Form>
  <DropDownEdit Name="ShopName" />
  <DropDownEdit Name="GoodsClass" />
  <DropDownEdit Name="GoodsState" />
  <GraspXWSelectorEdit Name="StockName" />
  <TextEdit Name="GoodsName" />
  <TextEdit Name="GoodsCode" />
  <GraspButton Name="Query" Text="DoQuery" />
  <GraspGrid Name="Grid" />
  <CheckBox Name="NoZero" />
  <NumberEdit Name="UpdataCount" />
  <HPanel Name="BottomLeft" />
  <GraspButton Name="ChoseAll" Text="The button caption stores the toggle state" />
  <GraspButton Name="Update" Text="DoUpdate" />
  <GraspCancelButton Name="Close" />
</Form>
