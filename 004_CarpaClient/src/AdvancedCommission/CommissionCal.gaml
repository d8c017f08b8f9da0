<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <HPanel Name="StypePanel" />
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="Scheme" />
  <Button Name="__button1" Text="doCal" />
</Form>
