<Form>
  <Label Name="Message" />
  <Label Name="Period" />
  <CheckBox Name="CKStart" />
  <GraspButton Name="OkBut" Text="DoOK" />
</Form>
