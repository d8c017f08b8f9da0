<Form>
  <Label Name="titletext" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="点击按通知价新增单据按钮" />
  <Button Name="__button2" Text="点击新增按钮" />
  <Button Name="__button3" Text="点击修改按钮" />
  <Button Name="__button4" Text="点击删除按钮" />
</Form>
