<Form>
  <XWGrid Name="EmployeeGrid" />
  <GraspButton Name="__graspButton1" Text="DoConfirmClick" />
</Form>
