<Form xmlns:cc="CarpaClient.Controls">
  <TextEdit Name="usercode" DataField="usercode" />
  <TextEdit Name="pfullname" />
  <TextEdit Name="entrycode" DataField="entrycode" />
  <TextEdit Name="dwgno" DataField="dwgno" />
  <TextEdit Name="area" DataField="area" />
  <TextEdit Name="type" DataField="type" />
  <TextEdit Name="standard" DataField="standard" />
  <XWSelectorEdit Name="selectptypecategory" DataField="selectptypecategory" />
  <TextEdit Name="generaltype" DataField="generaltype" />
  <TextEdit Name="generaldwgno" DataField="generaldwgno" />
  <Button Name="__button1" Text="查询" />
  <CheckBox Name="isshowzero" Text="查询" DataField="isshowzero" />
  <CheckBox Name="isall" />
  <Button Name="__button2" Text="显示选中商品的层级路径" />
  <TextLabel Name="TreePath" />
  <cc:FXGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </cc:FXGrid>
  <Label Name="RedTip" />
  <Button Name="__button3" Text="确定" />
</Form>
