<Form>
  <DropDownEdit Name="Year" />
  <DropDownEdit Name="Month" />
  <GraspXWSelectorEdit Name="Fixedtypeid" />
  <GraspXWSelectorEdit Name="Fixeduseofid" />
  <GraspXWSelectorEdit Name="FixedChangeTypeid" />
  <GraspXWSelectorEdit Name="Dtype" />
  <GraspButton Name="SaveBtn" Text="DoOKClick" />
</Form>
