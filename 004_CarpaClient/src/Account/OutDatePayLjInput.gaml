<Form>
  <HiddenField Name="btypeall" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="billTypeName" />
  <CheckBox Name="IncludeQc" DataField="IncludeQc" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
