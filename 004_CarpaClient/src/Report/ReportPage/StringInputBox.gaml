<Form>
  <Label Name="LableTitle" />
  <TextEdit Name="InputText" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
