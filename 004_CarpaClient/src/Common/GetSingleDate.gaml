<Form>
  <DateEdit Name="startdate" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
