<Form>
  <Label Name="typePath" />
  <XWGrid Name="grid" />
  <Button Name="btnReply" Text="回复按钮" />
</Form>
