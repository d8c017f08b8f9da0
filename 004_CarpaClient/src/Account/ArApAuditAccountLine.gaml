<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="cLable" />
  <XWGrid Name="grid" />
  <Button Name="showZero" Text="The button caption stores the toggle state" />
  <Button Name="__button1" Text="查看明细帐" />
</Form>
