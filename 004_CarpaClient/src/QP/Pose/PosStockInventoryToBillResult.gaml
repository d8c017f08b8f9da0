<Form>
  <MemoEdit Name="Result" />
  <CloseButton Name="__closeButton1" Text="doClosed" />
</Form>
