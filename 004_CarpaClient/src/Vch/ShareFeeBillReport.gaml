<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="btnShowRedWord" Text="切换是否显示红冲" />
</Form>
