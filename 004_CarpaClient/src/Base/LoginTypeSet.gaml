<Form>
  <RadioButton Name="DropDownLogin" />
  <RadioButton Name="AutoLogin" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
