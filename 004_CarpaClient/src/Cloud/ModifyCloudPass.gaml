<Form>
  <Label Name="ID" />
  <Label Name="iisname" DataField="iisname" />
  <TextEdit Name="PassWord" />
  <GraspButton Name="OK" Text="DoOk" />
  <GraspCancelButton Name="Cancel" />
</Form>
