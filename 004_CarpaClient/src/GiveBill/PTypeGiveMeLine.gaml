<Form>
  <Label Name="startdate" />
  <Label Name="enddate" />
  <XWGrid Name="grid">
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
  </XWGrid>
  <Button Name="__button1" Text="doShowDetail" />
</Form>
