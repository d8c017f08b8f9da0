<Form>
  <XWGrid Name="grid">
    <Column DataField="costtotal" />
    <Column DataField="price" />
  </XWGrid>
  <Button Name="querycondition" Text="doselect" />
  <Button Name="__button1" Text="doShowSeriral" />
</Form>
