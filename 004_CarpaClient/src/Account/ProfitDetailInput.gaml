<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="dtypeFullName" />
  <XWSelectorEdit Name="dealbfullname" />
  <XWSelectorEdit Name="bfullname" />
  <XWSelectorEdit Name="ptype" DataField="ptype" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="Saves the input" />
</Form>
