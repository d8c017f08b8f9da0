<Form>
  <TextEdit Name="Type_label" />
  <XWGrid Name="grid" />
  <Button Name="bt_TXBJ" Text="ShowGraph" />
</Form>
