<Form>
  <HiddenField Name="ntype" DataField="ntype" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <HPanel Name="startTime" />
  <DropDownEdit Name="startYear" />
  <DropDownEdit Name="startMonth" />
  <HPanel Name="endTime" />
  <DropDownEdit Name="endYear" />
  <DropDownEdit Name="endMonth" />
  <HPanel Name="Hstype" />
  <XWSelectorEdit Name="SType" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
