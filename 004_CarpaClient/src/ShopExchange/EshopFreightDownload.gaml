<Form>
  <TimeEdit Name="starttime" />
  <TimeEdit Name="endtime" />
  <Button Name="__button1" Text="确认下载" />
</Form>
