<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="查询" />
  <Button Name="btnLine" Text="钻查到线性表" />
  <Button Name="__button2" Text="钻查到单据统计" />
</Form>
