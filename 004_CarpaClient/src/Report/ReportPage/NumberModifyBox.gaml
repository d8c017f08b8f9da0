<Form>
  <Label Name="LableTitle" />
  <NumberEdit Name="TheValue" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
