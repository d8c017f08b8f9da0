<Form>
  <Label Name="TitleLable" />
  <ImageButton Name="__imageButton1" />
  <ImageButton Name="__imageButton2" />
  <TreeView Name="AccountTree" />
  <GraspXWSelectorEdit Name="Ftype" />
  <TextEdit Name="FtypeName" />
  <GraspGrid Name="Grid" />
  <VSpacer Name="SecondSpace" />
  <GraspButton Name="__graspButton1" Text="DoDelete" />
  <GraspButton Name="__graspButton2" Text="DoSave" />
</Form>
