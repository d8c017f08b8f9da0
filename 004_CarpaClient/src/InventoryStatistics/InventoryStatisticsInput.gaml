<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <XWSelectorEdit Name="stypeid" />
  <XWSelectorEdit Name="ktypeid" DataField="ktypeid" />
  <DropDownEdit Name="jstype" />
  <NumberEdit Name="jyjs" />
  <DateEdit Name="enddate" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
