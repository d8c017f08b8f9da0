<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="yapibtype" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
