<Form>
  <HiddenField Name="crmID" DataField="crmID" />
  <HiddenField Name="pageParam" />
  <HiddenField Name="pageIndex" />
  <HiddenField Name="PUBLIC_MAN_BTY" />
  <HiddenField Name="PUBLIC_MAN_BTY2" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doTransfer" />
</Form>
