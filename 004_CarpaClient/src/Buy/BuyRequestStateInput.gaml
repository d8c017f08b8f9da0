<Form>
  <HiddenField Name="pcid" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DateEdit Name="requeststartdate" />
  <DateEdit Name="requestenddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="selectptypecategory" />
  <XWSelectorEdit Name="ptype" DataField="ptype" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="確認ボタン処理機能" />
</Form>
