<Form>
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="fullname" DataField="fullname" />
  <HBlock Name="SearchPanel" />
  <DropDownEdit Name="SearchType" />
  <TextEdit Name="Fifter" />
  <GraspButton Name="Search" Text="处理旧代码中的TC部分" />
  <HPanel Name="PathPanel" />
  <GraspButton Name="PathBtn" Text="DoGetAddreess" />
  <Label Name="Address" />
  <HPanel Name="SecongRight" />
  <CheckBox Name="MultSel" Text="CbMutSelClick" />
  <CheckBox Name="NotZero" Text="处理旧代码中的TC部分" />
  <XWBaseInfoTreeView Name="BaseInfoTreeView" />
  <XWGrid Name="Grid" />
  <HPanel Name="BottomLeft" />
  <GraspButton Name="Select" Text="处理旧代码中的TC部分" />
  <GraspButton Name="SelectClass" Text="处理旧代码中的TC部分" />
  <GraspButton Name="SelectAll" Text="Returns one row with empty id" />
  <GraspButton Name="AddNew" Text="处理旧代码中的TC部分" />
  <GraspButton Name="Replace" Text="处理旧代码中的TC部分" />
  <GraspButton Name="AllSelect" Text="DoAllSelect" />
  <GraspButton Name="AllCance" Text="DoAllCance" />
  <GraspButton Name="Help" Text="DoHelp" />
  <GraspButton Name="BtnCancel" Text="处理旧代码中的TC部分" />
</Form>
