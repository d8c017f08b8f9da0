<Form>
  <GraspMemoEdit Name="RedReason" />
  <GraspButton Name="ConfirmBtn" Text="DoConfirmClick" />
</Form>
