<Form>
  <RadioButton Name="rbService" Text="radiob转换" />
  <RadioButton Name="rbLocal" Text="radiob转换" />
  <VBlock Name="ServerVB" />
  <TextEdit Name="backupName" />
  <GridBlock Name="ServerGB" />
  <XWGrid Name="CommissionGrid" />
  <VBlock Name="LocalData" />
  <FileEdit Name="localPath" />
  <GraspButton Name="DeleteBack" Text="删除备份" />
  <GraspButton Name="ServerBackup" Text="服务器恢复" />
  <GraspCancelButton Name="Cancel" />
</Form>
