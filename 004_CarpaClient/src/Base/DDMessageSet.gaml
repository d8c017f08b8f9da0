<Form>
  <XWGrid Name="DDGrid" />
  <GraspMemoEdit Name="Messages" />
  <GraspButton Name="HolderBtn" Text="插入消息数据项" />
  <GraspButton Name="WeiNoBtn" Text="插入消息数据项" />
  <GraspButton Name="ConsumeDateBtn" Text="插入消息数据项" />
  <GraspButton Name="IntegralBtn" Text="插入消息数据项" />
  <GraspButton Name="WcljfBtn" Text="插入消息数据项" />
  <GraspButton Name="totalBtn" Text="插入消息数据项" />
  <GraspButton Name="SaveConsumeTotalBtn" Text="插入消息数据项" />
  <GraspButton Name="CurSaveBtn" Text="插入消息数据项" />
  <Label Name="Notice" />
  <GraspButton Name="RdefaultBtn" Text="恢复默认设置" />
  <GraspButton Name="OkBtn" Text="保存设置" />
</Form>
