<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
