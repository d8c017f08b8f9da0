<Form>
  <TextLabel Name="StypeName" />
  <XWGrid Name="grid" />
  <Button Name="btnPullInto" Text='Only rows that are both selected in the grid and have "chk" set are sent' />
</Form>
