<Form>
  <HiddenField Name="id" />
  <HiddenField Name="CreateDate" />
  <DateEdit Name="destroyDate" />
  <MemoEdit Name="destroyReson" />
  <Button Name="btnOk" Text="doOk" />
</Form>
