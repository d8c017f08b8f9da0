<Form>
  <XWSelectorEdit Name="sBtype" />
  <Button Name="__button1" Text="Sends the whole form state as the pager's query parameters" />
  <XWGrid Name="grid" />
</Form>
