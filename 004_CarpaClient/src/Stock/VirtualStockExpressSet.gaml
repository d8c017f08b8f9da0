<Form>
  <HiddenField Name="VirtualQtySql" />
  <ListBox Name="Items" />
  <MemoEdit Name="Express" />
  <Button Name="__button1" Text="doAddAdd" />
  <Button Name="__button2" Text="doAddsubtract" />
  <Button Name="__button3" Text="doClearExpress" />
  <Button Name="__button4" Text="doCheckExpress" />
  <Button Name="__button5" Text="恢复默认公式" />
  <Button Name="__button6" Text="确保在此之前doCheckExpress检查必须成功" />
</Form>
