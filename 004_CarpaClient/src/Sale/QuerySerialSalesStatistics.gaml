<Form>
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <TextEdit Name="serialnumber" DataField="serialnumber" />
  <HiddenField Name="tablename" DataField="tablename" />
  <Button Name="__button1" Text="dobatchInput" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
