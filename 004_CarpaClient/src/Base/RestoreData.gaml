<Form>
  <GraspTextEdit Name="Filter" />
  <GraspButton Name="BtnSerach" Text="DoSerach" />
  <XWGrid Name="Grid" />
  <GraspButton Name="btnStartBachup" Text="Restore flow" />
  <GraspCancelButton Name="btnClose" Text="DoClose" />
</Form>
