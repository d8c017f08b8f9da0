<Form>
  <Label Name="repLabel" />
  <HPanel Name="showYear" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <VPanel Name="stypePanel" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
