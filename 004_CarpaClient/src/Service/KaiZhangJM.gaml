<Form>
  <XWSelectorEdit Name="Branch" />
  <Button Name="__button1" Text="doStart" />
  <Button Name="__button2" Text="doEndStart" />
</Form>
