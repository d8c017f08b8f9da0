<Form>
  <PasswordEdit Name="Password" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
  <GraspCancelButton Name="BtnClose" />
</Form>
