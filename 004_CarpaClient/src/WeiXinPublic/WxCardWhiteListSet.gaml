<Form>
  <TextEdit Name="white" />
  <TextEdit Name="white1" />
  <TextEdit Name="white2" />
  <TextEdit Name="white3" />
  <TextEdit Name="white4" />
  <TextEdit Name="white5" />
  <TextEdit Name="white6" />
  <TextEdit Name="white7" />
  <TextEdit Name="white8" />
  <TextEdit Name="white9" />
  <GraspButton Name="Save" Text="DoSave" />
  <GraspCancelButton Name="Close" />
</Form>
