<Form>
  <RadioButton Name="rb1" />
  <RadioButton Name="rb2" />
  <RadioButton Name="rb3" />
  <RadioButton Name="rb4" />
  <Label Name="lb1" />
  <SpinEdit Name="lblPercent" />
  <Label Name="lb2" />
  <SpinEdit Name="lblDiscount" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
