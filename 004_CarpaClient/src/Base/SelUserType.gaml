<Form>
  <CheckBox Name="cbxPos" />
  <CheckBox Name="cbxSys" />
  <GraspButton Name="Confirm" Text="At least one of posflag or sysflag must be set" />
</Form>
