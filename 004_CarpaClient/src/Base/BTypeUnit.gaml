<Form>
  <HiddenField Name="parid" />
  <HiddenField Name="inicanmodify" />
  <HiddenField Name="operaterid" />
  <HiddenField Name="ptypeid" DataField="ptypeid" />
  <HiddenField Name="btypeid" DataField="btypeid" />
  <HiddenField Name="billid" DataField="billid" />
  <HiddenField Name="unitid" DataField="unitid" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doConfirm" />
  <Button Name="__button2" Text="doAdd" />
  <Button Name="__button3" Text="doModify" />
  <Button Name="__button4" Text="doDelete" />
  <Button Name="__button5" Text="doBatchDelete" />
  <Button Name="__button6" Text="doDataInput" />
</Form>
