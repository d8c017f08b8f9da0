<Form>
  <TextEdit Name="oldcardcode" />
  <Button Name="ReadCard" Text="读卡" />
  <Button Name="btnOk" Text="确定" />
</Form>
