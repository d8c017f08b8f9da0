<Form>
  <HPanel Name="pnlInfo" />
  <TextLabel Name="lblInfo" />
  <HPanel Name="pnlWorkInType" />
  <RadioButtonList Name="rgWorkInType" />
  <Label Name="lb1" />
  <GraspButton Name="Confirm" Text="DoConfirmClick" />
</Form>
