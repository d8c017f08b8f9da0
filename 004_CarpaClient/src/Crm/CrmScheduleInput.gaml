<Form>
  <GraspDateEdit Name="createdate" DataField="createdate" />
  <GraspTimeEdit Name="StartTime" />
  <Label Name="week" />
  <GraspNumberEdit Name="warntime" />
  <GraspDropDownEdit Name="warnunit" />
  <Label Name="fullname" DataField="fullname" />
  <GraspTextEdit Name="subject" DataField="subject" />
  <GraspMemoEdit Name="caltext" DataField="caltext" />
  <Button Name="BtnSave" Text="确认保存事件" />
  <Button Name="BtnContinue" Text="确认保存事件" />
</Form>
