<Form>
  <GraspTextEdit Name="DogNo" />
  <GraspTextEdit Name="CardNo" />
  <GraspButton Name="btnOK" Text="DoOK" />
</Form>
