<Form>
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <HPanel Name="eTypeHPanel" />
  <XWSelectorEdit Name="eTypeid" />
  <Button Name="confirm" Text="doConfirm" />
</Form>
