<Form>
  <TextLabel Name="SideQty" />
  <GraspGrid Name="MainGrid">
    <Column DataField="slusercode" />
    <Column DataField="slfullname" />
  </GraspGrid>
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
</Form>
