<Form>
  <VPanel Name="left" />
  <GraspGrid Name="Grid1" />
  <GraspTextEdit Name="DogNo" />
  <GraspTextEdit Name="RegNo" />
  <GraspTextEdit Name="CardNo" />
  <GraspTextEdit Name="CompanyName" />
  <VPanel Name="Right" />
  <GraspGrid Name="Grid2" />
  <GraspButton Name="__graspButton1" Text="After the publish dialog returns Ok" />
  <GraspButton Name="DeletePath" Text="DoDelete" />
  <GraspButton Name="btnSave" Text="DoSave" />
  <GraspButton Name="LoginType" Text="DoSetLoginType" />
  <GraspButton Name="ModifyPass" Text="DoModifyPass" />
  <GraspButton Name="__graspButton2" Text="Creates a database for the selected site" />
  <GraspButton Name="__graspButton3" Text="DoDeleteAccount" />
  <GraspButton Name="Active" Text="DoActiveAccount" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="__menuItem1" Text="DoUpdate" />
  <MenuItem Name="__menuItem2" Text="DoHy" />
</Form>
