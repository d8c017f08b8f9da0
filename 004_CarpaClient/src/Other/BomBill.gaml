<Form>
  <Label Name="PageTitle" />
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <VPanel Name="BomPanle" />
  <ImageButton Name="__imageButton1" />
  <ImageButton Name="__imageButton2" />
  <ImageButton Name="__imageButton3" />
  <ImageButton Name="__imageButton4" />
  <ImageButton Name="__imageButton5" />
  <TreeView Name="BomTree" />
  <CheckBox Name="Chk" Text="DoChkChange" DataField="Chk" />
  <GraspGrid Name="Grid" />
  <TreeView Name="BomPtypeTree" />
  <GraspButton Name="Add" Text="DoAdd" />
  <GraspButton Name="Copy" Text="DoCopy" />
  <GraspButton Name="Modify" Text="DoModify" />
  <GraspButton Name="Del" Text="DoDel" />
  <GraspButton Name="BillHelp" Text="DoHelp" />
  <GraspCancelButton Name="Quit" />
</Form>
