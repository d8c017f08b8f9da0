<Form>
  <Label Name="LabTitle" />
  <VPanel Name="ItemGroup" />
  <Label Name="Message" />
  <GraspButton Name="Confirm" Text="DoConfirm" />
</Form>
