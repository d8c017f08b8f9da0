<Form>
  <PageControl Name="pcMain" />
  <HiddenField Name="bflag" DataField="bflag" />
  <TextEdit Name="txtPain" />
  <DataGrid Name="gridata" />
  <CheckBox Name="bVrfyBackup" />
  <Label Name="WebIsSpeLb" />
  <TextEdit Name="edFolder" />
  <Button Name="btnedFolder" Text="选择备份目录" />
  <CheckBox Name="bchlidDirectory" />
  <CheckBox Name="bDelDataBase" Text="删除更早的备份" />
  <Label Name="lbdayOne" />
  <SpinEdit Name="spDataBaseDay" />
  <Label Name="lbdayTwo" />
  <TextEdit Name="FileExpand" />
  <SpinEdit Name="SpHour" />
  <SpinEdit Name="SpMinute" />
  <SpinEdit Name="SpSecond" />
  <TextEdit Name="bedFolder" />
  <Button Name="__button1" Text="选择报告目录" />
  <SpinEdit Name="spReportDay" />
  <SpinEdit Name="spReportLine" />
  <Button Name="btnOk" Text="保存计划" />
  <CancelButton Name="__cancelButton1" Text="DoCancel" />
</Form>
