<Form>
  <Label Name="FormTitle" />
  <Image Name="FormImg" />
  <CheckBoxList Name="UpdateInfo" />
  <FileEdit Name="ChoosePath" />
  <GraspButton Name="Update" Text="The Update button calls UpdateData" />
</Form>
