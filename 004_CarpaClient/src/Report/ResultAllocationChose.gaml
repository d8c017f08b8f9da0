<Form>
  <RadioButtonList Name="ResultAllocationType" />
  <GraspButton Name="Confirm" Text="DoConfirm" />
</Form>
