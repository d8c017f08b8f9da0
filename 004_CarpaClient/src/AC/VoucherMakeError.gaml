<Form>
  <MemoEdit Name="markerror" />
  <Button Name="__button1" Text="Blocks the OK until an error reason is entered" />
</Form>
