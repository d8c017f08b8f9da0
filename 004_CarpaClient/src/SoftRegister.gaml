<Form>
  <GraspTextEdit Name="DogNo" />
  <GraspTextEdit Name="RegNo" />
</Form>
