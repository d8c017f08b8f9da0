<Form>
  <XWGrid Name="Grid" />
  <GraspButton Name="btnOK" Text="DoSelectMonthOk" />
</Form>
