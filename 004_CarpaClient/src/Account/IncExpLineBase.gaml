<Form>
  <Label Name="startdate" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="查询条件" />
</Form>
