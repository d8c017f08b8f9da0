<Form>
  <Label Name="lable" />
  <GraspButton Name="btn_OK" Text="DoOK" />
</Form>
