<Form>
  <RadioButton Name="CKDetail" />
  <RadioButton Name="YWDetail" />
  <GraspButton Name="__graspButton1" Text="When neither option is checked" />
  <GraspCancelButton Name="Cancel" />
</Form>
