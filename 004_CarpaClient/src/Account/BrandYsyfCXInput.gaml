<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <HPanel Name="stypePanel" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
