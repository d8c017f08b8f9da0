<Form>
  <HiddenField Name="flag" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <Button Name="__button1" Text="DoClick" />
</Form>
