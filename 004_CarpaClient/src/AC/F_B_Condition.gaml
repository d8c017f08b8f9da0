<Form>
  <HiddenField Name="FMonth" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="StypeId" />
  <DropDownEdit Name="Fyear" />
  <RadioButton Name="rdoFperiod" Text="rdoQCheck" />
  <DropDownEdit Name="dropFBegin" />
  <DropDownEdit Name="dropFEnd" />
  <RadioButton Name="rdoDate" Text="rdoDCheck" />
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="Validates the conditions for whichever mode is active" />
</Form>
