<Form>
  <Label Name="PageTitle" />
  <GraspXWSelectorEdit Name="KtypeSelect" />
  <GraspDateEdit Name="EndDate" />
  <DropDownEdit Name="CheckMode" />
  <GraspButton Name="NewCheck" Text="点击新增盘点截点" />
  <GraspOkButton Name="Ok" Text="DoOkClick" />
</Form>
