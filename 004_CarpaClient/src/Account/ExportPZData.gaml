<Form>
  <XWSelectorEdit Name="Branch" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <CheckBox Name="chkunite" />
  <Button Name="__button1" Text="显示" />
  <XWGrid Name="ExportPZDataGrid" />
  <Button Name="__button2" Text="导出数据" />
  <Button Name="__button3" Text="数据导入帮助" />
</Form>
