<Form>
  <CheckBox Name="UseCloud" Text="判断是否启动云端备份和备份删除" />
  <TextEdit Name="UserName" />
  <PasswordEdit Name="PassWord" />
  <CheckBox Name="AutoDelete" />
  <GraspNumberEdit Name="DeleteDays" />
  <GraspTextEdit Name="edFolder" />
  <GraspButton Name="btnedFolder" Text="浏览备份目录" />
  <GraspButton Name="Confirm" Text="保存备份信息" />
  <GraspCancelButton Name="btnClose" Text="DoClose" />
</Form>
