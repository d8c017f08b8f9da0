<Form>
  <TextEdit Name="shusercode" DataField="shusercode" />
  <TextEdit Name="shfullname" DataField="shfullname" />
  <XWSelectorEdit Name="Currency" />
  <TextEdit Name="shexplain" DataField="shexplain" />
  <TextEdit Name="shcomment" DataField="shcomment" />
  <Button Name="__button1" Text="Query" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doOK" />
</Form>
