<Form>
  <RadioButtonList Name="rblHangorGet" />
  <HLine Name="Line" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
</Form>
