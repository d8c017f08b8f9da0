<Form>
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" DataField="enddate" />
  <RadioButton Name="rad1" />
  <RadioButton Name="rad2" />
  <Button Name="__button1" Text="The range must not start after it ends" />
</Form>
