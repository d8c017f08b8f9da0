<Form>
  <PageControl Name="tab" />
  <GraspGrid Name="Ggrid" />
  <GraspButton Name="btnGUp" Text="Swaps the selected row with the one above it and moves the selection with it" />
  <GraspButton Name="btnGDown" Text="Swaps the selected row with the one below it and moves the selection with it" />
  <GraspButton Name="btnGAdd" Text="Moves the selected entry from the available list" />
  <GraspButton Name="btnGdelete" Text="删除" />
  <GraspGrid Name="GRgrid" />
  <GraspGrid Name="Sgrid" />
  <GraspButton Name="btnSUp" Text="DoSUp" />
  <GraspButton Name="btnSDown" Text="DoSDown" />
  <GraspButton Name="btnSAdd" Text="DoSAdd" />
  <GraspButton Name="btnSDelete" Text="DoSdelete" />
  <GraspGrid Name="SRgrid" />
  <GraspGrid Name="Rgrid" />
  <GraspButton Name="btnRUp" Text="DoRUp" />
  <GraspButton Name="btnRDown" Text="DoRDown" />
  <GraspButton Name="btnRAdd" Text="DoRAdd" />
  <GraspButton Name="btnRDelete" Text="DoRdelete" />
  <GraspGrid Name="RRgrid" />
  <GraspButton Name="btnReturn" Text="恢复" />
  <GraspButton Name="btnSave" Text="DoSave" />
  <GraspCancelButton Name="__graspCancelButton1" Text="退出" />
</Form>
