<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <CheckBox Name="dChangeType" />
  <CheckBox Name="pChangeType" />
  <CheckBox Name="zChangeType" />
  <DateEdit Name="Start_O_Date" />
  <DateEdit Name="End_O_Date" />
  <DateEdit Name="Start_B_Date" />
  <DateEdit Name="End_B_Date" />
  <XWSelectorEdit Name="Card" />
  <XWSelectorEdit Name="EType" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
