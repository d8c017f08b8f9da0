<Form>
  <MemoEdit Name="UsercodeText" />
  <Label Name="tips" />
  <Button Name="doOk" Text="doOk" />
</Form>
