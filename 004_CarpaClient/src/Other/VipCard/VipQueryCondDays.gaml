<Form>
  <NumberEdit Name="Days" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
  <GraspCancelButton Name="__graspCancelButton1" Text="DoCancle" />
</Form>
