<Form>
  <Label Name="labeltext" />
  <ProgressBar Name="ScoreBar" />
  <Button Name="checkSystem" Text="doCheckSystem" />
  <XWGrid Name="grid" />
  <XWGrid Name="grid1" />
</Form>
