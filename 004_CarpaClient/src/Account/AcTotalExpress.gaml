<Form>
  <HiddenField Name="Sql" />
  <HiddenField Name="billtype" />
  <HiddenField Name="expressContent" />
  <ListBox Name="Items" />
  <TextEdit Name="Content" />
  <MemoEdit Name="Express" />
  <Button Name="__button1" Text="添加加号" />
  <Button Name="__button2" Text="添加减号" />
  <Button Name="__button3" Text="添加乘号" />
  <Button Name="__button4" Text="添加除号" />
  <Button Name="__button5" Text="添加左括号" />
  <Button Name="__button6" Text="添加右括号" />
  <Button Name="__button7" Text="清空公式" />
  <Button Name="__button8" Text="doCheckExpress" />
  <Button Name="__button9" Text="doSave" />
</Form>
