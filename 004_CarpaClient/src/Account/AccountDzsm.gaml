<Form>
  <HiddenField Name="billnumberid" />
  <HiddenField Name="btypeid" />
  <MemoEdit Name="dzsm" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
