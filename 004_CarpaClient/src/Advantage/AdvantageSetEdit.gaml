<Form>
  <HiddenField Name="ntype" DataField="ntype" />
  <HiddenField Name="code" />
  <TextLabel Name="stype" />
  <TextEdit Name="bh" DataField="bh" />
  <TextEdit Name="mc" DataField="mc" />
  <NumberEdit Name="qx" DataField="qx" />
  <TextEdit Name="sm" DataField="sm" />
  <NumberEdit Name="sl1" />
  <NumberEdit Name="sl2" />
  <NumberEdit Name="sl3" />
  <Button Name="__button1" Text="保存方法" />
  <NumberEdit Name="je1" />
  <NumberEdit Name="je2" />
  <NumberEdit Name="je3" />
  <Button Name="__button2" Text="保存方法" />
  <XWGrid Name="grid" />
  <Button Name="__button3" Text="删除当前行返利标准" />
</Form>
