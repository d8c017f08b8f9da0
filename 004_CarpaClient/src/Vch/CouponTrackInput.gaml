<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <CheckBox Name="allevents" Text="doAllEventsChange" />
  <CheckBox Name="instock" />
  <CheckBox Name="outstock" />
  <CheckBox Name="consume" />
  <CheckBox Name="invalid" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
