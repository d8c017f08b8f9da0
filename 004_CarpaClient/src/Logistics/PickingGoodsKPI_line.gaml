<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="分录字段双击时弹出明细账页面" />
</Form>
