<Form>
  <XWSelectorEdit Name="StypeId" />
  <XWSelectorEdit Name="atypeid" DataField="atypeid" />
  <TextEdit Name="accountname" />
  <XWSelectorEdit Name="cid" />
  <DropDownEdit Name="ascid" DataField="ascid" />
  <Button Name="btnSort" Text="辅助核算一键设置" />
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
  </XWGrid>
  <CheckBox Name="ispublic" />
  <MemoEdit Name="comment" />
  <Button Name="btnOK" Text="确认并保存多栏账信息" />
</Form>
