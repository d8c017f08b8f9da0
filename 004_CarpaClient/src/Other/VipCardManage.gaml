<Form>
  <XWGrid Name="MainGrid">
    <TextColumn DataField="lssave" />
    <TextColumn DataField="sumsave" />
    <TextColumn DataField="cursave" />
    <TextColumn DataField="wxvip" />
  </XWGrid>
  <GraspButton Name="Add" Text="DoAddClick" />
  <GraspButton Name="Edit" Text="DoEditClick" />
  <GraspButton Name="Del" Text="DoDelClick" />
  <GraspButton Name="StopUse" Text="DoStopUseClick" />
  <GraspButton Name="LoseCard" Text="DoLoseCardClick" />
  <GraspButton Name="Clear" Text="DoClearClick" />
  <GraspButton Name="LsSavePassword" Text="DoLsSavePasswordClick" />
  <GraspButton Name="ClearPassword" Text="DoClearPasswordClick" />
  <GraspButton Name="Pay" Text="DoPayClick" />
  <GraspButton Name="PayDetail" Text="DoPayDetailClick" />
  <GraspButton Name="BatchCard" Text="DoBatchCardClick" />
  <GraspButton Name="Help" />
  <GraspButton Name="Print" />
  <CancelButton Name="Close" />
</Form>
