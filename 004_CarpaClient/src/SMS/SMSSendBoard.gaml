<Form>
  <GraspTextEdit Name="Telephone" />
  <GraspButton Name="SelectZY" Text="点击查询某分类的联系人" />
  <GraspButton Name="SelectDW" Text="点击查询某分类的联系人" />
  <GraspButton Name="SelectHY" Text="点击查询某分类的联系人" />
  <XWGrid Name="EtypeGrid" />
  <GraspMemoEdit Name="Messages" />
  <Label Name="Notice" />
  <GraspButton Name="BtnSend" Text="发送" />
  <GraspButton Name="BtnSendHistory" Text="查看发送历史" />
</Form>
