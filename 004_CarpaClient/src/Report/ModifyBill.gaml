<Form>
  <VPanel Name="BaseTypePanel" />
  <GraspXWSelectorEdit Name="etype" />
  <GraspXWSelectorEdit Name="dtype" DataField="dtype" />
  <GraspTextEdit Name="number" DataField="number" />
  <GraspTextEdit Name="summary" DataField="summary" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
