<Form>
  <HiddenField Name="BillType" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="Accept" Text="doAccept" />
  <Button Name="Rejected" Text="doRejected" />
  <Button Name="Add" Text="doAdd" />
  <Button Name="Modify" Text="修改" />
  <Button Name="Delete" Text="doDelete" />
  <Button Name="Invalid" Text="doInvalid" />
  <Button Name="ReInvalid" Text="doReInvalid" />
</Form>
