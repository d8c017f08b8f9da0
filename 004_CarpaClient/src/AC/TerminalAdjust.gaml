<Form>
  <VBlock Name="first" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="下一步" />
  <VBlock Name="next" />
  <XWSelectorEdit Name="stype" />
  <CheckBox Name="cb1" Text="按钮点击事件" DataField="cb1" />
  <CheckBox Name="cb2" Text="按钮点击事件" DataField="cb2" />
  <CheckBox Name="cb3" Text="按钮点击事件" DataField="cb3" />
  <HiddenField Name="cb" />
  <DateEdit Name="voucherdate" />
  <DropDownEdit Name="vouchername" />
  <TextEdit Name="summaryedit" />
  <Button Name="__button2" Text="上一步" />
  <Button Name="okbtn" Text="确认" />
</Form>
