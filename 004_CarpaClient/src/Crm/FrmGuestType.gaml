<Form>
  <GraspGrid Name="MainGrid" />
  <GraspButton Name="BtnDel" Text="doDelClick" />
  <GraspButton Name="BtnSave" Text="doSaveClick" />
</Form>
