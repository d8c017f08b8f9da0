<Form>
  <GraspTextEdit Name="DogNo" />
  <GraspTextEdit Name="CardNo" />
</Form>
