<Form>
  <GraspTextEdit Name="IIsName" />
  <GraspTextEdit Name="Path1" />
  <Button Name="__button1" Text="选择程序源目录" />
  <GraspTextEdit Name="Path2" />
  <Button Name="__button2" Text="选择程序发布目录" />
  <GraspTextEdit Name="Password" />
  <GraspTextEdit Name="DogNo" />
  <GraspTextEdit Name="RegNo" />
  <GraspTextEdit Name="CardNo" />
  <GraspTextEdit Name="CompanyName" />
  <GraspButton Name="__graspButton1" Text="发布" />
</Form>
