<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="请假处理" />
  <Button Name="__button2" Text="补卡" />
</Form>
