<Form>
  <NumberEdit Name="ntotal" DataField="ntotal" />
  <TextEdit Name="redreason" />
  <Button Name="btnOk" Text="确定红冲" />
</Form>
