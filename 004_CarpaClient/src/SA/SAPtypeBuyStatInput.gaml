<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="BeyondYearScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="ptypeFullname" />
  <XWSelectorEdit Name="dealbtype" />
  <XWSelectorEdit Name="btypeFullname" />
  <XWSelectorEdit Name="ktypeFullname" />
  <CheckBox Name="cxShoMmode" />
  <RadioButtonList Name="cxMode" />
  <CheckBox Name="showZero" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
