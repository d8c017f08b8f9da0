<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="accurrency" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeid" />
  <CheckBox Name="Vailding" />
  <CheckBox Name="Vailded" />
  <CheckBox Name="Deleted" />
  <CheckBox Name="Tvailding" />
  <DropDownEdit Name="PriceStype" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
