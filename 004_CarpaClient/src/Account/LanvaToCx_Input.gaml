<Form>
  <Label Name="lblTitle" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="Dtype" />
  <XWSelectorEdit Name="Btype" />
  <XWSelectorEdit Name="Lanvato" />
  <DropDownEdit Name="accurrency" />
  <DropDownEdit Name="option" />
  <RadioButton Name="all" Text="allclick" />
  <RadioButton Name="kh" Text="khclick" />
  <RadioButton Name="ghs" Text="ghsclick" />
  <CheckBox Name="IncludePre" />
  <Label Name="IniLable1" />
  <Label Name="IniLable2" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
