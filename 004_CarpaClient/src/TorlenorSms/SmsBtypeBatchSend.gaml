<Form>
  <HiddenField Name="smsid" />
  <Button Name="__button1" Text="Opens the partner search in a modal window limited to partners that have a mobile number" />
  <XWGrid Name="Grid">
    <RowDeleteColumn Name="__卍Grid卍rowDeleteColumn1" />
  </XWGrid>
  <Label Name="lblTitle" />
  <MemoEdit Name="content" />
  <Button Name="__button2" Text="Builds a comma-separated list of valid phone numbers from the grid rows and sends the" />
</Form>
