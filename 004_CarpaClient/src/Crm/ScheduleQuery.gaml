<Form>
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <TextEdit Name="topic" />
  <TextEdit Name="content" />
  <Button Name="__button1" Text="doSave" />
</Form>
