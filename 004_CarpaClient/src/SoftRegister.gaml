<Form>
  <GraspTextEdit Name="DogNo" />
  <GraspTextEdit Name="RegNo" />
  <GraspButton Name="btnOK" Text="DoOK" />
</Form>
