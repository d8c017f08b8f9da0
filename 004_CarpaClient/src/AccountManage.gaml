<Form>
  <HiddenField Name="IsSucess" />
  <HiddenField Name="VirPath" />
  <GraspGrid Name="Grid" />
  <GraspButton Name="__graspButton1" Text="创建账套" />
  <GraspButton Name="__graspButton2" Text="删除账套" />
  <GraspButton Name="__graspButton3" Text="显示账套" />
  <GraspButton Name="__graspButton4" Text="在线升级为行业版" />
  <VSpacer Name="SoftDogSpacer" />
  <GraspButton Name="SoftDog" Text="软狗激活" />
  <VSpacer Name="DogSpacer" />
  <GraspButton Name="Cloud" Text="云平台打开事件" />
  <GraspButton Name="Active" Text="激活账套" />
  <VSpacer Name="LoginTypeSpacer" />
  <GraspButton Name="LoginType" Text="设置系统默认的登陆类型" />
</Form>
