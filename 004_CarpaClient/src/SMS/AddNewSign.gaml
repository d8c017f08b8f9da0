<Form>
  <GraspTextEdit Name="Sign" />
  <GraspButton Name="ConfirmBtn" Text="DoConfirmClick" />
</Form>
