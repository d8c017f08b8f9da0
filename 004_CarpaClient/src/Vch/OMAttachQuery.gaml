<Form>
  <XWGrid Name="Grid" />
  <HiddenField Name="billnumberid" />
  <Button Name="btnDown" Text="选定文件进行查看" />
</Form>
