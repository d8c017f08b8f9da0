<Form>
  <RadioButton Name="DelayDays" Text="延期" />
  <NumberEdit Name="Days" />
  <RadioButton Name="DelayDate" Text="DoDeleyDateClick" />
  <GraspDateEdit Name="Date" DataField="Date" />
  <GraspButton Name="__graspButton1" Text="DoConfirmClick" />
</Form>
