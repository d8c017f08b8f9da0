<Form>
  <Label Name="Caption" />
  <XWGrid Name="Grid" />
  <GraspButton Name="CancleAlarm" Text="DoCancleAlarmClick" />
  <GraspButton Name="RegainAlarm" Text="DoRegainAlarmClick" />
  <GraspButton Name="DelayAlarm" Text="DoDelayAlarmClick" />
</Form>
