<Form>
  <Label Name="title" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="DoInput" />
  <Button Name="__button2" Text="双击查看单据列表详细信息" />
</Form>
