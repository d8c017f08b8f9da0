<Form>
  <DropDownEdit Name="Choose" />
  <ListBox Name="VchType" />
  <GraspButton Name="Confirm" Text="DoConfirm" />
</Form>
