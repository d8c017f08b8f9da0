<Form>
  <PageControl Name="PageControl" />
  <Label Name="Message" />
  <Label Name="times1" />
  <Label Name="lable1" />
  <Label Name="Message2" />
  <Label Name="times2" />
  <GraspButton Name="OkBut" Text="DoOK" />
</Form>
