<Form>
  <GraspGrid Name="Grid">
    <Column DataField="slusercode" />
    <Column DataField="slfullname" />
  </GraspGrid>
  <GraspOkButton Name="Accept" Text="Validates every row's storage location against the warehouse" />
  <GraspCancelButton Name="Close" />
</Form>
