<Form>
  <GraspTextEdit Name="UserName" DataField="UserName" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
</Form>
