<Form>
  <HiddenField Name="stype" />
  <XWSelectorEdit Name="bankaccount" />
  <TextEdit Name="bankname" />
  <TextEdit Name="bankatypeid" />
  <DropDownEdit Name="scid" />
  <XWGrid Name="grid" />
  <Button Name="okbtn" Text="保存" />
</Form>
