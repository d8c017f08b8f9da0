<Form>
  <DropDownEdit Name="sYear" />
  <DropDownEdit Name="sMonth" />
  <DropDownEdit Name="eYear" />
  <DropDownEdit Name="eMonth" />
  <GraspXWSelectorEdit Name="FixedAssets" />
  <GraspButton Name="SaveBtn" Text="DoOKClick" />
</Form>
