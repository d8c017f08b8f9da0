<Form>
  <DropDownEdit Name="ShopName" />
  <DropDownEdit Name="GoodsClass" />
  <DropDownEdit Name="GoodsState" />
  <TextEdit Name="GoodsName" />
  <TextEdit Name="GoodsCode" />
  <GraspButton Name="Query" Text="查询" />
  <GraspGrid Name="Grid" />
  <HPanel Name="BottomLeft" />
  <GraspButton Name="Update" Text="更新到网店" />
  <GraspButton Name="ChoseAll" Text="DoChoseAll" />
  <GraspCancelButton Name="Close" />
</Form>
