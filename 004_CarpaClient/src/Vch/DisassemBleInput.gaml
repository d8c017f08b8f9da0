<Form>
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <RadioButtonList Name="radInorOut" />
  <Button Name="confirm" Text="doConfirm" />
</Form>
