<Form>
  <PageControl Name="PageTab" />
  <TabPage Name="Main" />
  <TextEdit Name="CostingName" />
  <DateEdit Name="startDate" />
  <DateEdit Name="beginDate" />
  <DateEdit Name="lastDate" />
  <XWSelectorEdit Name="SType" />
  <XWSelectorEdit Name="PType" />
  <CheckBox Name="chkComputePtype" />
  <Button Name="__button1" Text="OnCostCompute" />
</Form>
