<Form>
  <VBlock Name="FormPanle" />
  <Label Name="PageTitle" />
  <XWGrid Name="Grid">
    <Column DataField="stats" />
  </XWGrid>
  <GraspOkButton Name="Okbtn" Text="DoOK" />
</Form>
