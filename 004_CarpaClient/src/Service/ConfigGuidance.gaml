<Form>
  <TextEdit Name="ServerIP" DataField="ServerIP" />
  <HiddenField Name="hideCurrentServerIP" />
  <Button Name="__button1" Text="btnConnection" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="添加所有已移除的帐套" />
  <Button Name="__button3" Text="从帐套选择器中移除一条帐套信息" />
  <Button Name="__button4" Text="btnRemove" />
  <Button Name="__button5" Text="移除所有已添加的帐套" />
  <XWGrid Name="selectedGrid" />
  <Button Name="__button6" Text="btnPre" />
  <Button Name="__button7" Text="btnOk" />
  <Button Name="__button8" Text="btnCancel" />
</Form>
