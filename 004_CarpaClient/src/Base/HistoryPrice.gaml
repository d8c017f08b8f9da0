<Form>
  <Label Name="FormTitle" />
  <GraspGrid Name="HistoryPriceGrid" />
  <GraspButton Name="ChangeUtil" Text="ChangeUtil" />
</Form>
