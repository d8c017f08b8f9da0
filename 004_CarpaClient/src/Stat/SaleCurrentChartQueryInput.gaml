<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <DropDownEdit Name="chvFlag" DataField="chvFlag" />
  <HPanel Name="startTime" />
  <DropDownEdit Name="startYear" />
  <DropDownEdit Name="startMonth" />
  <HPanel Name="endTime" />
  <DropDownEdit Name="endYear" />
  <DropDownEdit Name="endMonth" />
  <HPanel Name="date1" />
  <HPanel Name="date2" />
  <HPanel Name="date3" />
  <HPanel Name="date4" />
  <HPanel Name="date5" />
  <HPanel Name="date6" />
  <Button Name="defaultScheme" />
  <Button Name="btnConfirm" Text="确认按钮" />
</Form>
