<Form>
  <VBlock Name="FormPanle" />
  <GraspLabel Name="PageTitle" />
  <PageControl Name="PageControl" />
  <GraspGrid Name="PreGrid" />
  <GraspGrid Name="BomUpGrid" />
  <GraspGrid Name="BomDownGrid" />
  <GraspGrid Name="ReportGrid" />
  <GraspDropDownEdit Name="PtypeFilter" />
  <GraspGrid Name="AdviseGrid" />
  <GraspXWMenuButton Name="SelectVch" />
  <PopupMenu Name="SelectVchMenu" />
  <GraspMenuItem Name="__graspMenuItem1" Text="DoSelectVch" />
  <GraspMenuItem Name="__graspMenuItem2" Text="DoSelectVch" />
  <GraspButton Name="SetParam" Text="DoSetParam" />
  <GraspXWMenuButton Name="CreateBill" />
  <PopupMenu Name="CreateBillMenu" />
  <GraspMenuItem Name="__graspMenuItem3" Text="DoCreateBill" />
  <GraspMenuItem Name="__graspMenuItem4" Text="DoCreateBill" />
  <GraspButton Name="Back" Text="Each page's tab index matches the wizard step" />
  <GraspButton Name="Next" Text="DoNext" />
  <GraspButton Name="Finish" Text="DoFinish" />
</Form>
