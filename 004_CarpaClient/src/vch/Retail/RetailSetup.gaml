<Form>
  <SelectorEdit Name="Operator" />
  <CheckBox Name="__checkBox1" Text="OnChangedSetup" />
  <CheckBox Name="__checkBox2" Text="OnChangedSetup" />
  <CheckBox Name="__checkBox3" Text="OnChangedSetup" />
  <CheckBox Name="__checkBox4" Text="OnChangedSetup" />
  <CheckBox Name="__checkBox5" Text="OnChangedSetup" />
  <CheckBox Name="__checkBox6" Text="OnChangedSetup" />
  <XWSelectorEdit Name="BCtype" />
  <XWSelectorEdit Name="Ktype" />
  <XWSelectorEdit Name="Btype" />
  <RadioButton Name="__radioButton1" Text="OnChangedSetup" />
  <RadioButton Name="__radioButton2" Text="OnChangedSetup" />
  <RadioButton Name="__radioButton3" Text="OnChangedSetup" />
  <RadioButton Name="__radioButton4" Text="OnChangedSetup" />
  <RadioButton Name="__radioButton5" Text="OnChangedSetup" />
  <DropDownEdit Name="RoundNum" />
  <Button Name="__button1" Text="OnPosSet" />
  <PosPrint Name="PosPrint" />
  <Button Name="btnSave" Text="OnSaveSetup" />
</Form>
