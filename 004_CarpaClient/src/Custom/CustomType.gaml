<Form>
  <AlsaLixageButton Name="addImage" />
  <AlsaLixageButton Name="delImage" />
  <ListBox Name="CustomTypeList" />
  <XWGrid Name="grid" />
  <GraspButton Name="btnAdd" Text="DoAdd" />
  <GraspButton Name="btnCopy" Text="DoCopy" />
  <GraspButton Name="btnModify" Text="DoEdit" />
  <GraspButton Name="btnDelete" Text="DoDelete" />
  <GraspButton Name="btnClass" Text="DoClass" />
  <GraspButton Name="btReturn" Text="DoReturn" />
  <GraspCancelButton Name="Quit" />
</Form>
