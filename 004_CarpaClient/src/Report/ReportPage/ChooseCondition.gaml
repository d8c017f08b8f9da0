<Form>
  <VPanel Name="BaseTypePanel" />
  <GraspXWSelectorEdit Name="Ktype" />
  <VPanel Name="DateTypePanel" />
  <RadioButton Name="RBDay" Text="Switching mode shows only the matching input and resets it" />
  <NumberEdit Name="Days" />
  <RadioButton Name="RBMonth" Text="Switching mode shows only the matching input and resets it" />
  <NumberEdit Name="Month" />
  <RadioButton Name="RBDate" Text="Switching mode shows only the matching input and resets it" />
  <GraspDateEdit Name="Date" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
