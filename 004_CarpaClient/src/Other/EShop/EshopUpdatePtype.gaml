<Form>
  <GraspLabel Name="PageTitle" />
  <TextEdit Name="PtypeUserCode" />
  <TextEdit Name="PtypeFullName" />
  <TextEdit Name="PtypeBarCode" />
  <CheckBox Name="PtypeIsStop" />
  <GraspButton Name="Serach" Text="查询" />
  <GraspGrid Name="Grid" />
  <GraspButton Name="__graspButton1" Text="DoAllSelect" />
  <GraspButton Name="__graspButton2" Text="DoCancelSelect" />
  <GraspButton Name="Upload" Text="上传" />
</Form>
