<Form>
  <DropDownEdit Name="Year" />
  <DropDownEdit Name="Month" />
  <GraspXWSelectorEdit Name="FixedAssets" />
  <GraspButton Name="SaveBtn" Text="DoOKClick" />
</Form>
