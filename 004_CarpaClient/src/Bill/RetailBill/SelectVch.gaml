<Form>
  <XWGrid Name="Grid" />
  <XWGrid Name="Grid2" />
  <HPanel Name="panel1" />
  <GraspButton Name="Select" Text="选择买/卖单对应的所有单据下的商品" />
  <HPanel Name="panel2" />
  <GraspButton Name="__graspButton1" Text="DoAll" />
  <GraspButton Name="__graspButton2" Text="DoNotAll" />
  <GraspButton Name="__graspButton3" Text="DoOk" />
  <GraspCancelButton Name="BtnBack" />
</Form>
