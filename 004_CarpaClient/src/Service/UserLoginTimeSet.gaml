<Form>
  <TextEdit Name="startTime" />
  <TextEdit Name="endTime" />
  <Button Name="__button1" Text="Time checks" />
</Form>
