<Form>
  <GraspLabel Name="PageTitle" />
  <DropDownEdit Name="Eshop" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspXWSelectorEdit Name="ZFBAtype" />
  <GraspXWSelectorEdit Name="YFSRAtype" />
  <GraspXWSelectorEdit Name="YFZCAtype" />
  <GraspXWSelectorEdit Name="SCKFBtype" />
  <GraspXWSelectorEdit Name="SCKFAtype" />
  <GraspXWSelectorEdit Name="SaleAtype" />
  <GraspXWSelectorEdit Name="BUYAtype" />
  <GraspButton Name="__graspButton1" Text="DoSure" />
</Form>
