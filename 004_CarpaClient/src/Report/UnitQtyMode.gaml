<Form>
  <Label Name="label" />
  <RadioButtonList Name="PriceOption" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
