<Form>
  <GraspButton Name="Backup" Text="备份数据" />
  <GraspButton Name="Update" Text="DoUpdate" />
  <GraspButton Name="Close" Text="DoClose" />
</Form>
