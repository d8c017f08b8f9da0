<Form>
  <XWGrid Name="MainGrid" />
  <GraspButton Name="Update" Text="会员卡升级" />
  <GraspButton Name="Help" />
  <GraspButton Name="Print" />
  <CancelButton Name="Close" />
</Form>
