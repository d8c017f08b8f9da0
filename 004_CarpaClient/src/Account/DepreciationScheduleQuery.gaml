<Form>
  <Label Name="reportlbl" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="dtypeFUllName" />
  <DateEdit Name="DateStart" />
  <DateEdit Name="DateEnd" />
  <DropDownEdit Name="startYear" DataField="startYear" />
  <DropDownEdit Name="startMonth" DataField="startMonth" />
  <DropDownEdit Name="endYear" />
  <DropDownEdit Name="endMonth" />
  <Button Name="defaultScheme" />
  <OkButton Name="__okButton1" Text="确定" />
</Form>
