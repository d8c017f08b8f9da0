<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <Column DataField="taxtotal" />
    <Column DataField="inmoney" />
    <Column DataField="backmoney" />
  </XWGrid>
  <Button Name="__button1" Text="doShowDetail" />
</Form>
