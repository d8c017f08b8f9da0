<Form>
  <TextEdit Name="search" />
  <GraspButton Name="__graspButton1" Text="DoSearch" />
  <GraspGrid Name="Grid" />
  <NumberEdit Name="edtProQty" />
  <GraspButton Name="BtnZz" Text="DoZz" />
  <GraspButton Name="BtnCf" Text="DoZz" />
</Form>
