<Form>
  <Label Name="OldDate" />
  <GraspDateEdit Name="DelayDate" />
  <GraspButton Name="BtnConfirm" Text="BtnConfirm_Click" />
</Form>
