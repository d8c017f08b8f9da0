<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <Button Name="__button1" Text="The form data is collected but nothing is sent or returned yet" />
</Form>
