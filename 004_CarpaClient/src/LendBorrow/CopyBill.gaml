<Form>
  <RadioButton Name="__radioButton1" Text="doChange" />
  <RadioButton Name="__radioButton2" Text="doChange" />
  <RadioButton Name="__radioButton3" Text="doChange" />
  <RadioButton Name="__radioButton4" Text="doChange" />
  <RadioButton Name="__radioButton5" Text="doChange" />
  <RadioButton Name="__radioButton6" Text="doChange" />
  <RadioButton Name="__radioButton7" Text="doChange" />
  <RadioButton Name="__radioButton8" Text="doChange" />
  <RadioButton Name="__radioButton9" Text="doChange" />
  <RadioButton Name="__radioButton10" Text="doChange" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
