<Form>
  <XWGrid Name="Grid" />
  <GraspOkButton Name="Confirm" Text="DoOK" />
</Form>
