<Form>
  <HiddenField Name="DtypeIsVisible" />
  <Label Name="lblTitle" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="Dtype" />
  <XWSelectorEdit Name="Btype" />
  <XWSelectorEdit Name="etype" DataField="etype" />
  <DropDownEdit Name="accurrency" />
  <DropDownEdit Name="option" />
  <RadioButton Name="all" Text="allclick" />
  <RadioButton Name="kh" Text="khclick" />
  <RadioButton Name="ghs" Text="ghsclick" />
  <CheckBox Name="IncludePre" />
  <Label Name="IniLable1" />
  <Label Name="IniLable2" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text='The "form" page parameter must match one of these keys exactly' />
</Form>
