<Form>
  <Label Name="Title" />
  <RadioButton Name="selLsh" Text="DoRadioChange" />
  <TextEdit Name="Lsh" />
  <RadioButton Name="selLast" Text="DoRadioChange" />
  <GraspButton Name="BtnRePrint" Text="DoRePrint" />
  <Hotkey Name="__hotkey1" />
</Form>
