<Form>
  <GraspTextEdit Name="tbDataBaseName" />
  <GraspButton Name="btnStartBachup" Text="DoStartBachup" />
  <GraspCancelButton Name="btnClose" Text="DoClose" />
</Form>
