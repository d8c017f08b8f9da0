<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="查询条件按钮" />
  <Button Name="__button2" Text="双击或右键--&gt;查看明细" />
</Form>
