<Form>
  <GraspButton Name="__graspButton1" Text="register" />
  <GraspButton Name="__graspButton2" Text="login" />
  <GraspButton Name="__graspButton3" Text="payment" />
  <GraspButton Name="__graspButton4" Text="setpwd" />
</Form>
