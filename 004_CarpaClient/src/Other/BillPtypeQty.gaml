<Form>
  <XWGrid Name="Grid">
    <GraspExpressionTextColumn Name="__卍Grid卍graspExpressionTextColumn1" />
  </XWGrid>
  <GraspButton Name="btnOK" Text="DoOk" />
</Form>
