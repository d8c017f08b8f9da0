<Form>
  <Label Name="PageTitle" />
  <NumberEdit Name="Qty" />
  <GraspButton Name="BtnOK" Text="DoOK" />
</Form>
