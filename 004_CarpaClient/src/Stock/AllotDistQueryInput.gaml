<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startTime" />
  <DateEdit Name="endTime" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="ptypecategory" />
  <XWSelectorEdit Name="etype" DataField="etype" />
  <HPanel Name="stypeStock" />
  <XWSelectorEdit Name="ktypeFullName" />
  <XWSelectorEdit Name="ktypeFullName1" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
