<Form>
  <XWGrid Name="SMSGrid" />
  <GraspMemoEdit Name="Messages" />
  <GraspButton Name="HolderBtn" Text="HolderBtnClick" />
  <GraspButton Name="WeiNoBtn" Text="HolderBtnClick" />
  <GraspButton Name="ConsumeDateBtn" Text="HolderBtnClick" />
  <GraspButton Name="IntegralBtn" Text="HolderBtnClick" />
  <GraspButton Name="WcljfBtn" Text="HolderBtnClick" />
  <GraspButton Name="totalBtn" Text="HolderBtnClick" />
  <GraspButton Name="SaveConsumeTotalBtn" Text="HolderBtnClick" />
  <GraspButton Name="CurSaveBtn" Text="HolderBtnClick" />
  <GraspButton Name="ValiBtn" Text="HolderBtnClick" />
  <Label Name="Notice" />
  <GraspButton Name="RdefaultBtn" Text="RdefaultBtnClick" />
  <GraspButton Name="OkBtn" Text="OkBtnClick" />
</Form>
