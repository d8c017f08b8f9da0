<Form>
  <GraspTextEdit Name="Name" />
  <GraspPasswordEdit Name="Pass" />
  <GraspPasswordEdit Name="PassAgain" />
  <GraspTextEdit Name="Contact" />
  <GraspTextEdit Name="Email" />
  <GraspTextEdit Name="Phone" />
  <GraspTextEdit Name="Address" />
  <GraspButton Name="Sure" Text="DoSureClick" />
</Form>
