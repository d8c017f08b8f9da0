<Form>
  <GraspTextEdit Name="prname" DataField="prname" />
  <GraspTextEdit Name="prdisname" DataField="prdisname" />
  <GraspButton Name="__graspButton1" Text="DoOK" />
  <GraspCancelButton Name="__graspCancelButton1" Text="DoCancel" />
</Form>
