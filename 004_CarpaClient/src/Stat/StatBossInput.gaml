<Form>
  <Label Name="repLabel" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="showYear" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <VPanel Name="stypePanel" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="确定" />
</Form>
