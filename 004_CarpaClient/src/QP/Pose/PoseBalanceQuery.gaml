<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="stypeFullName" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
